// Stand-in for the Access database engine behind System.Data.OleDb, which Mono lacks ("OleDb is
// not implemented"). Compiled into the program on non-Windows builds only: these classes have just
// the members Norletro calls and hand the work on to SQLite through Mono.Data.Sqlite. The Jet SQL
// the program sends works as Access would take it: & joins strings, LAST() is the last row's value,
// ? and @name placeholders are bound by position in the order the parameters were added, whole
// numbers come back as Int32, and a TimeSpan is stored as Access stores a time, on 1899-12-30.
// The database file named by the connection string's Data Source is created from
// Database/schema.sql (beside the program) when it is missing.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        DBTime = 134,
        VarChar = 200
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class OleDbConnection : IDisposable
    {
        private const string DataDirectory = "|DataDirectory|";
        internal readonly SqliteConnection sqlite;
        private readonly string file;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(Last));
        }

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            file = (string)builder["Data Source"];
            // |DataDirectory| is resolved as ADO.NET does: the AppDomain's "DataDirectory", else
            // the program's base directory.
            if (file.StartsWith(DataDirectory, StringComparison.OrdinalIgnoreCase))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(dir)) dir = AppDomain.CurrentDomain.BaseDirectory;
                file = Path.Combine(dir, file.Substring(DataDirectory.Length).TrimStart('\\', '/'));
            }
            sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ConnectionString);
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            string schema = null;
            if (!File.Exists(file))
            {
                string programDir = Path.GetDirectoryName(typeof(OleDbConnection).Assembly.Location);
                schema = File.ReadAllText(Path.Combine(programDir, "Database", "schema.sql"));
            }
            sqlite.Open();
            if (schema != null)
            {
                using (SqliteCommand cmd = new SqliteCommand(schema, sqlite))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            sqlite.Close();
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }

        /// <summary>Jet's LAST(): the value from the last row read.</summary>
        [SqliteFunction(Name = "LAST", Arguments = 1, FuncType = FunctionType.Aggregate)]
        private sealed class Last : SqliteFunction
        {
            public override void Step(object[] args, int stepNumber, ref object contextData)
            {
                contextData = args[0];
            }

            public override object Final(object contextData)
            {
                return contextData;
            }
        }
    }

    public sealed class OleDbParameter
    {
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Name and type are dropped, unlike System.Data.OleDb, which keeps them as ParameterName
        /// and OleDbType; only the order of adding matters here.
        /// </summary>
        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter p = new OleDbParameter();
            items.Add(p);
            return p;
        }

        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            return Add(name, type);
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter p = Add(name, OleDbType.VarChar);
            p.Value = value;
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            this.commandText = cmdText;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return Run(() => cmd.ExecuteNonQuery());
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return OleDbDataReader.FromSqlite(Run(() => cmd.ExecuteScalar()));
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = ToSqlite();
            return new OleDbDataReader(cmd, Run(() => cmd.ExecuteReader()));
        }

        /// <summary>
        /// Empty, where the real OleDbCommand releases its resources; each SqliteCommand built by
        /// the Execute methods is disposed there or by the returned reader.
        /// </summary>
        public void Dispose()
        {
        }

        private static T Run<T>(Func<T> execute)
        {
            try
            {
                return execute();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        /// <summary>
        /// Jet SQL to SQLite's: outside quoted text, & becomes ||, and each ? or @name becomes ?,
        /// bound to the parameters in the order they were added, whatever their names.
        /// Backtick and [ ] names are SQLite's own.
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            StringBuilder sql = new StringBuilder();
            int placeholders = 0;
            bool quoted = false;
            for (int i = 0; i < commandText.Length; i++)
            {
                char c = commandText[i];
                // Only single quotes mark text here; Access also takes double-quoted strings,
                // whose &, ? and @ this loop rewrites as if they stood outside text.
                if (c == '\'') quoted = !quoted;
                if (quoted || (c != '&' && c != '?' && c != '@'))
                {
                    sql.Append(c);
                    continue;
                }
                if (c == '&')
                {
                    sql.Append("||");
                    continue;
                }
                while (c == '@' && i + 1 < commandText.Length && (char.IsLetterOrDigit(commandText[i + 1]) || commandText[i + 1] == '_')) i++;
                sql.Append('?');
                placeholders++;
            }
            if (placeholders > Parameters.Count)
            {
                throw new OleDbException("No value given for one or more required parameters.", null);
            }

            SqliteCommand cmd = new SqliteCommand(sql.ToString(), connection.sqlite);
            foreach (OleDbParameter p in Parameters)
            {
                object value = p.Value is TimeSpan ? new DateTime(1899, 12, 30).Add((TimeSpan)p.Value) : p.Value;
                cmd.Parameters.Add(new SqliteParameter { Value = value });
            }
            return cmd;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public object this[int i]
        {
            get { return FromSqlite(reader.GetValue(i)); }
        }

        public object this[string name]
        {
            get { return this[reader.GetOrdinal(name)]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }

        /// <summary>
        /// Internal here but public on the real OleDbDataReader, as are GetName and GetFieldType;
        /// only OleDbDataAdapter.Fill calls them.
        /// </summary>
        internal int FieldCount
        {
            get { return reader.FieldCount; }
        }

        internal string GetName(int i)
        {
            return reader.GetName(i);
        }

        internal Type GetFieldType(int i)
        {
            Type type = reader.GetFieldType(i);
            return type == typeof(long) ? typeof(int) : type;
        }

        /// <summary>Access's whole numbers are Int32 (Long Integer); SQLite hands back Int64.</summary>
        internal static object FromSqlite(object value)
        {
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            return value;
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet, "Table");
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            // Tables.Add throws if the DataSet already holds a table of this name, whereas the
            // real Fill adds rows to that table; loadPersons passes a fresh DataSet each time.
            DataTable table = dataSet.Tables.Add(srcTable);
            using (OleDbDataReader reader = selectCommand.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = reader[i];
                    table.Rows.Add(row);
                }
            }
            return table.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
