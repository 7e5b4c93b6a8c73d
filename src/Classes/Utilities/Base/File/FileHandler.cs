/*
 * Gives subclasses file operations that store an IJsonSerializable as JSON text at a given path.
 */
using norletro.Classes.Utilities.Base.Json;
using System.IO;

namespace norletro.Classes.Utilities.Base.File
{
    public abstract class FileHandler
    {
        protected void WriteToFile(string filePath, IJsonSerializable data)
        {
            // Replaces any existing file; the folder must already exist.
            System.IO.File.WriteAllText(filePath, data.Serialize());
        }

        protected void ReadFromFile(string filePath, IJsonSerializable data)
        {
            // A missing file leaves data as it was, so its defaults stay in place.
            if (System.IO.File.Exists(filePath))
            {
                string jsonString = System.IO.File.ReadAllText(filePath);
                data.Deserialize(jsonString);
            }
        }

        protected void AppendToFile(string filePath, IJsonSerializable data)
        {
            // Appends with no separator, so two calls leave two JSON texts back to back.
            System.IO.File.AppendAllText(filePath, data.Serialize());
        }

        protected void DeleteFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
        }
    }
}
