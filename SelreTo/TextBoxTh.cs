/*
 * A labelled text field: a label docked at the top above a text box that fills the rest, with a
 * context menu whose one item opens a UCSS dialog on the RTF of the attached DocumentsPanelTh.
 * Only the Azery text is shown in the label; the Russian, English and Ukrainian texts and the data
 * field name are only stored.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelreTo
{
	/// <summary>
	/// Box 
	/// </summary>
	public class TextBoxTh : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem mEditData;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox1;
		public DocumentsPanelTh UCDocPanel=null;
		public DirectionsPanelTh UCDirPanel = null;
		private string labelTextAzery="";
		private string labelTextRussian="";
		private string labelTextEnglish="";
		private string labelTextUkranian="";
		private string DataField="";

		public TextBoxTh()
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

		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			this.contextMenuStrip1=new ContextMenuStrip(this.components);
			this.mEditData=new ToolStripMenuItem();
			this.label1=new System.Windows.Forms.Label();
			this.textBox1=new System.Windows.Forms.TextBox();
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
			this.textBox1.Size=new System.Drawing.Size(210, 20);
			this.textBox1.TabIndex=2;
			// 
			// TextBoxTh
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode=AutoScaleMode.Font;
			this.ContextMenuStrip=this.contextMenuStrip1;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Name="TextBoxTh";
			this.Size=new System.Drawing.Size(210, 38);
			this.Tag=" ";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public bool UCTextBoxMultiline
		{
			set
			{
				textBox1.Multiline=value;
			}
			get
			{
				return textBox1.Multiline;
			}
		}

		/// <summary>
		/// The setter shows the value and keeps a copy, but the getter reads label1.Text, so any
		/// later direct change to the label is what it returns.
		/// </summary>
		public string UCLabelTextAzery
		{
			set
			{
				label1.Text=value;
				labelTextAzery=value;
			}
			get
			{
				return label1.Text;
			}
		}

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
		/// Opens the dialog only when UCDocPanel is set; with neither panel set it warns, and with
		/// only UCDirPanel set it does nothing. Tag starts as " ", and any exception is shown in a
		/// message box.
		/// </summary>
		private void mEditData_Click(object sender, EventArgs e)
		{
			try
			{
				if(UCDocPanel!=null)
				{
					UCSS ucSS=new UCSS(this,null,null);
					ucSS.rtf=UCDocPanel.Rtf;
					ucSS.tag=this.Tag.ToString();
					ucSS.ShowDialog();
					ucSS.Dispose();
				}
				else if(UCDirPanel==null)
				{
					MessageBox.Show("Пропишите, пожалуйста главный контрол: Properties.UCDocPanel or Properties.UCDocpanel !!!");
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
