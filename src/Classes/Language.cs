namespace norletro.Classes
{
    /// <summary>
    /// The words of the treatment report, read from Settings/Languages/&lt;Language&gt;.xml.
    /// </summary>
    public class Language
    {
        public string dalis_amiri, doktor, operatorr, yardimci, profile_name, tarih, dalisListesi, tedavList,
            dalisSuresi, dipZamani, sathiTerk, sathaVaris, solunumGazi, pressure, dalgicAdi;

        public static Language Load(string xmlFile)
        {
            return (Language)XmlBase.DeserializeObject(xmlFile, typeof(Language));
        }
    }
}
