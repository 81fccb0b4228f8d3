/*
 * Modal form that shows an RTF document read-only above a one-line box and writes the box's text
 * into the Tag of whichever field control it was given. The caller sets rtf and tag before showing
 * it; UCSS_Load copies them into the editor and the box. OK writes the text back and closes, while
 * Cancel or closing the window leaves the Tag untouched.
 */
using System;
using System.Windows.Forms;

namespace SelreTo
{
	/// <summary>
	/// Sets a field's placeholder: the document is shown, and OK writes the placeholder text into
	/// the field control's Tag, which Save Design stores and Save and Show looks for as
	/// "[[[tag]]]". Exactly one of the constructor's controls is not null.
	/// </summary>
	public class UCSS : Form
	{
		public string rtf="";
		public string tag="";
		private TextBoxTh textBoxTh;
		private DateTimePickerTh dateTimePickerTh;
		private TextBoxButtonTh textBoxButtonTh;
		private SysRichTextBoxEvd richTextBox1;
		private Panel panel1;
		private Label label1;
		public TextBox textBox1;
		private Button bOK;
		private Button bCancel;

		public UCSS(TextBoxTh pTextBoxTh, DateTimePickerTh pDateTimePickerTh, TextBoxButtonTh pTextBoxButtonTh)
		{
			InitializeComponent();
			textBoxTh=pTextBoxTh;
			dateTimePickerTh=pDateTimePickerTh;
			textBoxButtonTh=pTextBoxButtonTh;
		}

		private void InitializeComponent()
		{
			this.richTextBox1=new SysRichTextBoxEvd();
			this.panel1=new Panel();
			this.label1=new Label();
			this.textBox1=new TextBox();
			this.bOK=new Button();
			this.bCancel=new Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock=DockStyle.Fill;
			this.richTextBox1.Name="richTextBox1";
			this.richTextBox1.ReadOnly=true;
			this.richTextBox1.TabIndex=3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.bOK);
			this.panel1.Controls.Add(this.bCancel);
			this.panel1.Dock=DockStyle.Bottom;
			this.panel1.Name="panel1";
			this.panel1.Size=new System.Drawing.Size(600, 34);
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Location=new System.Drawing.Point(8, 10);
			this.label1.Name="label1";
			this.label1.Text="[[[ ]]]";
			// 
			// textBox1
			// 
			this.textBox1.Location=new System.Drawing.Point(60, 7);
			this.textBox1.Name="textBox1";
			this.textBox1.Size=new System.Drawing.Size(300, 20);
			this.textBox1.TabIndex=0;
			// 
			// bOK
			// 
			this.bOK.Location=new System.Drawing.Point(420, 5);
			this.bOK.Name="bOK";
			this.bOK.Size=new System.Drawing.Size(75, 23);
			this.bOK.TabIndex=1;
			this.bOK.Text="OK";
			this.bOK.Click+=new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.Location=new System.Drawing.Point(505, 5);
			this.bCancel.Name="bCancel";
			this.bCancel.Size=new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex=2;
			this.bCancel.Text="Cancel";
			this.bCancel.Click+=new EventHandler(this.bCancel_Click);
			// 
			// UCSS
			// 
			this.AcceptButton=this.bOK;
			this.CancelButton=this.bCancel;
			this.ClientSize=new System.Drawing.Size(600, 400);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.panel1);
			this.Name="UCSS";
			this.StartPosition=FormStartPosition.CenterScreen;
			this.Text="Редактировать данные";
			this.Load+=new EventHandler(this.UCSS_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private void UCSS_Load(object sender, EventArgs e)
		{
			// An empty rtf is not assigned, which leaves the editor blank.
			if(rtf!="")
			{
				richTextBox1.Rtf=rtf;
			}
			textBox1.Text=tag.Trim();
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			if(textBoxTh!=null)
				textBoxTh.Tag=textBox1.Text;
			if(dateTimePickerTh!=null)
				dateTimePickerTh.Tag=textBox1.Text;
			if(textBoxButtonTh!=null)
				textBoxButtonTh.Tag=textBox1.Text;
			Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
