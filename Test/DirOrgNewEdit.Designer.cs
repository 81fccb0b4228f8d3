namespace Test
{
    partial class DirOrgNewEdit
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirOrgNewEdit));
            this.textBoxTh1 = new SelreTo.TextBoxTh();
            this.textBoxTh2 = new SelreTo.TextBoxTh();
            this.textBoxTh3 = new SelreTo.TextBoxTh();
            this.textBoxTh4 = new SelreTo.TextBoxTh();
            this.directionsPanelTh1 = new SelreTo.DirectionsPanelTh();
            this.SuspendLayout();
            // 
            // textBoxTh4
            // 
            this.textBoxTh4.Location = new System.Drawing.Point(286, 77);
            this.textBoxTh4.Name = "textBoxTh4";
            this.textBoxTh4.Size = new System.Drawing.Size(210, 38);
            this.textBoxTh4.TabIndex = 2;
            this.textBoxTh4.Tag = " ";
            this.textBoxTh4.UCDataField = "Account";
            this.textBoxTh4.UCLabelTextAzery = "Account";
            this.textBoxTh4.UCLabelTextEnglish = "Account";
            this.textBoxTh4.UCLabelTextRussian = "Расчётный счёт";
            this.textBoxTh4.UCLabelTextUkranian = "Розрахунковий Рахунок";
            this.textBoxTh4.UCTextBoxMultiline = false;
            // 
            // textBoxTh3
            // 
            this.textBoxTh3.Location = new System.Drawing.Point(12, 140);
            this.textBoxTh3.Name = "textBoxTh3";
            this.textBoxTh3.Size = new System.Drawing.Size(484, 38);
            this.textBoxTh3.TabIndex = 3;
            this.textBoxTh3.Tag = " ";
            this.textBoxTh3.UCDataField = "DirOrgAdress";
            this.textBoxTh3.UCLabelTextAzery = "Adress";
            this.textBoxTh3.UCLabelTextEnglish = "Adress";
            this.textBoxTh3.UCLabelTextRussian = "Адрес";
            this.textBoxTh3.UCLabelTextUkranian = "Адреса";
            this.textBoxTh3.UCTextBoxMultiline = false;
            // 
            // textBoxTh2
            // 
            this.textBoxTh2.Location = new System.Drawing.Point(12, 77);
            this.textBoxTh2.Name = "textBoxTh2";
            this.textBoxTh2.Size = new System.Drawing.Size(210, 38);
            this.textBoxTh2.TabIndex = 1;
            this.textBoxTh2.Tag = " ";
            this.textBoxTh2.UCDataField = "DirOrgEDRPO";
            this.textBoxTh2.UCLabelTextAzery = "EDRPO";
            this.textBoxTh2.UCLabelTextEnglish = "EDRPO";
            this.textBoxTh2.UCLabelTextRussian = "ЭДРПО";
            this.textBoxTh2.UCLabelTextUkranian = "ЕДРПО";
            this.textBoxTh2.UCTextBoxMultiline = false;
            // 
            // textBoxTh1
            // 
            this.textBoxTh1.Location = new System.Drawing.Point(12, 22);
            this.textBoxTh1.Name = "textBoxTh1";
            this.textBoxTh1.Size = new System.Drawing.Size(285, 38);
            this.textBoxTh1.TabIndex = 0;
            this.textBoxTh1.Tag = " ";
            this.textBoxTh1.UCDataField = "DirOrgName";
            this.textBoxTh1.UCLabelTextAzery = "Name";
            this.textBoxTh1.UCLabelTextEnglish = "Name";
            this.textBoxTh1.UCLabelTextRussian = "Наименование";
            this.textBoxTh1.UCLabelTextUkranian = "Назва";
            this.textBoxTh1.UCTextBoxMultiline = false;
            // 
            // directionsPanelTh1
            // 
            this.directionsPanelTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directionsPanelTh1.Location = new System.Drawing.Point(0, 0);
            this.directionsPanelTh1.Name = "directionsPanelTh1";
            this.directionsPanelTh1.Size = new System.Drawing.Size(514, 263);
            this.directionsPanelTh1.TabIndex = 1000;
            this.directionsPanelTh1.UCFrm = this;
            // 
            // DirOrgNewEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 263);
            this.Controls.Add(this.textBoxTh4);
            this.Controls.Add(this.textBoxTh3);
            this.Controls.Add(this.textBoxTh2);
            this.Controls.Add(this.textBoxTh1);
            this.Controls.Add(this.directionsPanelTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirOrgNewEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[Legal Office].Directory.Organizations.[New or Edit]";
            this.ResumeLayout(false);

        }

        #endregion

        private SelreTo.TextBoxTh textBoxTh1;
        private SelreTo.TextBoxTh textBoxTh2;
        private SelreTo.TextBoxTh textBoxTh3;
        private SelreTo.TextBoxTh textBoxTh4;
        public SelreTo.DirectionsPanelTh directionsPanelTh1;
    }
}
