/*
 * Sends each command either to the local ZenlerixCommand or to the network ZenlerixCommandLan,
 * chosen by the connection's Local_Or_Lan value. Util gives raw helpers over unmanaged memory. The
 * constructor creates only the matching inner command, and every later call switches on the
 * connection again, so Local_Or_Lan must keep the value it had at construction or the call reaches
 * the inner command that was never created.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace SelreTo.Zenlerix
{
    /// <summary>
    /// Команда для локальной базы (ZenlerixCommand) или для сервера (ZenlerixCommandLan),
    /// по режиму соединения.
    /// </summary>
    internal class ZenlerixCommandExecute
    {
        internal ZenlerixConnectionExecute Conn;
        public ZenlerixCommand cmdLocal;
        public ZenlerixCommandLan cmdLan;

        public ZenlerixCommandExecute(string pCmd, ZenlerixConnectionExecute pConn)
        {
            // Only a null connection is rejected here; a Local_Or_Lan value that matches neither
            // case leaves both inner commands null.
            if (pConn == null)
                throw new ArgumentNullException();

            Conn = pConn;
            switch (Conn.Local_Or_Lan)
            {
                case ZenlerixConnectionExecute.Conn.LocalBase:
                    cmdLocal = new ZenlerixCommand(pCmd, Conn.conLocal);
                    break;
                case ZenlerixConnectionExecute.Conn.LanBase:
                    cmdLan = new ZenlerixCommandLan(pCmd, Conn.conLan);
                    break;
            }
        }

        public void ExecuteNonQuery()
        {
            switch (Conn.Local_Or_Lan)
            {
                case ZenlerixConnectionExecute.Conn.LocalBase:
                    cmdLocal.ExecuteNonQuery();
                    break;
                case ZenlerixConnectionExecute.Conn.LanBase:
                    cmdLan.ExecuteNonQuery();
                    break;
            }
        }

        /// <summary>
        /// По сети сначала просит сервер выполнить запрос; ZenlerixDataReaderExecute только читает.
        /// </summary>
        public ZenlerixDataReaderExecute ExecuteReader()
        {
            if (Conn.Local_Or_Lan == ZenlerixConnectionExecute.Conn.LanBase)
                cmdLan.ExecuteReader();
            // The reader gets this whole object, so it can reach whichever inner command was
            // created.
            return new ZenlerixDataReaderExecute(this);
        }

        /// <summary>
        /// Значение String приходит байтами UTF-16, Binary - как есть.
        /// </summary>
        public void ParametersAdd(ZenlerixParameterExecute param, byte[] value)
        {
            switch (Conn.Local_Or_Lan)
            {
                case ZenlerixConnectionExecute.Conn.LocalBase:
                    ZenlerixParameter p = cmdLocal.Parameters.Add(param.mpPole, param.mpDbType);
                    // String bytes are decoded as UTF-16 little-endian, so 41 00 42 00 becomes
                    // "AB"; GetString throws on a null value, while for other types null is stored
                    // as is and ZenlerixCommand later binds it as DBNull.
                    if (param.mpDbType == DbType.String)
                        p.Value = Encoding.Unicode.GetString(value);
                    else
                        p.Value = value;
                    break;
                case ZenlerixConnectionExecute.Conn.LanBase:
                    cmdLan.ParametersAdd(param, value);
                    break;
            }
        }
    }

    /// <summary>
    /// Работа с неуправляемой памятью для MarshalStr.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// Длина строки в байтах до завершающего нуля.
        /// </summary>
        public static int StrLen(IntPtr str)
        {
            // Counts from offset 0 until the first zero byte, so the bytes 'a', 'b', 0 give 2; the
            // memory must contain a zero byte, as the loop has no other stop.
            int len = 0;
            while (Marshal.ReadByte(str, len) != 0)
                len++;
            return len;
        }

        /// <summary>
        /// Size is in bytes, the block is not zeroed, and it is not collected, so it must be
        /// released with FreeUnmanagedMemory.
        /// </summary>
        public static IntPtr AllocateUnmanagedMemory(int size)
        {
            return Marshal.AllocHGlobal(size);
        }

        public static void FreeUnmanagedMemory(IntPtr ptr)
        {
            Marshal.FreeHGlobal(ptr);
        }
    }
}
