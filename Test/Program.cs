using System;
using System.Windows.Forms;

namespace Test
{
	static class Program
	{
		public static Glav glav;
		 /// <summary>
		 /// Главная точка входа для приложения.
		 /// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before the first window is created; WinForms throws otherwise.
			Application.SetCompatibleTextRenderingDefault(false);
			glav = new Glav();
			Application.Run(glav);
		}
	}
}
