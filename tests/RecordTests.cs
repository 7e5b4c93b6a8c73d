/*
 * Exercises Record's static database helpers against a fresh database for each test. The
 * constructor makes a GUID-named folder, points DataDirectory at it and notes the database file's
 * path. Row reads the first row of any query straight from that file through Mono.Data.Sqlite. The
 * tests create treatment records with createTempProfileID and then check the ids, the stored
 * columns and the people linked to a treatment.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using norletro.Classes;
using Xunit;
using Record = norletro.Classes.Record;

namespace norletro.Tests
{
    /// <summary>
    /// Each test gets a new database, created from the schema in its own DataDirectory.
    /// </summary>
    public class RecordTests : IDisposable
    {
        private readonly string dir;
        private readonly string dbFile;

        public RecordTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "norletro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // Record is given no path. Its database ends up in this file under DataDirectory,
            // which Row then opens directly.
            dbFile = Path.Combine(dir, "norletro.accdb");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads only the first row. A statement with no result, such as INSERT, has FieldCount 0,
        /// so the returned array is empty and the inserts below can use it.
        /// </summary>
        private object[] Row(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + dbFile))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                using (SqliteDataReader dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    object[] values = new object[dr.FieldCount];
                    dr.GetValues(values);
                    return values;
                }
            }
        }

        [Fact]
        public void TreatmentRecordKeepsItsMinuteRows()
        {
            int first = Record.createTempProfileID(3, "Tab6");
            int second = Record.createTempProfileID(4, "Tab5");
            Record.InsertLogToDB(second, 1.8, 24.5, 21.0, 40.0);

            // Consecutive records get consecutive ids.
            Assert.Equal(first + 1, second);
            // The profile name and chosen profile id are stored as passed.
            Assert.Equal(new object[] { "Tab5", 4 }, Row("SELECT ProfileName, SelectedProfileID FROM doneprofiles WHERE ID = " + second));
            // Bound by position: each value lands in the column at its place in the VALUES list.
            Assert.Equal(new object[] { second, 1.8, 24.5, 21.0, 40.0 },
                Row("SELECT doneprofileID, PressureMC, TempratureMC, OxygenMC, NemMC FROM doneprofile_datas"));
        }

        [Fact]
        public void ReportPeopleComeWithTheirNamesAndTitles()
        {
            int treatment = Record.createTempProfileID(1, "Tab6");
            Row("INSERT INTO patient (FirstName, SurName, SubCategory) VALUES ('Ali', 'Veli', 1), ('Ayse', 'Kaya', 4)");
            // The third link belongs to treatment 99, so only the first two may come back.
            Row("INSERT INTO doneprofile_patients (personID, personType, doneprofileID) VALUES (1, 1, " + treatment + "), (2, 4, " + treatment + "), (2, 4, 99)");

            // Both loading calls run before getPersonDetail, whose id, name and title the assert
            // reads.
            var people = Record.getPersonsWithTreatmentID(treatment).Select(p =>
            {
                p.getPersonInformation();
                p.getPersonTypeName();
                PersonCls person = p.getPersonDetail();
                return person.getUserID() + " " + person.getUserName() + " / " + person.getuserTitle();
            });

            // Ali (type 1) and Ayse (type 4) come back in stored order, each with their title.
            Assert.Equal(new[] { "1 Ali Veli / Dive Supervisor", "2 Ayse Kaya / Diver" }, people);
        }

        [Fact]
        public void LastRecordIdIsTheLastRowsOrZero()
        {
            Record record = new Record();
            // An empty table gives 0 rather than failing.
            Assert.Equal(0, record.last_recordID("doneprofiles", "ID"));

            Record.createTempProfileID(3, "Tab6");
            int last = Record.createTempProfileID(3, "Tab6");
            // After two inserts, the last id is the later record's.
            Assert.Equal(last, record.last_recordID("doneprofiles", "ID"));
        }
    }
}
