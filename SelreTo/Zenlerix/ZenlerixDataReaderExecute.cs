using System;
using System.Text;

namespace SelreTo.Zenlerix
{
	/// <summary>
	/// Zenlerix Command객체가 Execute 될 때 호출됨
	/// </summary>
	internal class ZenlerixDataReaderExecute
	{
		ZenlerixCommandExecute Cmd;
		public ZenlerixDataReader drLocal;
		public ZenlerixDataReaderLan drLan;

		public ZenlerixDataReaderExecute(ZenlerixCommandExecute pCmd)
		{
			if(pCmd != null) Cmd = pCmd;
			else throw new ArgumentNullException();

			// Mode 0 uses a local reader, mode 1 a network reader; any other value leaves both
			// null.
			switch(Cmd.Conn.Local_Or_Lan)
			{
				case 0:
					this.drLocal = Cmd.cmdLocal.ExecuteReader() ;
					break;
				case 1:
					this.drLan = new ZenlerixDataReaderLan(Cmd.cmdLan);
					break;
			}
		}

		public bool Read()
		{
			bool read = false;
			// A closed connection reports no row instead of throwing.
			if(Cmd.Conn.ConnState)
				switch(Cmd.Conn.Local_Or_Lan)
				{
					case 0:
						if(drLocal.Read())
							read = true;
						break;
					case 1:
						if(drLan.Read())
							read = true;
						break;

					default:
						break;
				}
			return read;
		}

		public object this [ string name]
		{
			get
			{
				if(Cmd.Conn.ConnState)
					switch(Cmd.Conn.Local_Or_Lan)
					{
						case 0:
							return drLocal[name];
						case 1:
							return drLan[name];
					}
				// Closed connection or unknown mode yields a single space, not null.
				return " ";
			}
		}

		public object this[int i]
		{
			get
			{
				if(Cmd.Conn.ConnState)
					switch(Cmd.Conn.Local_Or_Lan)
					{
						case 0:
							return drLocal[i];
						case 1:
							return drLan[i];
					}
				return " ";
			}
		}

		public byte[] GetBytes(int i)
		{
			byte[] resultBuffer = null;
			byte[] tempBuffer = null;

			if(Cmd.Conn.ConnState)
				switch(Cmd.Conn.Local_Or_Lan)
				{
					case 0:
						// A null buffer makes GetBytes return the field length, used to size the
						// array.
						resultBuffer = new byte[drLocal.GetBytes(i, 0, null, 0, int.MaxValue)];
						drLocal.GetBytes(i, 0, resultBuffer, 0, resultBuffer.Length);
						drLocal.GetBytes(i, 0, resultBuffer, 0, int.MaxValue);
						return tempBuffer = resultBuffer;
					case 1:
						return drLan.GetBytes(i);
				}
			return tempBuffer;
		}
	}
}
