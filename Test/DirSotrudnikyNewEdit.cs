/*
 * Builds the new-or-edit form for an employee. It has two TextBoxTh fields and one
 * DateTimePickerTh, and each one's UCDataField matches a column FieldName in DirEmployees. A
 * DirectionsPanelTh fills the form behind them.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SelreTo;

namespace Test
{
    public class DirSotrudnikyNewEdit : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DirectionsPanelTh directionsPanelTh1;
        private DateTimePickerTh dateTimePickerTh1;
        private TextBoxTh textBoxTh2;
        private TextBoxTh textBoxTh1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirSotrudnikyNewEdit));
            this.dateTimePickerTh1 = new SelreTo.DateTimePickerTh();
            this.textBoxTh2 = new SelreTo.TextBoxTh();
            this.textBoxTh1 = new SelreTo.TextBoxTh();
            this.directionsPanelTh1 = new SelreTo.DirectionsPanelTh();
            this.SuspendLayout();
            // 
            // dateTimePickerTh1
            // 
            this.dateTimePickerTh1.Location = new System.Drawing.Point(306, 76);
            this.dateTimePickerTh1.Name = "dateTimePickerTh1";
            this.dateTimePickerTh1.Size = new System.Drawing.Size(151, 38);
            this.dateTimePickerTh1.TabIndex = 2;
            this.dateTimePickerTh1.Tag = " ";
            this.dateTimePickerTh1.UCDataField = "DirEmployeesBirthDate";
            this.dateTimePickerTh1.UCLabelTextAzery = "Birth Date";
            this.dateTimePickerTh1.UCLabelTextEnglish = "Birth Date";
            this.dateTimePickerTh1.UCLabelTextRussian = "Дата Рождения";
            this.dateTimePickerTh1.UCLabelTextUkranian = "Дата Народження";
            // 
            // textBoxTh2
            // 
            this.textBoxTh2.Location = new System.Drawing.Point(12, 76);
            this.textBoxTh2.Name = "textBoxTh2";
            this.textBoxTh2.Size = new System.Drawing.Size(260, 38);
            this.textBoxTh2.TabIndex = 1;
            this.textBoxTh2.Tag = " ";
            this.textBoxTh2.UCDataField = "DirEmployeesFIO";
            this.textBoxTh2.UCLabelTextAzery = "FIO";
            this.textBoxTh2.UCLabelTextEnglish = "FIO";
            this.textBoxTh2.UCLabelTextRussian = "ФИО";
            this.textBoxTh2.UCLabelTextUkranian = "ФІО";
            this.textBoxTh2.UCTextBoxMultiline = false;
            // 
            // textBoxTh1
            // 
            this.textBoxTh1.Location = new System.Drawing.Point(12, 21);
            this.textBoxTh1.Name = "textBoxTh1";
            this.textBoxTh1.Size = new System.Drawing.Size(445, 38);
            this.textBoxTh1.TabIndex = 0;
            this.textBoxTh1.Tag = " ";
            this.textBoxTh1.UCDataField = "DirEmployeesFIOSmal";
            this.textBoxTh1.UCLabelTextAzery = "FIO Smal";
            this.textBoxTh1.UCLabelTextEnglish = "FIO Smal";
            this.textBoxTh1.UCLabelTextRussian = "ФИО (сокращённо)";
            this.textBoxTh1.UCLabelTextUkranian = "ФІБ (скорочено)";
            this.textBoxTh1.UCTextBoxMultiline = false;
            // 
            // directionsPanelTh1
            // 
            this.directionsPanelTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionsPanelTh1.Location = new System.Drawing.Point(0, 0);
            this.directionsPanelTh1.Name = "directionsPanelTh1";
            this.directionsPanelTh1.Size = new System.Drawing.Size(480, 202);
            this.directionsPanelTh1.TabIndex = 1000;
            this.directionsPanelTh1.UCFrm = this;
            // 
            // DirSotrudnikyNewEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 202);
            this.Controls.Add(this.dateTimePickerTh1);
            this.Controls.Add(this.textBoxTh2);
            this.Controls.Add(this.textBoxTh1);
            this.Controls.Add(this.directionsPanelTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirSotrudnikyNewEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[Legal Office].Directory.Employees.[New or Edit]";
            this.ResumeLayout(false);
        }

        public DirSotrudnikyNewEdit()
        {
            InitializeComponent();
        }
    }
}
