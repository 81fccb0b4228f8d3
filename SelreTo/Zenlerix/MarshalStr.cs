using System;
using System.Runtime.InteropServices;		// DLLImport 등등..
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace SelreTo.Zenlerix
{
	/// <summary>
	/// 타히온 문자열 핸들러 : C# 문자열을 Zenlerix 문자열로 변환하고 해제한다.
	/// Dispose를 잊지 마시길..
	/// </summary>
	internal sealed class MarshalStr : IDisposable
	{
		string  mpString;
		IntPtr mhPtr = IntPtr.Zero;
		int mByteLength = 0;
		public System.Text.Encoding Encoding;

		/// <summary>
		/// No string is set, so GetZenlerixStr returns a null pointer until Str is assigned.
		/// </summary>
		public MarshalStr(Encoding encoding) : this(encoding, null){}
		public MarshalStr(string str) : this(System.Text.Encoding.ASCII, str){}
		public MarshalStr(Encoding encoding, string str)
		{
			Encoding		= encoding;
			mpString	= str;
		}

		// 타히온을 문자열로
		public static string FromZenlerix(IntPtr zenlerixStr, Encoding encoding)
		{
			if(zenlerixStr == IntPtr.Zero) return null;
			int len = Util.StrLen(zenlerixStr);	// 문자열 길이는 Tahion의 strlen 으로 구한다.
			byte[] bytes = new byte[len];
			System.Runtime.InteropServices.Marshal.Copy(zenlerixStr, bytes, 0, len);

			return encoding.GetString(bytes, 0, len);
		}

		// 문자열 데이터를 사용하고자 할 때 접근한다.
		public string Str
		{
			get 
			{
				return this.mpString;
			}
			set
			{
				mpString = value;
				// Drop the cached native copy so the next GetZenlerixStr encodes the new value;
				// earlier pointers become invalid.
				this.FreeMemory();
			}
		}

		// str 에 null 이 아니면 Zenlerix 문자열 포인터를 반환한다.
		public IntPtr GetZenlerixStr()
		{
			// string 포인터가 없으므로 무조건 null 포인터 반환
			if(mpString == null) return IntPtr.Zero;
			// The native buffer is built once and reused until Str changes or Dispose runs.
			if(this.mhPtr == IntPtr.Zero)
			{
				byte[] byteCode = this.Encoding.GetBytes(mpString);
				// Counts the terminating zero byte, e.g. "abc" in ASCII gives 4.
				this.mByteLength = byteCode.Length + 1;// null 이 포함
				this.mhPtr = Util.AllocateUnmanagedMemory(this.mByteLength);
				Marshal.Copy(byteCode,0,mhPtr, byteCode.Length); // 문자열이 들어감
				Marshal.WriteByte(mhPtr, byteCode.Length, (byte)0); // NULL 이 들어감	
			}
			return mhPtr;
		}
		public int GetZenlerixStrByteLength()
		{
			GetZenlerixStr();
			return mByteLength;
		}
		private void FreeMemory()
		{
			if(this.mhPtr != IntPtr.Zero)
			{
				Util.FreeUnmanagedMemory(this.mhPtr);
				this.mhPtr = IntPtr.Zero;
			}
			mByteLength = 0;
		}

		public void Dispose()
		{
			FreeMemory();			
		}
	}
}
