/*
 * Sends transaction begin, commit and rollback commands as UTF-16 text over the TcpClient that
 * belongs to a ZenlerixConnectionLan, and reads one reply for each command. Each command first
 * checks that the connection is open, then sends its command and compares the reply with fixed
 * strings. A reply that means failure closes the stream and the shared client and throws
 * InvalidOperationException. Buffer, stream and reply live in fields, so SendingMessageToServer
 * must run before ReceptionMessagesFromServer, which reads from the stream it stored.
 * ZenlerixParameterExecute pairs a parameter name with a DbType.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace SelreTo.Zenlerix
{
    internal class ZenlerixTransactionLan
    {
        /// <summary>
        /// The connection whose open state is checked and whose client is reused; the transaction
        /// never opens a socket of its own.
        /// </summary>
        internal ZenlerixConnectionLan Conn;

        Byte[] data;
        Int32 bytes;
        //Подключаемся к серверу
        internal TcpClient client;
        NetworkStream stream;
        string responseData;

        public long bit;

        string Cmd = "";//выполняемая команда на сервере

        public ZenlerixTransactionLan()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Conn null, so every command throws until Connection
        /// is set.
        /// </summary>
        public ZenlerixTransactionLan(ZenlerixConnectionLan pConn)
        {
            if (pConn == null)
                throw new System.ArgumentNullException();
            Connection = pConn;
        }
        public ZenlerixConnectionLan Connection
        {
            get { return Conn; }
            set 
            {
                // Setting null clears Conn but leaves the earlier client in place.
                if (value == null)
                {
                    Conn = null;
                    return;

                }

                Conn = value;
                client = Connection.client;//получаем клиента со стороны соединения
            }
        }

        /// <summary>
        /// The server refuses to begin while another transaction is active; that reply, or a closed
        /// connection, ends the session through Error.
        /// </summary>
        public void TransactionBegin()
        {
            //Если соединения не открыто, то дальше не работаем.
            if (Conn == null || !Conn.ConnState)
            {
                throw new System.InvalidOperationException("The connection must be open to call ExecuteReader");
            }

            //Подключаемся к серверу
            client = Conn.client;

            SendingMessageToServer("TransactionBegin");
            responseData = ReceptionMessagesFromServer(Setings.bit);

            if (responseData == "TransactionBegin_ConClose")
            {
                Error("Connection is Close !!!");
            }

            if (responseData == "SERVER: Transaction is active. Try to keep the data later.")
            {
                Error("SERVER: Transaction is active. Try to keep the data later. \n Транзакция активна. Попробуйте сохранить позже.");
            }
        }



        public void TransactionCommit()
        {
            //Если соединения не открыто, то дальше не работаем.
            if (Conn == null || !Conn.ConnState)
            {
                throw new System.InvalidOperationException("The connection must be open to call ExecuteReader");
            }

            //Подключаемся к серверу
            client = Conn.client;

            SendingMessageToServer("TransactionCommit");
            responseData = ReceptionMessagesFromServer(Setings.bit);


            // Any reply other than "TransactionCommit_OK" counts as failure, and the reply text
            // becomes the exception message.
            if (responseData != "TransactionCommit_OK")
            {
                Error(responseData);
            }
        }

        public void TransactionRollback()
        {
            //Если соединения не открыто, то дальше не работаем.
            if (Conn == null || !Conn.ConnState)
            {
                throw new System.InvalidOperationException("The connection must be open to call ExecuteReader");
            }

            //Подключаемся к серверу
            client = Conn.client;

            SendingMessageToServer("TransactionRollback");
            responseData = ReceptionMessagesFromServer(Setings.bit);

            // A rollback fails only on the connection-closed reply; any other reply is taken as
            // success.
            if (responseData == "TransactionRollback_ConClose")
            {
                Error("Connection is Close !!!");
            }
        }        

        /// <summary>
        /// Also stores the client's stream in a field, which the following read depends on.
        /// </summary>
        private void SendingMessageToServer(string message)
        {
            //преобразуем сообщение в массив байтов
            data = System.Text.Encoding.Unicode.GetBytes(message);
            
            // Получаем поток для чтения и записи данных.
            stream = client.GetStream();

            // Отправляем данные на сервер.
            stream.Write(data, 0, data.Length);
        }
        /// <summary>
        /// One Read call fills a buffer of bit bytes, so a reply longer than the buffer, or one
        /// split across packets, comes back only in part.
        /// </summary>
        private string ReceptionMessagesFromServer(long bit)
        {
            // Буфер для хранения принятого массива байтов.
            data = new Byte[bit];

            // Строка для хранения полученных данных.
            responseData = String.Empty;

            // Читаем первый пакет ответа сервера. 
            bytes = stream.Read(data, 0, data.Length);

            // Decodes only the bytes actually received; the rest of the buffer is ignored.
            responseData = System.Text.Encoding.Unicode.GetString(data, 0, bytes);

            return responseData;
        }
        /// <summary>
        /// client is the connection's own TcpClient, so closing it here also ends the connection's
        /// socket before the exception is thrown.
        /// </summary>
        private void Error(string error)
        {
            // Закрываем все.
            stream.Close();
            client.Close();
            throw new System.InvalidOperationException(error);
        }
    }

    internal class ZenlerixParameterExecute
    {
        public string mpPole;
        public DbType mpDbType;

        public ZenlerixParameterExecute(string pPole, DbType pDbType)
        {
            mpPole = pPole;
            mpDbType = pDbType;
        }        
    }


}
