/*
 * Holds the program's shared constants in one static class: short Turkish status texts, integer
 * user-type codes, a delete confirmation prompt and its result text, and the fonts and coordinates
 * for a printed page layout. Every member is a public static field, not const or readonly, so an
 * assignment anywhere changes the value for all code that reads it.
 */
using System.Drawing;

namespace norletro
{
    static class ConstVars
    {
        /// <summary>
        /// These Turkish texts name events such as profile, person and form actions; callers read
        /// them by field name.
        /// </summary>
        public static string profileGraphLoaded = "Profil Grafiği Yüklendi";
        public static string profileSelected = "Profil Seçildi";
        public static string profileCreated = "Yeni Profil Kaydedildi";
        public static string profileDeletted = "Profil Silindi";
        public static string profileUpdated = "Profil Düzenlendi";
        public static string profileLoaded = "Profil Yüklendi";
        public static string databaseConnectionError = "Veritabanı Bağlantı Hatası";
        public static string profileNameNotEntered = "Profil Adı Girilmeden Kayıt Teşebbüsü";
        public static string applicationStarted = "Uygulama Çalıştırıldı";
        public static string profileFormShowed = "Profil Seçim Formu Gösteriliyor";
        public static string editProfileFormShowed = "Profil Düzenleme Formu Gösteriliyor";
        public static string editProfileCanceled = "Profil Düzenleme Formu İptal Edildi";
        public static string newPersonFormShowed = "Yeni Kişi Ekleme Formu Gösteriliyor";
        public static string newPersonAdded = "Yeni Kişi Eklendi";
        public static string personDeleted = "Kişi Silindi";
        public static string personUpdated = "Kişi Bilgileri Güncellendi";
        public static string newPersonFormCanceled = "Yeni Kişi Ekleme Formu Kapatıldı";
        public static string personsFormShowed = "Kişi Listesi Formu Gösteriliyor";
        public static string personsFormCanceled = "Kişi Listesi Formu Kapatıldı";
        public static string ventilationValueChanged = "Ventilasyon Değeri Değiştirildi";
        public static string switchToOxygenMessageShowed = "Oksijene geç mesajı gösterildi";

        /// <summary>
        /// The codes are 0, 1, 2, 3 and 5, so no field here holds 4; each value is distinct.
        /// </summary>
        public static int DEFAULT_TYPE = 0;
        public static int SUPERVISOR_TYPE = 1;
        public static int DOCTOR_TYPE = 2;
        public static int OPERATOR_TYPE = 3;
        public static int INSIDEHELPER_TYPE = 5;

        /// <summary>
        /// This is a yes/no question, paired with PATIENTDELETED as the text that follows a
        /// confirmed deletion.
        /// </summary>
        public static string PATIENTWILLDELETE = "Kişi bilgileri kalıcı olarak silinecektir. Onaylıyor musunuz?";
        public static string PATIENTDELETED = "Kişi silindi!";


        /// <summary>
        /// Both fonts are Arial 12 and differ only in style; each is created once when the class is
        /// first used, and the same instance is shared.
        /// </summary>
        public static System.Drawing.Font PRINT_FONT = new Font("Arial", 12, FontStyle.Regular);
        public static System.Drawing.Font PRINTCAPTION_FONT = new Font("Arial", 12,  FontStyle.Bold);
        /// <summary>
        /// The box spans x 50 to 770 and y 200 to 350, and holds the caption point and both text
        /// columns below.
        /// </summary>
        public static System.Drawing.Rectangle RECT1 = new Rectangle(50, 200, 720, 150);
        public static System.Drawing.PointF CAPTION_P = new PointF(350, 210);
        public static System.Drawing.PointF DATE_P = new PointF(530, 230);
        public static System.Drawing.PointF PROFILE_P = new PointF(530, 255);
        public static System.Drawing.PointF TREATMENTTIME_P = new PointF(530, 280);
        /// <summary>
        /// The left column at x 60 and the right column at x 530 use the same rows, y 230, 255 and
        /// 280, each 25 apart.
        /// </summary>
        public static System.Drawing.PointF SUPVCAPT_P = new PointF(60, 230);
        public static System.Drawing.PointF DOCTOR_P = new PointF(60, 255);
        public static System.Drawing.PointF OPERATOR_P = new PointF(60, 280);
        /// <summary>
        /// The two horizontal rules at y 390 and 440 run from x 0 to 1000 and frame the table
        /// header row.
        /// </summary>
        public static System.Drawing.Point FirstLineStartPoint = new Point(0, 390);
        public static System.Drawing.Point FirstLineEndPoint = new Point(1000, 390);
        public static System.Drawing.Point SecondLineStartPoint = new Point(0, 440);
        public static System.Drawing.Point SecondLineEndPoint = new Point(1000, 440);
        /// <summary>
        /// The header points sit at y 410, between the two rules, with the number column at x 60
        /// and the name column at x 100.
        /// </summary>
        public static System.Drawing.Point TABLESHARP_P = new Point(60, 410);
        public static System.Drawing.Point NAMESURNAME_P = new Point(100, 410);
        /// <summary>
        /// The list starts at y 450, just below the second rule, in the same two columns as the
        /// header.
        /// </summary>
        public static System.Drawing.Point LISTNUMBERSSTART_P = new Point(60, 450);
        public static System.Drawing.Point LISTNAMESSTART_P = new Point(100, 450);
    }
}
