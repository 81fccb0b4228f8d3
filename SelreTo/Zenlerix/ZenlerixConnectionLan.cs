/*
 * Client for a text protocol over TCP to a database server, plus a wrapper that picks either that
 * LAN link or a local file database. ZenlerixConnectionLan connects with a TcpClient and walks a
 * fixed handshake: each UTF-16 message it sends must be answered by an expected token before the
 * next is sent, and any other reply throws. Open authenticates for a database file. Open_Users
 * opens a user session and stores the server-given id in Setings. Settings stay locked while
 * ConnState is true.
 */
using System;
using System.Data;
using System.Text;


using System.Net.Sockets;

namespace SelreTo.Zenlerix
{
    public class ZenlerixConnectionLan
    {
        #region
        /// <summary>
        /// ConnState is true only between a completed handshake and Close. While it is true, every
        /// setter below throws InvalidOperationException, so the address and credentials cannot
        /// change under a live socket.
        /// </summary>
        internal bool ConnState = false;
        private string IPStr = "";
        private int PortInt = 1300;
        private string LoginStr = "";
        private string PasswordStr = "";
        private string ZbStr = "";
        #endregion

        #region Конструктор
        public ZenlerixConnectionLan()
        {
        }
        /// <summary>
        /// Assigns through the properties; ConnState is still false here, so none of them throws.
        /// ZbStr is written directly, bypassing the Zb setter.
        /// </summary>
        public ZenlerixConnectionLan(string pIP, int pPort, string pLogin, string pPassword, string pZb)
        {
            IP = pIP;
            Port = pPort;
            Login = pLogin;
            Password = pPassword;
            ZbStr = pZb;
        }
        #endregion

        #region Публичные свойства и методы

        /// <summary>
        /// IP-адрес, к которому подключаемся (например, "localhost" или "127.0.0.1")
        /// </summary>
        public string IP
        {
            get { return IPStr; }
            set 
            {
                if (!ConnState)
                {
                    IPStr = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Порт, к которому подключаемся
        /// </summary>
        public int Port
        {
            get { return PortInt; }
            set 
            {
                if (!ConnState)
                {
                    PortInt = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string Login
        {
            get { return LoginStr; }
            set 
            {
                if (!ConnState)
                {
                    LoginStr = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Пароль пользователя
        /// </summary>
        public string Password
        {
            get { return PasswordStr; }
            set 
            {
                if (!ConnState)
                {
                    PasswordStr = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Файл где хранится база данных
        /// </summary>
        public string Zb
        {
            get { return ZbStr; }
            set 
            {
                if (!ConnState)
                {
                    ZbStr = value;
                }
                else
                {
                    throw new InvalidOperationException();
                }

            }
        }

        /// <summary>
        /// Открывает соединение.
        /// </summary>
        public void Open()
        {
            // Calling Open on an open instance throws rather than replacing the client. IP, Login
            // and Password must be non-empty, while Zb and Port are not checked.
            if (ConnState)
            {
                throw new InvalidOperationException("Connections is Open !!!");
            }

            if (IPStr == "" || LoginStr == "" || PasswordStr == "")
            {
                throw new InvalidOperationException("Fill all data (not fill: IP or Login or Password) !!!");
            }
            // The TcpClient constructor connects at once, so an unreachable server surfaces here
            // as a SocketException, before any handshake.
            client = new TcpClient(IPStr, PortInt);
            data = new byte[Setings.bit];

            // The steps run in order: "Authentification", then the login, then the password, then
            // Zb, each sent only after the previous acknowledgement matches. A mismatch throws,
            // leaving ConnState false.
            SendingMessageToServer("Authentification");

           
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_OK")
            {
                SendingMessageToServer(LoginStr);
            }
            else
            {
                throw new InvalidOperationException("The server is occupied or Login or Password is incorrect (ZenlerixConnectionLan.Open.Authentification_OK) !!!");
            }

          
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_Login_OK")
            {
                SendingMessageToServer(PasswordStr);
            }
            else
            {
                throw new InvalidOperationException("The server is occupied or Login or Password is incorrect (ZenlerixConnectionLan.Open.Authentification_Login_OK) !!!");
            }

            
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_Password_OK")
            {
                SendingMessageToServer(ZbStr);
            }
            else
            {
                throw new InvalidOperationException("The server is occupied or Login or Password is incorrect (ZenlerixConnectionLan.Open.Authentification_Password_OK) !!!");
            }
           

            string strReceptionMessagesFromServer = ReceptionMessagesFromServer(Setings.bit);
            if (strReceptionMessagesFromServer == "Authentification_ZB_OK")
            {
                ConnState = true;
            }
            else
                 if(strReceptionMessagesFromServer.IndexOf("Use ConnectionString parameter New=True to create new file") > 1)
                 {
                     // Reached when the final reply contains the server's new-file hint at index 2
                     // or later, meaning the requested database was not found.
                     throw new InvalidOperationException("The database isn't found!!!");
                 }
                 else
                     if (strReceptionMessagesFromServer.IndexOf("aren't connected to the server or have been disconnected !!!") > 1)
                     {
                         // Сеанс пользователя открываем заново и соединяемся ещё раз
                         Setings.con_Users.Open_Users();
                         // When the server reports no active session, the user session is reopened
                         // through Setings.con_Users, this socket is closed, and Open runs the
                         // whole handshake again on a new TcpClient. ConnState is still false, so
                         // the repeated call passes its guard.
                         client.Close();
                         Open();
                     }
                     else
                     {
                         // Any other final reply becomes the exception message verbatim.
                         throw new InvalidOperationException(strReceptionMessagesFromServer);
                     }
        }

        /// <summary>
        /// Открывает соединение выделенное для записей данных пользователей.
        /// </summary>
        public void Open_Users()
        {
            if (ConnState)
            {
                throw new InvalidOperationException("Connections is Open !!!");
            }

            if (IPStr == "" || LoginStr == "" || PasswordStr == "")
            {
                throw new InvalidOperationException("Fill all data (not fill: IP or Login or Password) !!!");
            }
            // Сервер должен быть запущен
            client = new TcpClient(IPStr, PortInt);
            // Follows the same pattern as Open but with the Users tokens. After the password step,
            // the client sends the ID acknowledgement itself instead of a database name.
            data = new byte[Setings.bit];

            // Получаем поток для обмена данными
            SendingMessageToServer("Authentification_Users");
            // Чтение данных из потока
            
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_Users_OK")
            {
                SendingMessageToServer(LoginStr);
            }
            else
            {
                // On a mismatch the message starts with responseData, the unexpected reply that
                // was just read.
                throw new InvalidOperationException(responseData + " or Login or Password is incorrect !!!");
            }
            
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_Users_Login_OK")
            {
                SendingMessageToServer(PasswordStr);
            }
            else
            {
                throw new InvalidOperationException(responseData + " or Login or Password is incorrect !!!");
            }
            
            if (ReceptionMessagesFromServer(Setings.bit) == "Authentification_Users_Password_OK")
            {
                SendingMessageToServer("Authentification_Users_ID_OK");
            }
            else
            {
                throw new InvalidOperationException(responseData + " or Login or Password is incorrect !!!");
            }
            // The reply to the ID acknowledgement is stored globally as this session's user id;
            // its content is not checked before ConnState is set.
            Setings.id_User_Connection = ReceptionMessagesFromServer(Setings.bit);
           
            ConnState = true;
        }

        /// <summary>
        /// Закрывает соединение.
        /// </summary>
        public void Close()
        {
            // Closing a connection that is not open throws, using the last received reply as the
            // message. That is null if nothing was ever received, which gives the default
            // exception message.
            if (!ConnState)
            {
                throw new InvalidOperationException(responseData);
            }

            // Сообщение об окончании сеанса работы
            SendingMessageToServer("Connection_END");
            // "Connection_END" is written before the stream and client are closed, so the server
            // learns of the end while the socket is still usable.
            stream.Close();
            // Закрытие потока и сокета
            client.Close();
            ConnState = false;
        }

        #endregion


        /// <summary>
        /// client and stream are replaced on each Open. Receives read from the stream fetched by
        /// the last send, so a send must come before the first receive.
        /// </summary>
        internal TcpClient client;
        private byte[] data;
        private int bytes;

        private NetworkStream stream;
        private string responseData;

        #region Методы связанные с передачей сообщений

        // Передача сообщения серверу
        private void SendingMessageToServer(string message)
        {
            // Переводим сообщение в массив байт
            data = Encoding.Unicode.GetBytes(message);
            stream = client.GetStream();
            // Text goes out as UTF-16 little-endian, two bytes per character, with no terminator
            // or length prefix; for example, "Authentification" (16 characters) is sent as 32
            // bytes.
            stream.Write(data, 0, data.Length);
        }
        // Ожидание и прием ответа сервера
        private string ReceptionMessagesFromServer(long bit)
        {
            // A single Read returns whatever has arrived, up to bit bytes, and that chunk is
            // treated as one whole message; for example, 40 bytes decode to 20 characters. A Read
            // of 0 bytes yields an empty string, which matches no token.
            data = new byte[bit];
            responseData = String.Empty;
            bytes = stream.Read(data, 0, data.Length);
            responseData = Encoding.Unicode.GetString(data, 0, bytes);

            return responseData;

        }



        #endregion
    }

}
namespace SelreTo.Zenlerix
{
    /// <summary>
    /// Chooses between a local file database and the LAN server by Local_Or_Lan, creating the
    /// underlying connection in Open. Close dereferences that connection, so a matching Open must
    /// come first.
    /// </summary>
    public class ZenlerixConnectionExecute
    {
        internal bool ConnState = false;
        public short Local_Or_Lan;
        public ZenlerixConnection conLocal;
        public ZenlerixConnectionLan conLan;
        public string Zb = "";

        /// <summary>
        /// Значения Local_Or_Lan: локальная база или сервер.
        /// </summary>
        public static class Conn
        {
            /// <summary>
            /// Only these two values are handled; with any other Local_Or_Lan, Open and Close do
            /// nothing and ConnState stays false.
            /// </summary>
            public const short LocalBase = 0;
            public const short LanBase = 1;
        }

        public ZenlerixConnectionExecute(short pLocal_Or_Lan, string pZb_str)
        {

            Local_Or_Lan = pLocal_Or_Lan;
            Zb = pZb_str;

        }

        /// <summary>
        /// Открывает соединение.
        /// </summary>
        public void Open()
        {
            switch (Local_Or_Lan)
            {
                case Conn.LocalBase:
                    {
                        // The path is Setings.Application_StartupPath followed directly by Zb,
                        // with no separator added here, inside a connection string with New=False
                        // and Version=3.
                        conLocal = new ZenlerixConnection("Data Source=" + Setings.Application_StartupPath + Zb + ";New=False;Version=3");
                        conLocal.Open();
                        ConnState = true;
                        break;
                    }
                case Conn.LanBase:
                    {
                        conLan = new ZenlerixConnectionLan(Setings.LanIP, Setings.LanPort, Setings.LanLogin, Setings.LanPassword, Zb);
                        conLan.Open();
                        ConnState = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Открывает соединение выделенное для записей данных пользователей.
        /// </summary>
        public void Open_Users()
        {
            // Always uses the LAN server regardless of Local_Or_Lan and overwrites conLan.
            conLan = new ZenlerixConnectionLan(Setings.LanIP, Setings.LanPort, Setings.LanLogin, Setings.LanPassword, Zb);
            conLan.Open_Users();
            ConnState = true;
        }

        /// <summary>
        /// Закрывает соединение.
        /// </summary>
        public void Close()
        {
            switch (Local_Or_Lan)
            {
                case Conn.LocalBase:
                    {
                        // With LocalBase, this throws NullReferenceException if Open was never
                        // called, since conLocal is then null.
                        conLocal.Close();
                        ConnState = false;
                        break;
                    }
                case Conn.LanBase:
                    {
                        conLan.Close();
                        ConnState = false;
                        break;
                    }
            }
        }
    }
}
