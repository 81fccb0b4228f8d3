/*
 * Builds the new-or-edit form for a power of attorney, with a number, an address, two dates and
 * two employee pickers, laid over a DocumentsPanelTh that fills the form.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using SelreTo;

namespace Test
{
    public class DocPowerOfAttorneyNewEdit : Form
    {
        private System.ComponentModel.IContainer components;
        private DocumentsPanelTh documentsPanelTh1;
        private TextBoxTh textBoxTh2;
        private TextBoxTh textBoxTh1;
        private DateTimePickerTh dateTimePickerTh1;
        private TextBoxButtonTh textBoxButtonTh1;
        private TextBoxButtonTh textBoxButtonTh2;
        private DateTimePickerTh dateTimePickerTh2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocPowerOfAttorneyNewEdit));
            this.dateTimePickerTh2 = new SelreTo.DateTimePickerTh();
            this.textBoxButtonTh2 = new SelreTo.TextBoxButtonTh();
            this.textBoxButtonTh1 = new SelreTo.TextBoxButtonTh();
            this.dateTimePickerTh1 = new SelreTo.DateTimePickerTh();
            this.textBoxTh2 = new SelreTo.TextBoxTh();
            this.textBoxTh1 = new SelreTo.TextBoxTh();
            this.documentsPanelTh1 = new SelreTo.DocumentsPanelTh();
            this.SuspendLayout();
            // 
            // dateTimePickerTh2
            // 
            this.dateTimePickerTh2.Location = new System.Drawing.Point(605, 22);
            this.dateTimePickerTh2.Name = "dateTimePickerTh2";
            this.dateTimePickerTh2.Size = new System.Drawing.Size(163, 36);
            this.dateTimePickerTh2.TabIndex = 2;
            this.dateTimePickerTh2.Tag = " ";
            this.dateTimePickerTh2.UCDataField = "DocPowerOfAttorneyPeriodOf";
            this.dateTimePickerTh2.UCLabelTextAzery = "Period of";
            this.dateTimePickerTh2.UCLabelTextEnglish = "Period of";
            this.dateTimePickerTh2.UCLabelTextRussian = "Период по";
            this.dateTimePickerTh2.UCLabelTextUkranian = "Період до";
            // 
            // textBoxButtonTh2
            // 
            this.textBoxButtonTh2.Location = new System.Drawing.Point(413, 146);
            this.textBoxButtonTh2.Name = "textBoxButtonTh2";
            this.textBoxButtonTh2.Size = new System.Drawing.Size(355, 35);
            this.textBoxButtonTh2.TabIndex = 5;
            this.textBoxButtonTh2.Tag = " ";
            this.textBoxButtonTh2.UCDataField = "DocPowerOfAttorneyUsers";
            this.textBoxButtonTh2.UCDirDataFieldName = "DirEmployeesFIO";
            this.textBoxButtonTh2.UCDirection = "DirEmployees";
            this.textBoxButtonTh2.UCLabelTextAzery = "Users";
            this.textBoxButtonTh2.UCLabelTextEnglish = "Users";
            this.textBoxButtonTh2.UCLabelTextRussian = "Сотрудник";
            this.textBoxButtonTh2.UCLabelTextUkranian = "Співробітник";
            // 
            // textBoxButtonTh1
            // 
            this.textBoxButtonTh1.Location = new System.Drawing.Point(12, 146);
            this.textBoxButtonTh1.Name = "textBoxButtonTh1";
            this.textBoxButtonTh1.Size = new System.Drawing.Size(355, 35);
            this.textBoxButtonTh1.TabIndex = 4;
            this.textBoxButtonTh1.Tag = " ";
            this.textBoxButtonTh1.UCDataField = "DocPowerOfAttorneyGenDirFIO";
            this.textBoxButtonTh1.UCDirDataFieldName = "DirEmployeesFIOSmal";
            this.textBoxButtonTh1.UCDirection = "DirEmployees";
            this.textBoxButtonTh1.UCLabelTextAzery = "The general director";
            this.textBoxButtonTh1.UCLabelTextEnglish = "The general director";
            this.textBoxButtonTh1.UCLabelTextRussian = "Генеральный Директор";
            this.textBoxButtonTh1.UCLabelTextUkranian = "Генеральний Директор";
            // 
            // dateTimePickerTh1
            // 
            this.dateTimePickerTh1.Location = new System.Drawing.Point(376, 22);
            this.dateTimePickerTh1.Name = "dateTimePickerTh1";
            this.dateTimePickerTh1.Size = new System.Drawing.Size(163, 36);
            this.dateTimePickerTh1.TabIndex = 1;
            this.dateTimePickerTh1.Tag = " ";
            this.dateTimePickerTh1.UCDataField = "DocPowerOfAttorneyDate";
            this.dateTimePickerTh1.UCLabelTextAzery = "Date";
            this.dateTimePickerTh1.UCLabelTextEnglish = "Date";
            this.dateTimePickerTh1.UCLabelTextRussian = "Date";
            this.dateTimePickerTh1.UCLabelTextUkranian = "Date";
            // 
            // textBoxTh2
            // 
            this.textBoxTh2.Location = new System.Drawing.Point(12, 90);
            this.textBoxTh2.Name = "textBoxTh2";
            this.textBoxTh2.Size = new System.Drawing.Size(756, 38);
            this.textBoxTh2.TabIndex = 3;
            this.textBoxTh2.Tag = " ";
            this.textBoxTh2.UCDataField = "DocPowerOfAttorneyAdress";
            this.textBoxTh2.UCLabelTextAzery = "Adress";
            this.textBoxTh2.UCLabelTextEnglish = "Adress";
            this.textBoxTh2.UCLabelTextRussian = "Adress";
            this.textBoxTh2.UCLabelTextUkranian = "Adress";
            this.textBoxTh2.UCTextBoxMultiline = false;
            // 
            // textBoxTh1
            // 
            this.textBoxTh1.Location = new System.Drawing.Point(12, 22);
            this.textBoxTh1.Name = "textBoxTh1";
            this.textBoxTh1.Size = new System.Drawing.Size(321, 38);
            this.textBoxTh1.TabIndex = 0;
            this.textBoxTh1.Tag = " ";
            this.textBoxTh1.UCDataField = "DocPowerOfAttorneyNumber";
            this.textBoxTh1.UCLabelTextAzery = "№";
            this.textBoxTh1.UCLabelTextEnglish = "№";
            this.textBoxTh1.UCLabelTextRussian = "№";
            this.textBoxTh1.UCLabelTextUkranian = "№";
            this.textBoxTh1.UCTextBoxMultiline = false;
            // 
            // documentsPanelTh1
            // 
            this.documentsPanelTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsPanelTh1.Location = new System.Drawing.Point(0, 0);
            this.documentsPanelTh1.Name = "documentsPanelTh1";
            this.documentsPanelTh1.Size = new System.Drawing.Size(785, 307);
            this.documentsPanelTh1.TabIndex = 1000;
            this.documentsPanelTh1.UCFrm = this;
            // 
            // DocPowerOfAttorneyNewEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 307);
            this.Controls.Add(this.dateTimePickerTh2);
            this.Controls.Add(this.textBoxButtonTh2);
            this.Controls.Add(this.textBoxButtonTh1);
            this.Controls.Add(this.dateTimePickerTh1);
            this.Controls.Add(this.textBoxTh2);
            this.Controls.Add(this.textBoxTh1);
            this.Controls.Add(this.documentsPanelTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocPowerOfAttorneyNewEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[Legal Office].Documents.[The power of attorney].[New or Edit]";
            this.ResumeLayout(false);
        }
        public DocPowerOfAttorneyNewEdit()
        {
            InitializeComponent();
            // Both pickers share this one DirEmployees instance. Through UCDirDataFieldName, the
            // director picker names DirEmployeesFIOSmal and the user picker names DirEmployeesFIO.
            DirEmployees de = new DirEmployees();
            textBoxButtonTh1.FormOpen = de;
            textBoxButtonTh2.FormOpen = de;
        }
    }
}
