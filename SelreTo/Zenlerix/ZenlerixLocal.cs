/*
 * Local backend over Mono.Data.Sqlite. ZenlerixConnection parses its own connection string and
 * opens one SqliteConnection; ZenlerixCommand keeps the SQL text and ZenlerixParameter values and
 * builds a fresh SqliteCommand on every execution; ZenlerixDataReader and ZenlerixTransaction pass
 * calls straight through. Commands, readers and transactions all reach SQLite through the
 * connection's conn field, which stays null until Open succeeds, so Open must come first.
 */
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SelreTo.Zenlerix
{
    /// <summary>
    /// Локальная база: файл SQLite, открываемый через Mono.Data.Sqlite.
    /// Строка подключения: "Data Source=путь;New=False;Version=3".
    /// </summary>
    public sealed class ZenlerixConnection
    {
        internal SqliteConnection conn;
        private string path = "";
        private bool createNew = false;
        private string version = "3";

        public ZenlerixConnection(string connectionString)
        {
            // Keys are compared in upper case after trimming, parts without '=' and unknown keys
            // are skipped, and a later duplicate key wins; for example " data source = a\b.db
            // ;new=true" gives the path a/b.db on Unix and createNew true. A null string throws.
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = part.Substring(0, eq).Trim().ToUpperInvariant();
                string value = part.Substring(eq + 1).Trim();
                if (key == "DATA SOURCE")
                    path = value.Replace('\\', Path.DirectorySeparatorChar);
                else if (key == "NEW")
                    createNew = value.ToUpperInvariant() == "TRUE";
                else if (key == "VERSION")
                    version = value;
            }
        }

        /// <summary>
        /// Открывает файл базы. С New=False отсутствующий файл не создаётся.
        /// </summary>
        public void Open()
        {
            // With New=True this check is skipped and the path goes straight to SqliteConnection.
            if (!createNew && !File.Exists(path))
            {
                throw new ZenlerixException("Database file '" + path + "' isn't found. Use ConnectionString parameter New=True to create new file");
            }
            // Only Data Source and Version are passed on; New is used up by the check above and
            // never reaches SQLite.
            conn = new SqliteConnection("Data Source=" + path + ";Version=" + version);
            conn.Open();
        }

        public void Close()
        {
            // Before Open, conn is still null and this throws.
            conn.Close();
        }
    }

    public class ZenlerixCommand
    {
        private ZenlerixConnection connection;
        private string commandText;
        /// <summary>
        /// Parameters are kept on this object rather than on a SqliteCommand, so the same values
        /// are bound again on every execution.
        /// </summary>
        private ZenlerixParameterCollection parameters = new ZenlerixParameterCollection();

        public ZenlerixCommand(string pCommandText, ZenlerixConnection pConnection)
        {
            commandText = pCommandText;
            connection = pConnection;
        }

        public ZenlerixParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Текст может содержать несколько запросов, например "BEGIN TRANSACTION; ...; COMMIT;".
        /// </summary>
        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateCommand())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public ZenlerixDataReader ExecuteReader()
        {
            // Unlike ExecuteNonQuery, this leaves the SqliteCommand undisposed while the returned
            // reader is in use.
            return new ZenlerixDataReader(CreateCommand().ExecuteReader());
        }

        private SqliteCommand CreateCommand()
        {
            SqliteCommand cmd = new SqliteCommand(commandText, connection.conn);
            foreach (ZenlerixParameter p in parameters)
            {
                // Only name, type and value are copied; Size and SourceColumn stay on the
                // ZenlerixParameter.
                SqliteParameter sp = new SqliteParameter(p.ParameterName, p.DbType);
                // A null Value becomes DBNull.Value, so a parameter without a value binds SQL
                // NULL.
                sp.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }
    }

    public sealed class ZenlerixDataReader
    {
        private SqliteDataReader reader;

        internal ZenlerixDataReader(SqliteDataReader pReader)
        {
            reader = pReader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        /// <summary>
        /// Values come back as the SQLite reader gives them, with DBNull.Value for a NULL column.
        /// </summary>
        public object this[string name]
        {
            get { return reader[name]; }
        }

        public object this[int i]
        {
            get { return reader[i]; }
        }

        /// <summary>
        /// С buffer = null возвращает длину значения поля в байтах.
        /// </summary>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            // With a buffer, it copies up to length bytes from fieldOffset into buffer at
            // bufferOffset and returns the number copied, so a first call with null can size the
            // array for a second call.
            return reader.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        }
    }

    public sealed class ZenlerixTransaction
    {
        private SqliteTransaction transaction;

        /// <summary>
        /// Начинает транзакцию на открытом соединении.
        /// </summary>
        public ZenlerixTransaction(ZenlerixConnection pConn)
        {
            transaction = pConn.conn.BeginTransaction();
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void Rollback()
        {
            transaction.Rollback();
        }
    }

    public sealed class ZenlerixParameter : IDisposable
    {
        public string ParameterName;
        public DbType DbType;
        public object Value;
        public int Size;
        public string SourceColumn;

        public ZenlerixParameter(string pParameterName, DbType pDbType)
        {
            ParameterName = pParameterName;
            DbType = pDbType;
        }

        public void Dispose()
        {
            // Only the value reference is dropped; the parameter stays in its collection, and the
            // next command built from it binds NULL.
            Value = null;
        }
    }
}
