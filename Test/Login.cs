/*
 * Fixed-size window holding one docked login control.
 */
using System.Windows.Forms;

namespace Test
{
	public partial class Login : Form
	{
		public Login()
		{
			InitializeComponent();
			// login1 is created inside InitializeComponent, so run is set afterwards.
			login1.run = "YOUR_RUN_KEY";
		}
	}
}
