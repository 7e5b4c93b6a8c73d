/*
 * Shows the state of the user's license certificate and lets the user replace it. The constructor
 * loads localized texts, makes sure the per-user certificate folder exists, and subscribes to
 * language changes. On load, and after every file pick, SetLicenseDetails reads the stored
 * certificate name from the registry, resolves it inside that folder, and passes the file to
 * LicenseHandler.CheckLicense. Picking a file empties the folder, copies the chosen file in, and
 * records its bare name. The status methods and the picker share the folder path and the localized
 * strings.
 */
using norletro.Classes;
using norletro.Classes.Utilities;
using norletro.EBus;
using norletro.EBus.Events.GeneralEvents;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;

namespace norletro
{
    public partial class License : Form
    {

        private const string certFolderName = "LicenseCertificate";
        #region Language items define 
        /// <summary>
        /// These fields start empty and are filled by setLanguage, so they must be set before
        /// SetLicenseDetails builds label text from them.
        /// </summary>
        string error = "";
        string lkenter = "";
        string lisanslanmis = "";
        string lisansliDegil = "";
        string lisansAnahtariGecerliDegil = "";


        string sertifikaDosyasiBulunamadi = "";
        string sertifikaDosyasiZararGormus = "";

        string bilinmeyenDurum = "";
        string kalanGun = "";
        string lisansveSertifikaDurumu = "";
        /// <summary>
        /// This field sits inside the language region but is not a language item. The constructor
        /// sets it, and SetLicenseDetails, the picker and the folder cleanup all read it.
        /// </summary>
        string userDocumentsCertificateFolderPath = "";
        #endregion Language items define 

        public License()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes the form, group box and button
            // texts. The event argument is never read, so null is fine here.
            setLanguage(null);
            // This resolves to Documents\Norletro\LicenseCertificate for the current user.
            userDocumentsCertificateFolderPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),  "Norletro"), certFolderName);

            if (!Directory.Exists(userDocumentsCertificateFolderPath))
            {
                Directory.CreateDirectory(userDocumentsCertificateFolderPath);
            }
            // Later language changes refresh the stored strings and captions. licenseStatusLbl
            // keeps its old text until SetLicenseDetails runs again.
            EventBus.Instance.Subscribe<LanguageChangeEvent>(EventBus.EventBusChannelKeys.GENERAL_CHANNEL, setLanguage);
            // kullanıcının documents klasorunun içinde bir klasör oluşturulacak.

        }

        private void setLanguage(LanguageChangeEvent v)
        {
            error = MonoResourceManager.Instance.Rm.GetString("Error");
            lkenter = "LİSANS ANAHTARI BOŞ BIRAKILAMAZ!";
            lisanslanmis = MonoResourceManager.Instance.Rm.GetString("Activated");
            lisansliDegil = MonoResourceManager.Instance.Rm.GetString("Expired");
            lisansAnahtariGecerliDegil = MonoResourceManager.Instance.Rm.GetString("Expired");
            // Two resource values are joined with a space to form each certificate message.
            sertifikaDosyasiBulunamadi = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("NotFound");
            sertifikaDosyasiZararGormus = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("Corrupted");
            bilinmeyenDurum = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("Unknown");
            kalanGun = MonoResourceManager.Instance.Rm.GetString("RemainingDays");
            this.Text = MonoResourceManager.Instance.Rm.GetString("License");
            groupBox1.Text = MonoResourceManager.Instance.Rm.GetString("License");
            selectCertFileBtn.Text = MonoResourceManager.Instance.Rm.GetString("Certificate") + " " + MonoResourceManager.Instance.Rm.GetString("Select");
        }

        private void License_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form always resets this MainForm flag to false.
            MainForm.Instance.disableSpaceEnter = false;
        }

        private void License_Load(object sender, EventArgs e)
        {
            SetLicenseDetails();
        }

        private void SetLicenseDetails()
        {
            // The ?? "" keeps Path.Combine from receiving null when no name has been stored yet.
            string certFilePath = RegistryUtiliy.ReadRegistry("CertFName") ?? "";
            // If no name is stored yet, Combine returns the folder itself. File.Exists is false
            // for a directory, so the "not found" branch shows.
            string absoluteCertFilePath = Path.Combine(userDocumentsCertificateFolderPath, certFilePath);
            // Only the certificate label is cleared. On the "not found" path, licenseStatusLbl
            // keeps whatever text it had before.
            this.certificateStatusLbl.Text = "";
            if (!File.Exists(absoluteCertFilePath))
            {
                this.certificateStatusLbl.Text = "Sertifika dosyası bulunamadı.";
            }
            else
            {
                LicenseDetails licenseDetails = LicenseHandler.CheckLicense(absoluteCertFilePath);
                // For LICENSED with remainingDay 12, the label reads the localized "Activated"
                // text, a space, the "RemainingDays" text, ": 12".
                switch (licenseDetails.status)
                {
                    case LicenseStatus.LICENSED:
                        this.licenseStatusLbl.Text = $"{lisanslanmis} {kalanGun}: {licenseDetails.remainingDay}";
                        break;
                    case LicenseStatus.LICENSEEXPIRED:
                        this.licenseStatusLbl.Text = lisansliDegil;
                        break;
                    case LicenseStatus.NOCERTFILE:
                        this.licenseStatusLbl.Text = sertifikaDosyasiBulunamadi;
                        break;
                    case LicenseStatus.CERTFILECORRUPTED:
                        this.licenseStatusLbl.Text = sertifikaDosyasiZararGormus;
                        break;
                    case LicenseStatus.UNKNOWN:
                        this.licenseStatusLbl.Text = bilinmeyenDurum;
                        break;
                    // Any status not listed above gets the same text as UNKNOWN.
                    default:
                        this.licenseStatusLbl.Text = bilinmeyenDurum;
                        break;
                }
            }
        }

        private void selectCertFileBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Dalbefen Certificate (*.ocer)|*.ocer"; // Dosya türü filtresi (isteğe bağlı)
            openFileDialog.DefaultExt = "ocer";
            // A cancelled dialog skips the copy, but the refresh at the end still runs.
            if (openFileDialog.ShowDialog() == DialogResult.OK) // Kullanıcı bir dosya seçtiyse
            {
                // Clearing first leaves exactly one certificate in the folder. If the copy that
                // follows throws, the folder stays empty and the status shows not found.
                deleteAllCertFilesOnFolder();
                // SafeFileName has no directory part, so the registry value plus the folder path
                // rebuilds the copied file's path in SetLicenseDetails.
                string fileName = openFileDialog.SafeFileName; 
                File.Copy(openFileDialog.FileName, Path.Combine(userDocumentsCertificateFolderPath, fileName), true);
                RegistryUtiliy.WriteToRegistry("CertFName", fileName);
            }
            SetLicenseDetails();
        }

        /// <summary>
        /// Removes every file directly in the certificate folder; subfolders are left alone. If the
        /// folder is gone, it returns without doing anything.
        /// </summary>
        private void deleteAllCertFilesOnFolder()
        {
            if (!Directory.Exists(userDocumentsCertificateFolderPath))
                return;
            string[] filePaths = Directory.GetFiles(userDocumentsCertificateFolderPath);
            foreach (string filePath in filePaths)
            {
                File.Delete(filePath);
            }
        }
    }
}
