// Stand-in for System.Data.SqlServerCe (SQL Server CE), which has no build for this machine.
// Only the members this program calls; the real work is done by SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Each class wraps a Mono.Data.Sqlite object and passes calls straight to it, so commands run
    /// with SQLite's dialect and types rather than those of SQL Server Compact.
    /// </summary>
    public class SqlCeConnection
    {
        internal SqliteConnection Inner;

        public SqlCeConnection(string ConnectionString)
        {
            Inner = new SqliteConnection(ConnectionString);
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            SqlCeCommand Command = new SqlCeCommand();
            Command.Connection = this;
            return Command;
        }
    }

    public class SqlCeCommand
    {
        internal SqliteCommand Inner = new SqliteCommand();
        private SqlCeConnection fConnection;

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        public SqlCeConnection Connection
        {
            get { return fConnection; }
            set
            {
                fConnection = value;
                Inner.Connection = value == null ? null : value.Inner;
            }
        }

        public object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }
    }

    public class SqlCeDataAdapter
    {
        internal SqliteDataAdapter Inner = new SqliteDataAdapter();

        public SqlCeCommand SelectCommand { get; set; }
        public SqlCeCommand InsertCommand { get; set; }
        public SqlCeCommand UpdateCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            Inner.SelectCommand = SelectCommand.Inner;
            return Inner.Fill(dataSet, srcTable);
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            Inner.InsertCommand = InsertCommand == null ? null : InsertCommand.Inner;
            Inner.UpdateCommand = UpdateCommand == null ? null : UpdateCommand.Inner;
            return Inner.Update(dataSet, srcTable);
        }
    }

    /// <summary>
    /// Builds the INSERT of every column of the adapter's select, its parameters @p1 to @pN bound in
    /// column order. Each call returns a command of its own.
    /// </summary>
    public class SqlCeCommandBuilder : IDisposable
    {
        private SqlCeDataAdapter Adapter;

        public SqlCeCommandBuilder(SqlCeDataAdapter Adapter)
        {
            this.Adapter = Adapter;
        }

        public SqlCeCommand GetInsertCommand()
        {
            SqlCeCommand Select = Adapter.SelectCommand;
            string Table = Regex.Match(Select.CommandText, @"\bFROM\s+(\[[^\]]+\]|\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            SqlCeCommand Insert = new SqlCeCommand();
            Insert.Connection = Select.Connection;
            string Columns = "", Values = "";
            using (SqliteDataReader Reader = Select.Inner.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                for (int i = 0; i < Reader.FieldCount; i++)
                {
                    string Name = "@p" + (i + 1);
                    Columns += (i > 0 ? ", " : "") + "[" + Reader.GetName(i) + "]";
                    Values += (i > 0 ? ", " : "") + Name;
                    // Every parameter is typed as a string here, whatever the column's type; the
                    // SQL Server Compact builder takes the types from the column schema.
                    SqliteParameter Parameter = new SqliteParameter(Name, DbType.String);
                    Parameter.SourceColumn = Reader.GetName(i);
                    Insert.Inner.Parameters.Add(Parameter);
                }
            }
            Insert.CommandText = "INSERT INTO " + Table + " (" + Columns + ") VALUES (" + Values + ")";
            return Insert;
        }

        public void Dispose()
        {
        }
    }

    public class SqlCeEngine
    {
        private string ConnectionString;

        public SqlCeEngine(string ConnectionString)
        {
            this.ConnectionString = ConnectionString;
        }

        /// <summary>
        /// SQLite makes the database file when a connection first opens it.
        /// </summary>
        public void CreateDatabase()
        {
            // Opening a file that already exists simply succeeds here, while SQL Server Compact's
            // CreateDatabase throws when the file is already there.
            using (SqliteConnection Connection = new SqliteConnection(ConnectionString))
            {
                Connection.Open();
            }
        }
    }
}
