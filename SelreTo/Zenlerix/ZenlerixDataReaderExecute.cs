/*
 * Wraps a command's results in either a local or a LAN reader, chosen once in the constructor from
 * the connection's Local_Or_Lan, and forwards Read, the indexers and GetBytes to whichever reader
 * was created. Each accessor first checks the connection's ConnState; when it is false, Read gives
 * false, the indexers give a single space and GetBytes gives null.
 */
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

		/// <summary>
		/// Throws ArgumentNullException for a null command; if Local_Or_Lan matches neither case,
		/// both readers stay null.
		/// </summary>
		public ZenlerixDataReaderExecute(ZenlerixCommandExecute pCmd)
		{
			if(pCmd != null) Cmd = pCmd;
			else throw new ArgumentNullException();

			switch(Cmd.Conn.Local_Or_Lan)
			{
				case ZenlerixConnectionExecute.Conn.LocalBase:
					this.drLocal = Cmd.cmdLocal.ExecuteReader() ;
					break;
				case ZenlerixConnectionExecute.Conn.LanBase:
					this.drLan = new ZenlerixDataReaderLan(Cmd.cmdLan);
					break;
			}
		}

		public bool Read()
		{
			bool read = false;
			if(Cmd.Conn.ConnState)
				switch(Cmd.Conn.Local_Or_Lan)
				{
					case ZenlerixConnectionExecute.Conn.LocalBase:
						if(drLocal.Read())
							read = true;
						break;
					case ZenlerixConnectionExecute.Conn.LanBase:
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
						case ZenlerixConnectionExecute.Conn.LocalBase:
							return drLocal[name];
						case ZenlerixConnectionExecute.Conn.LanBase:
							return drLan[name];
					}
				// A single space, not null, comes back when disconnected or when neither mode
				// matches.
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
						case ZenlerixConnectionExecute.Conn.LocalBase:
							return drLocal[i];
						case ZenlerixConnectionExecute.Conn.LanBase:
							return drLan[i];
					}
				return " ";
			}
		}

		public byte[] GetBytes(int i)
		{
			byte[] resultBuffer = null;

			if(Cmd.Conn.ConnState)
				switch(Cmd.Conn.Local_Or_Lan)
				{
					case ZenlerixConnectionExecute.Conn.LocalBase:
						// The first call, given no buffer, supplies the count that sizes the array
						// before the copy on the next line.
						resultBuffer = new byte[drLocal.GetBytes(i, 0, null, 0, int.MaxValue)];
						drLocal.GetBytes(i, 0, resultBuffer, 0, resultBuffer.Length);
						drLocal.GetBytes(i, 0, resultBuffer, 0, int.MaxValue);
						return resultBuffer;
					case ZenlerixConnectionExecute.Conn.LanBase:
						return drLan.GetBytes(i);
				}
			return null;
		}
	}
}
