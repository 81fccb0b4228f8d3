/*
 * Form whose constructor lays out four data-bound text fields over a fill-docked panel.
 */
using System.Windows.Forms;

namespace Test
{
	public partial class DirOrgNewEdit : Form
	{
		public DirOrgNewEdit()
		{
			InitializeComponent();
		
		}
	}
}
