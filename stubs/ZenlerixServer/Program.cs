// STAND-IN: a small replacement for the Zenlerix server, which can't be had. It is written from
// what the client in SelreTo.Zenlerix (ZenlerixConnectionLan, ZenlerixCommandLan,
// ZenlerixTransactionLan) sends and expects, and runs the SQL for real on SQLite files under
// its root folder through Mono.Data.Sqlite.
//
// Start: mono ZenlerixServer.exe <port> <login> <password> [root]   (listens on 127.0.0.1)
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace ZenlerixServer
{
    internal static class Program
    {
        private const string UnknownField = ". =-*/throw get 78577788R*7 34#$%FdDsh DfgwErts-=00irtf gdbs487 5d4*^ %hjl Klthrow .";

        private static string login;
        private static string password;
        private static string root;
        // Logins of the open user sessions, one entry a session.
        private static readonly List<string> sessions = new List<string>();
        private static int lastSessionId;

        private static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            login = args[1];
            password = args[2];
            root = args.Length > 3 ? args[3] : AppDomain.CurrentDomain.BaseDirectory;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Zenlerix server stand-in listening on 127.0.0.1:" + port + ", root " + root);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new Session(client).Serve());
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// One client connection: either a user session or a data connection with its command,
        /// parameters, reader and transaction.
        /// </summary>
        private sealed class Session
        {
            private readonly TcpClient client;
            private readonly NetworkStream stream;
            private readonly byte[] buffer = new byte[65536];
            private string user;
            private bool userSession;
            private SqliteConnection conn;
            private SqliteTransaction transaction;
            private string sql = "";
            private readonly List<SqliteParameter> parameters = new List<SqliteParameter>();
            private SqliteDataReader reader;

            public Session(TcpClient pClient)
            {
                client = pClient;
                stream = client.GetStream();
            }

            public void Serve()
            {
                try
                {
                    string message;
                    while ((message = Receive()) != null && message != "Connection_END")
                    {
                        Handle(message);
                    }
                }
                catch (Exception)
                {
                    // A broken connection ends only this session.
                }
                finally
                {
                    if (userSession)
                        lock (sessions)
                            sessions.Remove(user);
                    if (reader != null)
                        reader.Dispose();
                    if (conn != null)
                        conn.Close();
                    client.Close();
                }
            }

            private void Handle(string message)
            {
                switch (message)
                {
                    case "Authentification":
                        Authenticate(false);
                        break;
                    case "Authentification_Users":
                        Authenticate(true);
                        break;
                    case "ZenlerixSQL":
                        ReceiveSql();
                        break;
                    case "ParametersAdd":
                        ReceiveParameter();
                        break;
                    case "ExecuteNonQuery":
                        Send("ExecuteNonQuery_OK");
                        if (Receive() == "ExecuteNonQuery_OK_OK")
                            Send(Run(() => { using (SqliteCommand cmd = Command()) cmd.ExecuteNonQuery(); }, "ExecuteNonQuery_OK_OK_OK"));
                        break;
                    case "ExecuteReader":
                        Send(Run(() =>
                        {
                            if (reader != null)
                                reader.Dispose();
                            reader = Command().ExecuteReader();
                        }, "ExecuteReader_OK"));
                        break;
                    case "Read":
                        Send(reader != null && reader.Read() ? "Read_OK" : "Read_END");
                        break;
                    case "GetBytes":
                        Send("GetBytes_OK");
                        int index = int.Parse(Receive());
                        byte[] bytes = new byte[reader.IsDBNull(index) ? 0 : reader.GetBytes(index, 0, null, 0, 0)];
                        if (bytes.Length > 0)
                            reader.GetBytes(index, 0, bytes, 0, bytes.Length);
                        SendCounted(bytes);
                        break;
                    case "TransactionBegin":
                        Send(Run(() => transaction = conn.BeginTransaction(), "TransactionBegin_OK"));
                        break;
                    case "TransactionCommit":
                        Send(Run(() => transaction.Commit(), "TransactionCommit_OK"));
                        break;
                    case "TransactionRollback":
                        Send(Run(() => transaction.Rollback(), "TransactionRollback_OK"));
                        break;
                    default:
                        // A field of the current row, by name or by index in digits.
                        SendCounted(Encoding.Unicode.GetBytes(Field(message)));
                        break;
                }
            }

            private void Authenticate(bool users)
            {
                string prefix = users ? "Authentification_Users" : "Authentification";
                Send(prefix + "_OK");
                user = Receive();
                if (user != login)
                {
                    Send("Access denied for '" + user + "'");
                    return;
                }
                Send(prefix + "_Login_OK");
                if (Receive() != password)
                {
                    Send("Access denied for '" + user + "'");
                    return;
                }
                Send(prefix + "_Password_OK");
                string next = Receive();
                if (users)
                {
                    userSession = true;
                    lock (sessions)
                    {
                        sessions.Add(user);
                        Send((++lastSessionId).ToString());
                    }
                    return;
                }
                bool connected;
                lock (sessions)
                    connected = sessions.Contains(user);
                string path = Path.Combine(root, next.Replace('\\', '/').TrimStart('/'));
                if (!connected)
                    Send("User '" + user + "': you aren't connected to the server or have been disconnected !!!");
                else if (!File.Exists(path))
                    Send("File '" + next + "' isn't found. Use ConnectionString parameter New=True to create new file");
                else
                {
                    conn = new SqliteConnection("Data Source=" + path + ";Version=3");
                    conn.Open();
                    Send("Authentification_ZB_OK");
                }
            }

            /// <summary>
            /// The SQL's byte count, then the SQL itself; each is echoed back.
            /// </summary>
            private void ReceiveSql()
            {
                Send("ZenlerixSQL_OK");
                sql = Encoding.Unicode.GetString(ReceiveCounted());
                parameters.Clear();
                Send(sql);
            }

            private void ReceiveParameter()
            {
                Send("ParametersAdd_OK");
                string name = Receive();
                Send(name + "_OK");
                string type = Receive();
                Send(type + "_OK");
                DbType dbType = (DbType)Enum.Parse(typeof(DbType), type);
                byte[] value = ReceiveCounted();
                SqliteParameter parameter = new SqliteParameter(name, dbType);
                parameter.Value = dbType == DbType.Binary ? (object)value : Encoding.Unicode.GetString(value);
                parameters.Add(parameter);
                Send("ParametersAdd_Value_OK");
            }

            private SqliteCommand Command()
            {
                SqliteCommand cmd = new SqliteCommand(sql, conn);
                foreach (SqliteParameter p in parameters)
                    cmd.Parameters.Add(p);
                return cmd;
            }

            private string Field(string name)
            {
                int index;
                try
                {
                    index = int.TryParse(name, out index) ? index : reader.GetOrdinal(name);
                    string value = Convert.ToString(reader.GetValue(index));
                    // An empty value goes as " ", as the client's ParametersAdd sends one: after
                    // a byte count of 0 the client would wait for bytes that never come.
                    return value == "" ? " " : value;
                }
                catch (Exception)
                {
                    return UnknownField;
                }
            }

            /// <summary>
            /// Runs the action and gives its reply, or the error's text.
            /// </summary>
            private static string Run(Action action, string ok)
            {
                try
                {
                    action();
                    return ok;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

            /// <summary>
            /// Sends the byte count, waits for it to come back, then sends the bytes.
            /// </summary>
            private void SendCounted(byte[] bytes)
            {
                Send(bytes.Length.ToString());
                Receive();
                stream.Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// Receives a byte count, echoes it, then reads exactly that many bytes.
            /// </summary>
            private byte[] ReceiveCounted()
            {
                string count = Receive();
                Send(count);
                byte[] bytes = new byte[int.Parse(count)];
                for (int read = 0; read < bytes.Length; )
                {
                    int n = stream.Read(bytes, read, bytes.Length - read);
                    if (n == 0)
                        throw new IOException("Connection closed");
                    read += n;
                }
                return bytes;
            }

            /// <summary>
            /// One message: the client waits for the reply before it sends the next.
            /// </summary>
            private string Receive()
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                return n == 0 ? null : Encoding.Unicode.GetString(buffer, 0, n);
            }

            private void Send(string message)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(message);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
