/*
 * Grid form over the DocPowerOfAttorney table that opens a separate edit form.
 */
using System.Windows.Forms;

namespace Test
{
	public partial class DocPowerOfAttorney : Form
	{
		public DocPowerOfAttorney()
		{
			InitializeComponent();
			DocPowerOfAttorneyNewEdit frm = new DocPowerOfAttorneyNewEdit();
			// The grid exists only after InitializeComponent, so this must follow it.
			dataGridViewTh1.FormEdit = frm;
		}
	}
}
