using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace norletro.Tests
{
    /// <summary>What the test classes share: the program's fields, the test database and the controller stand-in.</summary>
    internal static class TestSupport
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>One statement on the database file, with @time bound when it is given.</summary>
        public static object Sql(string dbFile, string sql, object time = null)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + dbFile))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    if (time != null) cmd.Parameters.AddWithValue("@time", time);
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>Types text into a cell as the user does, then tabs to the next cell.</summary>
        public static void Type(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.CurrentCell = grid.Rows[row].Cells[(column + 1) % 4];
        }

        /// <summary>
        /// Runs the window's timers and events on this thread until done holds, for the seconds
        /// given at most; returns done.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Starts the controller stand-in (stubs/PlcStandIn); its standard input takes its commands.</summary>
        public static Process StartController()
        {
            string standIn = Path.Combine(Path.GetDirectoryName(typeof(TestSupport).Assembly.Location),
                "../../../../stubs/PlcStandIn/bin/Release/net48/PlcStandIn.exe");
            return Process.Start(new ProcessStartInfo("mono", "\"" + standIn + "\"") { UseShellExecute = false, RedirectStandardInput = true });
        }
    }
}
