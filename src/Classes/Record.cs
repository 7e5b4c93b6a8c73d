/*
 * Reads and writes treatment data through OLE DB, using the connection string from the application
 * settings, and saves graph images under the common application data folder. Each static helper
 * opens and closes its own connection per call, while last_recordID uses the instance field conn.
 * createTempProfileID adds a doneprofiles row and returns its ID. getPersonsWithTreatmentID
 * returns personDet entries that need getPersonInformation and getPersonTypeName before
 * getPersonDetail gives names and titles. getUniqueSymanticFileName builds names that begin with
 * the date, which VeriUtils later parses.
 */
using norletro.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace norletro.Classes
{
    public class Record
    {
        /// <summary>
        /// Read once per instance; the static methods read the setting again on each call.
        /// </summary>
        private String connectionString = Properties.Settings.Default.dbConnectionString;
        /// <summary>
        /// last_recordID reassigns this on each call, and its using block disposes it, so no
        /// connection stays open between calls.
        /// </summary>
        private OleDbConnection conn;
        private DataSet dtSet;
        private OleDbDataAdapter adap;

        private const string folderName = "TreatmentRecords";
        private const string graphFolderName = "TreatmentGraphs";

        public Record()
        {
            // The records folder is made as soon as a Record is created.
            createFolder();
        }

        #region Database and File Operations

        public int last_recordID(String Table_Name, String Column_Name)
        {
            int result = 0;
            using (conn = new OleDbConnection(connectionString))
            {
                try
                {
                    // The table and column names are spliced into the SQL text as given, e.g.
                    // "SELECT LAST(ID) FROM t".
                    String strCount = "SELECT LAST(" + Column_Name + ") FROM " + Table_Name;
                    if (!(conn.State == ConnectionState.Open))
                    {
                        conn.Open();
                    }

                    using (OleDbCommand cmd = new OleDbCommand(strCount, conn))
                    {
                        // Any exception, including a database null that Convert.ToInt32 cannot
                        // convert, lands in the catch and yields 0, so 0 also means the value
                        // could not be read.
                        result = Convert.ToInt32(cmd.ExecuteScalar());
                    }

                    return result;
                }
                catch (Exception)
                {
                    return 0;
                }
                finally
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        private void createFolder()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            appData = Path.Combine(appData, folderName);

            // CreateDirectory does nothing when the folder already exists, so a repeated call
            // leaves it as it is.
            if (!File.Exists(appData))
            {
                System.IO.Directory.CreateDirectory(appData);
                Console.WriteLine("Folder Created!");
            }
        }

        /// <summary>
        /// The graph is written to
        /// &lt;CommonApplicationData&gt;\TreatmentRecords\TreatmentGraphs\&lt;grafikAdi&gt; in JPEG
        /// format, whatever extension grafikAdi carries.
        /// </summary>
        public void grafikKaydet(Bitmap grafikBitmap, String grafikAdi)
        {
            try
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string folderpath = System.IO.Path.Combine(appData, folderName);
                string grphPath = System.IO.Path.Combine(folderpath, graphFolderName);

                if (!File.Exists(grphPath))
                {
                    System.IO.Directory.CreateDirectory(grphPath);
                    Console.WriteLine("Graph Folder Created!");
                }
                // Errors are only written to the console.
                grafikBitmap.Save(System.IO.Path.Combine(grphPath, grafikAdi), ImageFormat.Jpeg);
                Console.WriteLine("Graphic saved!");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns text shaped as &lt;yyyy_MM_dd&gt;+_&lt;tabloAdi&gt;_&lt;milliseconds&gt;&lt;MD5
        /// hex&gt;, with no extension; the date must stay first and be followed by '+' for the name
        /// to be parsed back.
        /// </summary>
        public static String getUniqueSymanticFileName(String tabloAdi)
        {
            String tempData = "";
            String tempDataCode = "";

            DateTime zaman = DateTime.Now;
            // In a custom format '/' stands for the culture's date separator, not a literal slash,
            // so the text may hold '/', '.' or another separator; the Replace calls below turn
            // ':', '.', ' ' and '/' into '_'.
            String stringTime = zaman.ToString("yyyy/MM/dd");

            tempDataCode = tempDataCode + stringTime.Replace(':', '_');
            tempDataCode = tempDataCode.Replace('.', '_');
            tempDataCode = tempDataCode.Replace(' ', '_');
            tempDataCode = tempDataCode.Replace('/', '_');

            // The milliseconds since midnight, fractional part included, separate names made for
            // the same table on the same day.
            tempData = tempData + tempDataCode + "+_" + tabloAdi + "_" + DateTime.Now.TimeOfDay.TotalMilliseconds.ToString();

            MD5 md5 = MD5.Create();
            // ASCII encoding turns any non-ASCII character of tabloAdi into '?', which affects
            // only the hash input.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(tempData);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so the 16-byte MD5 adds 32
                // characters to the end of the name.
                sb.Append(hash[i].ToString("X2"));
            }

            return tempData + sb;
        }

        public static void InsertLogToDB(int doneProfileID, double pressureMC, double tempMC, double o2, double humidity)
        {
            // OLE DB binds parameters by position, not by name, so the Add calls below must stay
            // in the same order as this VALUES list.
            string insertQuery = "INSERT INTO doneprofile_datas(doneprofileID,zTime,PressureMC,TempratureMC,OxygenMC,NemMC)" +
                "VALUES(@doneprofileID,@zTime,@PressureMC,@TempratureMC,@OxygenMC,@NemMC)";

            // Writes one row per call on a connection of its own; exceptions are not caught here.
            using (OleDbConnection conn = new OleDbConnection(Properties.Settings.Default.dbConnectionString))
            {
                using (OleDbCommand cmd = new OleDbCommand(insertQuery, conn))
                {
                    cmd.Parameters.Add("doneprofileID", OleDbType.Integer, int.MaxValue).Value = doneProfileID;
                    // The time is stored as text in the current culture's format.
                    string zTime = DateTime.Now.ToString();
                    cmd.Parameters.Add("zTime", OleDbType.VarChar, zTime.Length).Value = zTime;
                    cmd.Parameters.Add("PressureMC", OleDbType.Double, int.MaxValue).Value = pressureMC;
                    cmd.Parameters.Add("TempratureMC", OleDbType.Double, int.MaxValue).Value = tempMC;
                    cmd.Parameters.Add("OxygenMC", OleDbType.Double, int.MaxValue).Value = o2;
                    cmd.Parameters.Add("NemMC", OleDbType.Double, int.MaxValue).Value = humidity;
                    if (!(conn.State == ConnectionState.Open))
                    {
                        conn.Open();
                    }

                    cmd.ExecuteNonQuery();

                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a doneprofiles row with the profile name, the profile ID as text and the current
        /// time as text, then returns the highest ID in that table, read on the same connection.
        /// </summary>
        public static int createTempProfileID(int profileID, String profileName)
        {
            int returnValue = -1;
            using (OleDbConnection conn = new OleDbConnection(Properties.Settings.Default.dbConnectionString))
            {
                if (!(conn.State == ConnectionState.Open))
                {
                    conn.Open();
                }
                String query = "INSERT INTO doneprofiles(ProfileName,SelectedProfileID,`DateTime`)VALUES(@ProfileName,@SelectedProfileID,@tar)";
                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    cmd.Parameters.Add("ProfileName", OleDbType.VarChar, profileName.Length).Value = profileName;
                    cmd.Parameters.Add("SelectedProfileID", OleDbType.VarChar, profileID.ToString().Length).Value = profileID.ToString();
                    cmd.Parameters.AddWithValue("tar", DateTime.Now.ToString());
                    // The INSERT's return value is discarded; the new ID comes from the separate
                    // query that follows.
                    cmd.ExecuteScalar();
                    returnValue = getInsertedLastID(conn);
                }

                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// MAX(ID) is the row just inserted only if no row with a higher ID was added in between;
        /// the (int) cast needs the value to be an Int32 and throws InvalidCastException for any
        /// other type.
        /// </summary>
        public static int getInsertedLastID(OleDbConnection conn)
        {
            String query = "SELECT Max(ID) AS SONID FROM doneprofiles;";
            OleDbCommand cmd = new OleDbCommand(query, conn);
            return (int)cmd.ExecuteScalar();
        }

        /// <summary>
        /// Returns a list, empty when no rows match, with one personDet per row that carries only
        /// personID and personType; names and titles stay unset until the two loaders run on each
        /// entry.
        /// </summary>
        public static List<personDet> getPersonsWithTreatmentID(int treatmentID)
        {
            List<personDet> personList = null;

            using (OleDbConnection conn = new OleDbConnection(Properties.Settings.Default.dbConnectionString))
            {
                String query = "SELECT  doneprofile_patients.personID, doneprofile_patients.personType, doneprofile_patients.doneprofileID FROM doneprofile_patients WHERE doneprofileID = @profileID;";

                Console.WriteLine(query);
                if (!(conn.State == ConnectionState.Open))
                {
                    conn.Open();
                }

                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    cmd.Parameters.Add("@profileID", OleDbType.VarChar, treatmentID.ToString().Length).Value = treatmentID.ToString();
                    OleDbDataReader dr = cmd.ExecuteReader();

                    personList = new List<personDet>();
                    while (dr.Read())
                    {
                        Console.WriteLine(dr[0].ToString());
                        Console.WriteLine(dr[1].ToString());
                        Console.WriteLine(dr[2].ToString());
                        // Both casts need their columns to come back as Int32; any other type
                        // throws InvalidCastException and ends the call.
                        personDet person = new personDet((Int32)dr[0], (Int32)dr[1]);
                        personList.Add(person);
                    }
                }
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                return personList;
            }
        }

        #endregion Database Operations
    }

    #region Person class for treatment

    /// <summary>
    /// Filled in three steps: the constructor sets the IDs, getPersonInformation and
    /// getPersonTypeName load the names and the title, then getPersonDetail gives a PersonCls.
    /// </summary>
    public class personDet
    {
        private int personID;
        public int personType;
        private String fname;
        private String sname;
        private String type;

        public personDet(int personID, int personType)
        {
            this.personID = personID;
            this.personType = personType;
        }

        public PersonCls getPersonDetail()
        {
            // Before the loaders run, fname and sname are null and join as empty text, giving a
            // name of one space and a null title.
            return new PersonCls(personID.ToString(), this.fname + " " + this.sname, this.type);
        }

        public void getPersonInformation()
        {
            using (OleDbConnection conn = new OleDbConnection(Properties.Settings.Default.dbConnectionString))
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                string sql = "SELECT FirstName, SurName FROM patient WHERE ID = @ID";
                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ID", this.personID);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        // If several rows match, the last one wins; if none match, fname and sname
                        // keep their earlier values.
                        while (dr.Read())
                        {
                            this.fname = dr[0].ToString();
                            this.sname = dr[1].ToString();
                        }
                    }
                }
                if (conn.State == ConnectionState.Open) conn.Close();
            }
        }

        public void getPersonTypeName()
        {
            using (OleDbConnection conn = new OleDbConnection(Properties.Settings.Default.dbConnectionString))
            {
                if (conn.State != ConnectionState.Open) conn.Open();

                string sql = "SELECT TitleName FROM personTitles WHERE ID = @ID";

                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ID", this.personType);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The column is read by name; with no matching row, type keeps its
                            // previous value.
                            this.type = dr["TitleName"].ToString();
                        }
                    }
                }
                if (conn.State == ConnectionState.Open) conn.Close();
            }
        }
    }

    #endregion Person class for treatment
}
