/*
 * MDI main window whose Load shows the Login dialog modally and closes the window when
 * Setings.exit is true afterwards. Each menu item opens a new directory or document form as an MDI
 * child, so repeated clicks open further copies.
 */
using System;
using System.Windows.Forms;
using SelreTo;

namespace Test
{
	/// <summary>
	/// Главное окно: сначала вход, затем справочники и документы в дочерних окнах.
	/// </summary>
	public class Glav : Form
	{
		private MenuStrip menuStrip1;
		private ToolStripMenuItem mDirectory;
		private ToolStripMenuItem mOrganizations;
		private ToolStripMenuItem mEmployees;
		private ToolStripMenuItem mDocuments;
		private ToolStripMenuItem mPowerOfAttorney;

		public Glav()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.menuStrip1 = new MenuStrip();
			this.mDirectory = new ToolStripMenuItem();
			this.mOrganizations = new ToolStripMenuItem();
			this.mEmployees = new ToolStripMenuItem();
			this.mDocuments = new ToolStripMenuItem();
			this.mPowerOfAttorney = new ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
			this.mDirectory,
			this.mDocuments});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// mDirectory
			// 
			this.mDirectory.DropDownItems.AddRange(new ToolStripItem[] {
			this.mOrganizations,
			this.mEmployees});
			this.mDirectory.Image = Properties.Resources.text_directory;
			this.mDirectory.Name = "mDirectory";
			this.mDirectory.Text = "Directory";
			// 
			// mOrganizations
			// 
			this.mOrganizations.Image = Properties.Resources.kontact_journal;
			this.mOrganizations.Name = "mOrganizations";
			this.mOrganizations.Text = "Organizations";
			this.mOrganizations.Click += new EventHandler(this.mOrganizations_Click);
			// 
			// mEmployees
			// 
			this.mEmployees.Image = Properties.Resources.Users;
			this.mEmployees.Name = "mEmployees";
			this.mEmployees.Text = "Employees";
			this.mEmployees.Click += new EventHandler(this.mEmployees_Click);
			// 
			// mDocuments
			// 
			this.mDocuments.DropDownItems.AddRange(new ToolStripItem[] {
			this.mPowerOfAttorney});
			this.mDocuments.Image = Properties.Resources.AutoList;
			this.mDocuments.Name = "mDocuments";
			this.mDocuments.Text = "Documents";
			// 
			// mPowerOfAttorney
			// 
			this.mPowerOfAttorney.Image = Properties.Resources.news;
			this.mPowerOfAttorney.Name = "mPowerOfAttorney";
			this.mPowerOfAttorney.Text = "The power of attorney";
			this.mPowerOfAttorney.Click += new EventHandler(this.mPowerOfAttorney_Click);
			// 
			// Glav
			// 
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Glav";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "[Legal Office]";
			this.Load += new EventHandler(this.Glav_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Glav_Load(object sender, EventArgs e)
		{
			// Vxod clears Setings.exit only on a completed login.
			Login login = new Login();
			login.ShowDialog();
			if (Setings.exit)
			{
				Close();
			}
		}

		private void OpenChild(Form child)
		{
			// Setting MdiParent works only because IsMdiContainer is set in InitializeComponent; a
			// form that is not an MDI container would throw here.
			child.MdiParent = this;
			child.Show();
		}

		private void mOrganizations_Click(object sender, EventArgs e)
		{
			OpenChild(new DirOrg());
		}

		private void mEmployees_Click(object sender, EventArgs e)
		{
			OpenChild(new DirEmployees());
		}

		private void mPowerOfAttorney_Click(object sender, EventArgs e)
		{
			OpenChild(new DocPowerOfAttorney());
		}
	}
}
