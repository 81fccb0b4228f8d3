/*
 * A user control that shows a caption label above a date picker. It holds caption texts in several
 * languages and a database field name. Its context menu opens a UCSS editing dialog for the
 * documents panel it is linked to.
 */
using System;
using System.Windows.Forms;

namespace SelreTo
{
    public partial class DateTimePickerTh : UserControl
    {
        public DateTimePickerTh()
        {
            InitializeComponent();
        }

        private string labelTextAzery = "";
        /// <summary>
        /// Лейбал на азербайджанском
        /// </summary>
        public string UCLabelTextAzery
        {
            // Setting the Azerbaijani text also shows it on the label. The getter reads
            // label1.Text back rather than the stored field, so it reflects any later direct
            // change to the label.
            set
            {
                this.label1.Text = value;
                this.labelTextAzery = value;
            }
            get { return this.label1.Text; }
        }
        /// <summary>
        /// Лейбал на русском
        /// </summary>
        private string labelTextRussian = "";
        /// <summary>
        /// The Russian, English and Ukrainian texts are only stored; setting them leaves the
        /// visible label unchanged.
        /// </summary>
        public string UCLabelTextRussian
        {
            set { this.labelTextRussian = value; }
            get { return this.labelTextRussian; }
        }
        /// <summary>
        /// Лейбал на английском
        /// </summary>
        private string labelTextEnglish = "";
        public string UCLabelTextEnglish
        {
            set { this.labelTextEnglish = value; }
            get { return this.labelTextEnglish; }
        }
        /// <summary>
        /// Лейбал на украинском
        /// </summary>
        private string labelTextUkranian = "";
        public string UCLabelTextUkranian
        {
            set { this.labelTextUkranian = value; }
            get { return this.labelTextUkranian; }
        }
        /// <summary>
        /// Название поля в базе
        /// </summary>
        private string DataField = "";
        public string UCDataField
        {
            set { this.DataField = value; }
            get { return this.DataField; }
        }
        /// <summary>
        /// With UCDocPanel assigned, the panel's Rtf and this control's Tag text go into a modal
        /// UCSS dialog, which is disposed once it closes. If neither panel is assigned, the user is
        /// told to set one. When only UCDirPanel is set, nothing further happens. Any exception,
        /// including one from the dialog, is shown in a message box instead of propagating.
        /// </summary>
        private void mEditData_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.UCDocPanel != null)
                {
                    UCSS frm = new UCSS(null, this,null);
                    frm.rtf = this.UCDocPanel.Rtf;
                    frm.tag = this.Tag.ToString();
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                {
                    if (this.UCDirPanel == null)
                    {
                        MessageBox.Show("Пропишите, пожалуйста главный контрол: Properties.UCDocPanel or Properties.UCDirpanel !!!");
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
