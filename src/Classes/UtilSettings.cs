/*
 * Keeps user settings as public string fields that XmlBase loads from and saves to an XML file
 * through XmlSerializer. Load never throws: any failure shows a message box and returns an
 * instance with the default values.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace norletro.Classes
{
    public class UtilSettings
    {
        /// <summary>
        /// Numbers and units are kept as strings, so whoever reads them does the parsing.
        /// </summary>
        public String HardDiskPeriod = "10";
        public String PrinterPeriod = "10";
        public String PressureUnit = "bar";
        public String MaxPressure = "3";

        public String Language = "English";
        /// <summary>
        /// A relative path, so it resolves against the process's current directory when files are
        /// opened.
        /// </summary>
        public String LanguageFolder = @"Settings\Languages\";

        public UtilSettings()
        {
        }

        public static UtilSettings Load(string fileName)
        {
            try
            {
                if (Path.GetFileNameWithoutExtension(fileName) == "")
                    return new UtilSettings();
                // DeserializeObject catches nothing, so a missing file or malformed XML ends in
                // the catch below.
                return (UtilSettings)XmlBase.DeserializeObject(fileName, typeof(UtilSettings));
            }
            catch (Exception e)
            {
                MessageBox.Show("Settings file not found. Creating new one.\r\nDefault settings will be used.\r\n" + e.Message);
                return new UtilSettings();
            }
        }

        public bool Save(string fileName)
        {
            try
            {
                // SerializeObject handles its own exceptions with a message box and does not
                // rethrow them.
                XmlBase.SerializeObject(fileName, this, typeof(UtilSettings));
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error saving settings:" + fileName);
                return false;
            }
        }
    }

    public class XmlBase
    {
        public static void SerializeObject(string filename, object obj, Type typeof_object)
        {
            System.IO.Stream fileToWrite = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializerobj = new System.Xml.Serialization.XmlSerializer(typeof_object);

                // FileMode.Create truncates an existing file at once, so an error during Serialize
                // leaves it partly written.
                fileToWrite = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                // Encoding.Unicode writes UTF-16 little-endian text.
                System.Xml.XmlWriter xmlWriterobj = new System.Xml.XmlTextWriter(fileToWrite, System.Text.Encoding.Unicode);

                xmlSerializerobj.Serialize(xmlWriterobj, obj);

                xmlWriterobj.Close();
                fileToWrite.Close();
            }
            catch (Exception e)
            {
                if (fileToWrite != null)
                    fileToWrite.Close();
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public static object DeserializeObject(string filename, Type typeof_object)
        {
            System.Xml.Serialization.XmlSerializer xmlSerializerobj = new System.Xml.Serialization.XmlSerializer(typeof_object);
            using (System.IO.FileStream fileStreamobj = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // DTD processing is prohibited and no resolver is set, so entity declarations in the
                // file are rejected.
                System.Xml.XmlReader xmlReaderobj = new System.Xml.XmlTextReader(fileStreamobj) { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                object obj = xmlSerializerobj.Deserialize(xmlReaderobj);
                xmlReaderobj.Close();
                return obj;
            }
        }
    }
}
