/*
 * Lists the report PDFs in a fixed folder under Documents, optionally filtered by the date read
 * from each file name, and wraps each match in pathAndFileNames. Both list methods return null
 * rather than an empty list when nothing matches, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace norletro.Classes
{
    class VeriUtils
    {
        /// <summary>
        /// Report PDFs are read from a Norletro folder under the user's Documents folder.
        /// </summary>
        public static string path = System.IO.Path.Combine(
                  Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                  "Norletro");

        /// <summary>
        /// Returns true once the folder is there; a missing folder is created first.
        /// </summary>
        public static bool createPdfFolder()
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            else
            {
                System.IO.Directory.CreateDirectory(path);
                return true;
            }
        }

        public static List<pathAndFileNames> getPdfFileList()
        {
            createPdfFolder();
            // Only the top folder is read; subfolders are not searched.
            String[] files = System.IO.Directory.GetFiles(path);
            if (files.Length != 0)
            {
                List<pathAndFileNames> pFileList = new List<pathAndFileNames>();
                foreach (var item in files)
                {
                    string extension = Path.GetExtension(item);
                    // Equals is case-sensitive, so a file ending in ".PDF" is left out.
                    if (extension.Equals(".pdf"))
                    {
                        pFileList.Add(new pathAndFileNames(item));
                    }
                }
                if (pFileList.Count != 0)
                {
                    return pFileList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public static List<pathAndFileNames> getFilteredFileList(DateTime startDate, DateTime endDate)
        {
            createPdfFolder();

            String[] files = System.IO.Directory.GetFiles(path);
            if (path.Length != 0)
            {
                List<pathAndFileNames> pFileList = new List<pathAndFileNames>();
                foreach (var item in files)
                {
                    string extension = Path.GetExtension(item);
                    if (extension.Equals(".pdf"))
                    {
                        // Every PDF name must carry the date prefix; a single name that does not
                        // parse throws out of this method, and no list is returned.
                        DateTime conDateTime = convertFileNameToDateTime(Path.GetFileName(item));

                        // A file is kept when its date is on or after startDate's day and before
                        // endDate, or exactly equal to endDate.
                        if ((DateTime.Compare(conDateTime, startDate.Date) >= 0 && DateTime.Compare(conDateTime, endDate) < 0) || DateTime.Compare(conDateTime, endDate) == 0)
                        {
                            pFileList.Add(new pathAndFileNames(item));
                        }
                    }
                }
                if (pFileList.Count != 0)
                {
                    return pFileList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The name is expected as year_month_day+rest, as Record.getUniqueSymanticFileName writes
        /// it. The three parts are passed to DateTime as year, month, day in that order. A name
        /// without '+' throws IndexOutOfRange, and non-numeric parts throw FormatException.
        /// </summary>
        private static DateTime convertFileNameToDateTime(String filename)
        {
            String[] splittenbyPlus = filename.Split('+');
            String date = splittenbyPlus[0];
            String restOfString = splittenbyPlus[1];

            String[] splittenByUnderlineByPassing = date.Split('_');
            if (splittenByUnderlineByPassing.Length != 0)
            {
                // Index [1] or [2] throws IndexOutOfRangeException when the date part has fewer
                // than three underscore-separated pieces.
                int yil = int.Parse(splittenByUnderlineByPassing[0]);
                int ay = int.Parse(splittenByUnderlineByPassing[1]);
                int gun = int.Parse(splittenByUnderlineByPassing[2]);

                return new DateTime(yil, ay, gun);
            }
            else
            {
                return DateTime.MinValue;
            }
        }
    }

    /// <summary>
    /// Holds a file name and a path made of its folder plus the URL-path-encoded name, e.g. C:\r\a
    /// b.pdf gives the file name "a b.pdf" and the path C:\r\a%20b.pdf.
    /// </summary>
    class pathAndFileNames
    {
        String path = "";
        String filename = "";

        public pathAndFileNames(String path)
        {
            this.path = path;
            this.filename = extractFileNameFromPath(path);
            this.path = System.IO.Path.GetDirectoryName(path);

            // UrlPathEncode turns spaces into %20, so for a name with a space getPath no longer
            // matches the file on disk, while getFileName keeps the plain name.
            this.path = System.IO.Path.Combine(this.path, System.Web.HttpUtility.UrlPathEncode(getFileName()));
        }

        public String getPath()
        {
            return this.path;
        }

        public String getFileName()
        {
            return this.filename;
        }

        private String extractFileNameFromPath(String path)
        {
            return System.IO.Path.GetFileName(path);
        }
    }
}
