/*
 * A labelled, read-only text box with a "..." button that opens the form in FormOpen as a dialog
 * and copies back the record that form hands over through its Tag array: the ID goes to
 * textBox1.Tag and the shown value to textBox1.Text. The UC string properties only store values,
 * and only the Azeri caption also reaches the label. A context menu item opens UCSS over the
 * document panel's RTF to edit this control's own Tag, and it does so only when UCDocPanel is set.
 */
using System;
using System.Windows.Forms;

namespace SelreTo
{
	/// <summary>
	/// Box with a button that picks a record from a directory
	/// </summary>
	public class TextBoxButtonTh : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem mEditData;
		public System.Windows.Forms.Label label1;
		/// <summary>
		/// Tag holds the chosen record's ID, Text the value shown.
		/// </summary>
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.Button button1;
		public DocumentsPanelTh UCDocPanel=null;
		public DirectionsPanelTh UCDirPanel=null;
		/// <summary>
		/// The directory list opened by the button, e.g. new DirEmployees().
		/// </summary>
		public Form FormOpen=null;
		private string labelTextAzery="";
		private string labelTextRussian="";
		private string labelTextEnglish="";
		private string labelTextUkranian="";
		private string DataField="";
		private string direction="";
		private string dirDataFieldName="";

		public TextBoxButtonTh()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text box (Fill) is added first, then the button (Right) and the label (Top);
		/// WinForms docks in reverse order of addition, so the label takes the top strip, the
		/// button the right edge of what is left, and the text box fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			this.contextMenuStrip1=new ContextMenuStrip(this.components);
			this.mEditData=new ToolStripMenuItem();
			this.label1=new System.Windows.Forms.Label();
			this.textBox1=new System.Windows.Forms.TextBox();
			this.button1=new System.Windows.Forms.Button();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.mEditData});
			this.contextMenuStrip1.Name="contextMenuStrip1";
			this.contextMenuStrip1.Size=new System.Drawing.Size(207, 26);
			// 
			// mEditData
			// 
			this.mEditData.Name="mEditData";
			this.mEditData.Size=new System.Drawing.Size(206, 22);
			this.mEditData.Text="Редактировать данные";
			this.mEditData.Click+=new System.EventHandler(this.mEditData_Click);
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Dock=DockStyle.Top;
			this.label1.Location=new System.Drawing.Point(0, 0);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(35, 13);
			this.label1.TabIndex=1;
			this.label1.Text="label1";
			// 
			// textBox1
			// 
			this.textBox1.Dock=DockStyle.Fill;
			this.textBox1.Location=new System.Drawing.Point(0, 13);
			this.textBox1.Name="textBox1";
			this.textBox1.ReadOnly=true;
			this.textBox1.Size=new System.Drawing.Size(180, 20);
			this.textBox1.TabIndex=2;
			// 
			// button1
			// 
			this.button1.Dock=DockStyle.Right;
			this.button1.Location=new System.Drawing.Point(180, 13);
			this.button1.Name="button1";
			this.button1.Size=new System.Drawing.Size(30, 22);
			this.button1.TabIndex=3;
			this.button1.Text="...";
			this.button1.Click+=new System.EventHandler(this.button1_Click);
			// 
			// TextBoxButtonTh
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode=AutoScaleMode.Font;
			this.ContextMenuStrip=this.contextMenuStrip1;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Name="TextBoxButtonTh";
			this.Size=new System.Drawing.Size(210, 35);
			this.Tag=" ";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The Azeri caption is the one shown on the label.
		/// </summary>
		public string UCLabelTextAzery
		{
			set
			{
				label1.Text=value;
				labelTextAzery=value;
			}
			// Reads the label rather than labelTextAzery, so a change made directly to the public
			// label1 shows here while the field keeps the older value.
			get
			{
				return label1.Text;
			}
		}

		/// <summary>
		/// This and the following caption properties only store their value; nothing here copies
		/// them to the label.
		/// </summary>
		public string UCLabelTextRussian
		{
			set
			{
				labelTextRussian=value;
			}
			get
			{
				return labelTextRussian;
			}
		}

		public string UCLabelTextEnglish
		{
			set
			{
				labelTextEnglish=value;
			}
			get
			{
				return labelTextEnglish;
			}
		}

		public string UCLabelTextUkranian
		{
			set
			{
				labelTextUkranian=value;
			}
			get
			{
				return labelTextUkranian;
			}
		}
		public string UCDataField
		{
			set
			{
				DataField=value;
			}
			get
			{
				return DataField;
			}
		}

		/// <summary>
		/// The directory table the record is picked from.
		/// </summary>
		public string UCDirection
		{
			set
			{
				direction=value;
			}
			get
			{
				return direction;
			}
		}

		/// <summary>
		/// The directory's field shown in the box.
		/// </summary>
		public string UCDirDataFieldName
		{
			set
			{
				dirDataFieldName=value;
			}
			get
			{
				return dirDataFieldName;
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				// Pick mode: DataGridViewTh.Vibor_Or_Edit replaces element 0 with the picked ID
				// and element 1 with the field's value; closing the list without a pick leaves
				// "Vibor" in place.
				FormOpen.Tag=new string[] { "Vibor", UCDirection, UCDirDataFieldName };
				// ShowDialog blocks until FormOpen closes, so the Tag is read back only after the
				// user is done; a FormOpen left null throws at the line above, and the catch shows
				// the exception text.
				FormOpen.ShowDialog();
				string[] pp=FormOpen.Tag as string[];
				// A Tag that is no longer a string array, or that still starts with "Vibor",
				// leaves the box unchanged; otherwise the array needs at least two elements.
				if(pp!=null && pp[0]!="Vibor")
				{
					textBox1.Tag=pp[0];
					textBox1.Text=pp[1];
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void mEditData_Click(object sender, EventArgs e)
		{
			try
			{
				// UCSS gets this control as its third argument, so its OK button writes the typed
				// text into this control's Tag; with only UCDirPanel set, the click does nothing.
				if(UCDocPanel!=null)
				{
					UCSS ucSS=new UCSS(null,null,this);
					ucSS.rtf=UCDocPanel.Rtf;
					// Tag starts as a single space from InitializeComponent, which UCSS trims to
					// an empty box; a Tag set to null would throw here and end in the catch.
					ucSS.tag=this.Tag.ToString();
					ucSS.ShowDialog();
					// A form shown with ShowDialog is hidden, not disposed, when it closes, so it
					// is disposed here.
					ucSS.Dispose();
				}
				else if(UCDirPanel==null)
				{
					MessageBox.Show("Пропишите, пожалуйста главный контрол: Properties.UCDocPanel or Properties.UCDirPanel !!!");
					return;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
	}
}
