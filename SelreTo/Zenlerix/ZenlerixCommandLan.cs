namespace SelreTo.Zenlerix
{
	using System;
	using System.Data;
	using System.Net.Sockets;
	using System.Threading;
	using System.Text;
	using System.Windows.Forms;

	//============ Класс, считывание строк с сервера ============
	///<summary>
	///   Это только для клиентской стороны: чтение строк из результата
	///   выполнения запроса командой ExecuteReader.
	///</summary>
	///<remarks>
	///   Чтение строк:
	///   Курсор только вперед. Каждый вызов Read запрашивает у сервера следующую
	///   строку, после чего значения полей запрашиваются по имени или индексу.
	///   Вы не можете сделать запрос для получения предыдущей строки результата.
	///</remarks>
	///<seealso cref="ZenlerixConnectionLan"/>
	///<seealso cref="ZenlerixCommandLan"/>
    internal class ZenlerixDataReaderLan
	{

		#region Поля

		private ZenlerixCommandLan      Cmd; //Приватные поля: команда, данные и поток обмена с сервером
		private byte[]     data;
		private int        bytes;
		private TcpClient  client;
		private NetworkStream  stream;
		private string     responseData;
		public long bit;

		#endregion // End of Поля

		#region Конструктор
		//Конструктор.
		internal ZenlerixDataReaderLan(ZenlerixCommandLan pCmd)
		{
			if(pCmd == null)
			{
				throw new ArgumentNullException();
			}
			Cmd = pCmd;
			client = Cmd.client;
		} // End of ZenlerixDataReaderLan
		#endregion // End of Конструктор

        #region Методы
		//------------ Чтение следующей строки --------------
		///<summary>
		///   Переходит к следующей строке. Возвращает true, если строка получена,
		///   и false, если строки закончились.
		///</summary>
		public bool Read()
		{
			bool ret = false;
			if(Cmd == null)	
			{
				throw new InvalidOperationException();
			}
			
            SendingMessageToServer("Read", false);
            responseData = ReceptionMessagesFromServer_String(Setings.bit);

			
			if(responseData == "Read_OK")
			{
                ret = true;
			}
			if(responseData != "Read_OK" && responseData != "Read_END")
			{
				throw new InvalidOperationException(responseData);
			}

			return ret;
		}
        //------- Значение по индексу: [string имя_Поля_Таблицы] -------
        public object this[string name]
        {		
			get	
			{
				SendingMessageToServer(name, false);
				long bit = Convert.ToInt64(ReceptionMessagesFromServer_String(Setings.bit));
				SendingMessageToServer(bit.ToString(), false);
				string ret = System.Text.Encoding.Unicode.GetString(ReceptionMessagesFromServer_Byte(bit));
				if(ret == ". =-*/throw get 78577788R*7 34#$%FdDsh DfgwErts-=00irtf gdbs487 5d4*^ %hjl Klthrow .")
				{
					throw new InvalidOperationException("Возможно, поле указано не верно '" + name + "'");
				}
				return ret;
		
			}
        }
        //------- Значение по индексу: [int индекс_поля_Таблицы] -------
        public object this[int i]
        {		
			get	
			{
				SendingMessageToServer(i.ToString(), false);
				long bit = Convert.ToInt64(ReceptionMessagesFromServer_String(Setings.bit));
				SendingMessageToServer(bit.ToString(), false);
				string ret = System.Text.Encoding.Unicode.GetString(ReceptionMessagesFromServer_Byte(bit));
				if(ret == ". =-*/throw get 78577788R*7 34#$%FdDsh DfgwErts-=00irtf gdbs487 5d4*^ %hjl Klthrow .")
				{
					throw new InvalidOperationException("Возможно, поле указано не верно '" + i.ToString() + "'");
				}
				return ret;
		
			}
        }
        //-------  Массив байтов по индексу поля -------
        public byte[] GetBytes(int i)
        {
			byte[] ret = null;
			long bit;
			SendingMessageToServer("GetBytes",false);  
			string responseData = ReceptionMessagesFromServer_String(Setings.bit);

            if (responseData == "GetBytes_OK")
            {
                SendingMessageToServer(i.ToString(), false);
                bit = Convert.ToInt64(ReceptionMessagesFromServer_String(Setings.bit));
                SendingMessageToServer(bit.ToString(), false);
                ret = ReceptionMessagesFromServer_Byte(bit);
            }
			return ret;
        }
        #endregion // End of Методы

        #region Работа с входными и выходными потоками

        private void SendingMessageToServer(string message,bool Sending_k_vo_bit)
		{
			if(Sending_k_vo_bit)
			{
				long count = System.Text.Encoding.Unicode.GetBytes(message).Length;
				data   = System.Text.Encoding.Unicode.GetBytes(count.ToString());
				stream = client.GetStream();
				stream.Write(data, 0, data.Length);

				responseData = System.Text.Encoding.Unicode.GetString(ReceptionMessagesFromServer_Byte(data.Length));

                if (responseData == count.ToString())
                {
                    data = new byte[count];
                    bit = count;
                }
			}
			data   = System.Text.Encoding.Unicode.GetBytes(message);
			stream = client.GetStream();
			stream.Write(data, 0, data.Length);
		}
		private string ReceptionMessagesFromServer_String(long bit)
		{
			data = new byte[bit];	
			responseData = String.Empty;
			bytes = stream.Read(data, 0, data.Length);
			responseData = System.Text.Encoding.Unicode.GetString(data, 0, bytes);
			return responseData;
		}
		private byte[] ReceptionMessagesFromServer_Byte(long bit)
		{
			data = new byte[bit];	
			responseData = String.Empty;
			bytes = stream.Read(data, 0, data.Length);
			bytes = ReadRest(stream, data, bytes);
			return data; 
		}
		// Длина известна: данные могут прийти частями, дочитываем остаток после первых bytes байт
		internal static int ReadRest(NetworkStream stream, byte[] data, int bytes)
		{
			int n = bytes;
			while (n > 0 && bytes < data.Length)
			{
				n = stream.Read(data, bytes, data.Length - bytes);
				bytes += n;
			}
			return bytes;
		}

		//------------ Вызов ошибки (сымитированный) ------
		//------------ закрываем поток и соединение --------
		private void Error(string error) 
		{
			stream.Close();
			client.Close();
			throw new InvalidOperationException(error);
		}
		#endregion // End of Работа с входными и выходными потоками
	}

    internal class ZenlerixCommandLan
	{

		#region Поля
		internal ZenlerixConnectionLan  Conn;
		//Приватные поля: установленные текст, при выполнении запроса ссылку на соединение
		private string      Cmd="";
		private byte[]      data;
		private byte[]      bytes_bynary;
		private int         bytes;
		internal TcpClient  client;
		private NetworkStream  stream;
		private string      responseData;
		public  long        bit;
		private byte[]      msg;
		private bool        Cmd_Send;
		#endregion // End of Полня

		#region Конструктор
		//Конструктор.  Без param.
		public ZenlerixCommandLan()
		{
		} // End of ZenlerixCommandLan
		//Конструктор.  command.
		public ZenlerixCommandLan(string pCmd)
		{
			CommandText = pCmd;
		} // End of ZenlerixCommandLan
		//Конструктор.  command и соединение.
		public ZenlerixCommandLan(string pCmd, ZenlerixConnectionLan pConn)
		{
			if(pConn == null)
			{
				throw new ArgumentNullException();
			}
			
			CommandText = pCmd;
			Connection  = pConn;
			ZenlerixSQL();
		} // End of ZenlerixCommandLan
		#endregion // End of Конструктор


		//------- Свойство, установки/восстановления команды в запросе -------
		public string CommandText
		{
			get	
			{
				return Cmd;
			}
			set	
			{
				if (Conn != null)
				{	
					throw new InvalidOperationException("Can not set CommandText when the connection is busy serving data readers");
				}
				if(value == null)
				{
					throw new ArgumentNullException();
				}
				
				Cmd = value;
			}
		}
		//------- Свойство, установки/восстановления соединения с сервером -------
		//Установленное при выполнении запроса соединение:
		public ZenlerixConnectionLan Connection
		{
			get	
			{
				return Conn;
			}
			set	
			{
				if (value == null)
				{
					Conn = null;
					return;
				}
				
				Conn   = value;
				client = Connection.client;					
			}
		}
		//--------------------------------
		//Получим поточную информацию на Label с отдельного Thread
		private void SetText2(Label lbl, string txt)
		{
			if (lbl.InvokeRequired)
			{
				StDelegate2 d = new StDelegate2(SetText2);
				//вызываем метод синхронно из главного потока
				lbl.Invoke(d, new object[] {lbl, txt});
			}
			else
			{
				lbl.Text = txt;
			}
		}
		//-------------------------------
		//------Это костыль для файловой базы данных для режима (локальная сеть)------
		private void ZenlerixSQL()
		{
			if (Conn == null || Conn.ConnState == false)
			{		
				throw new InvalidOperationException("The connection must be open to call ExecuteReader");
			}
			client = Conn.client;

			SendingMessageToServer("ZenlerixSQL",false);   
			responseData = ReceptionMessagesFromServer(Setings.bit);

			if (responseData == "ZenlerixSQL_OK" && Cmd != "" && Cmd_Send == false)
			{
				SendingMessageToServer(Cmd,true);
				responseData = ReceptionMessagesFromServer(bit, true);
				if(responseData != Cmd)
				{
					throw new InvalidOperationException(responseData);
				}
				Cmd_Send = true;
			}
		}
		//--------------------------------

		//-------------- Выполнение не Select запросов --------------
		///<summary>
		///   Выполнение запросов типа: INSERT, UPDATE, DELETE.
		///</summary>
		public void ExecuteNonQuery()
		{
			if (Conn == null || Conn.ConnState == false)
			{		
				throw new InvalidOperationException("The connection must be open to call ExecuteReader");
			}
			client = Conn.client;
			// Текст команды, заданный до соединения, отправляем перед первым запросом
			if (Cmd_Send == false && Cmd != "")
			{
				ZenlerixSQL();
			}
			SendingMessageToServer("ExecuteNonQuery",false);   

			responseData = ReceptionMessagesFromServer(Setings.bit);
			if (responseData == "ExecuteNonQuery_OK")
			{
                if (Cmd != "")
                {
                    SendingMessageToServer("ExecuteNonQuery_OK_OK", false);

                    responseData = ReceptionMessagesFromServer(Setings.bit);
                    if (responseData != "ExecuteNonQuery_OK_OK_OK")
                    {
                        Error(responseData);
                        return;
                    }
                }
                else
                {
                    Error("Command is null !!!");
                    return;
                }
			}
			else
			{
				Error(responseData);
			}
		}

		//-------------- Выполнение запроса Select --------------
		///<summary>
		///   Выполнение запроса типа: SELECT.
		///</summary>
		///<returns>
		///   Объект ZenlerixDataReaderLan
		///</returns>
		public ZenlerixDataReaderLan ExecuteReader()
		{
			if (Conn == null || Conn.ConnState == false)
			{		
				throw new InvalidOperationException("The connection must be open to call ExecuteReader");
			}
			client = Conn.client;
			// Текст команды, заданный до соединения, отправляем перед первым запросом
			if (Cmd_Send == false && Cmd != "")
			{
				ZenlerixSQL();
			}
			SendingMessageToServer("ExecuteReader",false);    

			responseData = ReceptionMessagesFromServer(Setings.bit); 
			if (responseData == "ExecuteReader_OK")
			{
				return new ZenlerixDataReaderLan(this);
			}
			else
			{
				throw new InvalidOperationException(responseData);
			}
		}

		//--------- Добавляем параметр в запрос ---------
		public void ParametersAdd(ZenlerixParameterExecute param, byte[] value)
		{
			if(value == null)
			{
                throw new InvalidOperationException("Пустой набор данных !!! \n Параметр: " + param.mpPole);
			}
			if(value.Length == 0)
			{
				if ((param.mpDbType != DbType.String) && (param.mpDbType != DbType.Double))
				{
					throw new InvalidOperationException("Пустой набор данных !!! \n Параметр: " + param.mpPole);
				}
				//Дополнение пустого набора данных неизвестно каким типом
				switch(param.mpDbType)
				{
					//Если поле типа [Double], то любое пустое поле ставим в [Double].
					case DbType.Double	:	{ value = System.Text.Encoding.Unicode.GetBytes("0"); break; }
					//Если поле типа [String], то любое пустое поле ставим в [String].
					case DbType.String	:	{ value = System.Text.Encoding.Unicode.GetBytes(" "); break; }
				}
			}
			
			if (Conn == null || Conn.ConnState == false)
			{		
				throw new InvalidOperationException("The connection must be open to call ExecuteReader");
			}
			client = Conn.client;
			// Текст команды, заданный до соединения, отправляем перед первым запросом
			if (Cmd_Send == false && Cmd != "")
			{
				ZenlerixSQL();
			}
			SendingMessageToServer("ParametersAdd",false);    

			responseData = ReceptionMessagesFromServer(Setings.bit);
			if (responseData != "ParametersAdd_OK")
			{
				throw new InvalidOperationException(responseData);
			}
			SendingMessageToServer(param.mpPole,false);  
			responseData = ReceptionMessagesFromServer(Setings.bit);
			if (responseData != param.mpPole + "_OK")
			{
				throw new InvalidOperationException(responseData);
			}
			SendingMessageToServer(param.mpDbType.ToString(),false); 
			responseData = ReceptionMessagesFromServer(Setings.bit);
			if (responseData != param.mpDbType.ToString() + "_OK")
			{
				throw new InvalidOperationException(responseData);
			}
			SendingMessageToServer_GetBytes(value,true);
			responseData = ReceptionMessagesFromServer(Setings.bit);
			if (responseData != "ParametersAdd_Value_OK")
			{
				throw new InvalidOperationException(responseData);
			}
		}

		#region Работа с входными и выходными потоками

		private void SendingMessageToServer(string message,bool Sending_k_vo_bit)
		{
			if(Sending_k_vo_bit)
			{
				long count = System.Text.Encoding.Unicode.GetBytes(message).Length;
				data   = System.Text.Encoding.Unicode.GetBytes(count.ToString());
				stream = client.GetStream();
				stream.Write(data, 0, data.Length);

				responseData = ReceptionMessagesFromServer(data.Length, true);

                if (responseData == count.ToString())
                {
                    data = new byte[count];
                    bit = count;
                }
			}
			data   = System.Text.Encoding.Unicode.GetBytes(message);
			stream = client.GetStream();
			stream.Write(data, 0, data.Length);
		}
		private void SendingMessageToServer_GetBytes(byte[] message,bool Sending_k_vo_bit)
		{
			if(Sending_k_vo_bit)
			{
				msg    = System.Text.Encoding.Unicode.GetBytes(message.Length.ToString());
				stream.Write(msg, 0, msg.Length);

				responseData = ReceptionMessagesFromServer(msg.Length, true);

                if (responseData == message.Length.ToString())
                {
                    bytes_bynary = new byte[msg.Length];
                }
			}
			stream.Write(message, 0, message.Length);
		}
				
		private string ReceptionMessagesFromServer(long bit, bool exact = false)
		{
			data = new byte[bit];			
			responseData = String.Empty;
			bytes = stream.Read(data, 0, data.Length);
			// Эхо известной длины может прийти частями
			if (exact)
			{
				bytes = ZenlerixDataReaderLan.ReadRest(stream, data, bytes);
			}
			responseData = System.Text.Encoding.Unicode.GetString(data, 0, bytes);
			return responseData;
		}
		//------------ Вызов ошибки (сымитированный) ------
		//------------ закрываем поток и соединение --------
		private void Error(string error) 
		{
			stream.Close();
			client.Close();
			throw new InvalidOperationException(error);
		}
		#endregion // End of Работа с входными и выходными потоками

		private delegate void StDelegate2(Label lbl, string txt);
	}
}
