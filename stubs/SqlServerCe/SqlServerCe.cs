// Stand-in for SQL Server Compact's System.Data.SqlServerCe (not available off Windows CE):
// only the members the program calls, doing the real work on an SQLite file through Mono.Data.Sqlite.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>Creates the database file named by a "Data Source = file" connection string.</summary>
    public class SqlCeEngine : IDisposable
    {
        private readonly string file;

        public SqlCeEngine(string connectionString)
        {
            file = SqlCeConnection.DataSource(connectionString);
        }

        public void CreateDatabase()
        {
            // An existing file raises InvalidOperationException in this stub, where SQL Server
            // Compact raises SqlCeException.
            if (IO.File.Exists(file))
                throw new InvalidOperationException("The database file already exists: " + file);
            SqliteConnection.CreateFile(file);
        }

        public void Dispose() { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection("Data Source=" + DataSource(connectionString));
        }

        internal static string DataSource(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ArgumentException("No Data Source in " + connectionString);
            // The program writes its paths with backslashes; the SQLite library opens files itself.
            return m.Groups[1].Value.Trim().Replace('\\', IO.Path.DirectorySeparatorChar);
        }

        public ConnectionState State { get { return Inner.State; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : Collections.Generic.List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter p = new SqlCeParameter(parameterName, value);
            Add(p);
            return p;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            // The SqlDbType is ignored and the value starts as DBNull, unlike SQL Server Compact,
            // which gives the new parameter that type.
            return AddWithValue(parameterName, DBNull.Value);
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }
        public SqlCeParameterCollection Parameters { get { return parameters; } }

        /// <summary>
        /// The SQLite command for this text and these parameters. T-SQL's GETDATE() becomes SQLite's
        /// local time, and 'True' / 'False', which SQL Server Compact converts to bit, become 1 / 0.
        /// </summary>
        internal SqliteCommand Build()
        {
            string sql = Regex.Replace(CommandText, @"GETDATE\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"'(True|False)'", m => Bit(m.Groups[1].Value).ToString(), RegexOptions.IgnoreCase);
            SqliteCommand cmd = new SqliteCommand(sql, connection.Inner);
            foreach (SqlCeParameter p in parameters)
            {
                string text = p.Value as string;
                object value = text != null && Regex.IsMatch(text, "^(True|False)$", RegexOptions.IgnoreCase) ? Bit(text) : p.Value;
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, value ?? DBNull.Value));
            }
            return cmd;
        }

        private static int Bit(string text)
        {
            return bool.Parse(text) ? 1 : 0;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Disposing does nothing here, while SQL Server Compact's command releases its resources;
        /// the SQLite command is instead made and disposed on each execute.
        /// </summary>
        public void Dispose() { }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(SqlCeCommand command)
        {
            this.command = command;
        }

        public int Fill(DataTable table)
        {
            using (SqliteCommand cmd = command.Build())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                return adapter.Fill(table);
        }

        public void Dispose() { }
    }
}
