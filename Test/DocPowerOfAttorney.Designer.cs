namespace Test
{
    partial class DocPowerOfAttorney
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose (bool disposing)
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
            SelreTo.DataGridViewTh.Column column1 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column2 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column3 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column4 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column5 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column6 = new SelreTo.DataGridViewTh.Column();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocPowerOfAttorney));
            this.dataGridViewTh1 = new SelreTo.DataGridViewTh();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTh1
            // 
            this.dataGridViewTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTh1.Name = "dataGridViewTh1";
            this.dataGridViewTh1.Size = new System.Drawing.Size(542, 406);
            this.dataGridViewTh1.TabIndex = 0;
            column1.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column1.DirDataFieldName = "";
            column1.Direction = "";
            column1.FieldHeader = "№";
            column1.FieldName = "DocPowerOfAttorneyNumber";
            column1.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column1.ReadOnly = true;
            column1.ShowInDataGrid = true;
            column1.Width = 120;
            column2.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column2.DirDataFieldName = "";
            column2.Direction = "";
            column2.FieldHeader = "Date";
            column2.FieldName = "DocPowerOfAttorneyDate";
            column2.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.DATE;
            column2.ReadOnly = true;
            column2.ShowInDataGrid = true;
            column2.Width = 75;
            column3.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column3.DirDataFieldName = "";
            column3.Direction = "";
            column3.FieldHeader = "Adress";
            column3.FieldName = "DocPowerOfAttorneyAdress";
            column3.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column3.ReadOnly = false;
            column3.ShowInDataGrid = false;
            column3.Width = 0;
            column4.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column4.DirDataFieldName = "DirEmployeesFIOSmal";
            column4.Direction = "DirEmployees";
            column4.FieldHeader = "The general director";
            column4.FieldName = "DocPowerOfAttorneyGenDirFIO";
            column4.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.INTEGER;
            column4.ReadOnly = true;
            column4.ShowInDataGrid = true;
            column4.Width = 75;
            column5.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            column5.DirDataFieldName = "DirEmployeesFIO";
            column5.Direction = "DirEmployees";
            column5.FieldHeader = "Users";
            column5.FieldName = "DocPowerOfAttorneyUsers";
            column5.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.INTEGER;
            column5.ReadOnly = true;
            column5.ShowInDataGrid = true;
            column5.Width = 0;
            column6.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column6.DirDataFieldName = "";
            column6.Direction = "";
            column6.FieldHeader = "Period of";
            column6.FieldName = "DocPowerOfAttorneyPeriodOf";
            column6.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.DATE;
            column6.ReadOnly = false;
            column6.ShowInDataGrid = false;
            column6.Width = 0;
            this.dataGridViewTh1.UCColumns.Add(column1);
            this.dataGridViewTh1.UCColumns.Add(column2);
            this.dataGridViewTh1.UCColumns.Add(column3);
            this.dataGridViewTh1.UCColumns.Add(column4);
            this.dataGridViewTh1.UCColumns.Add(column5);
            this.dataGridViewTh1.UCColumns.Add(column6);
            this.dataGridViewTh1.UCDataGridView.AllowUserToAddRows = false;
            this.dataGridViewTh1.UCDataGridView.AllowUserToDeleteRows = false;
            this.dataGridViewTh1.UCDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTh1.UCDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.UCDataGridView.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewTh1.UCDataGridView.Name = "dG";
            this.dataGridViewTh1.UCDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTh1.UCDataGridView.Size = new System.Drawing.Size(542, 359);
            this.dataGridViewTh1.UCDataGridView.TabIndex = 5;
            this.dataGridViewTh1.UCForm = this;
            this.dataGridViewTh1.UCTable = "DocPowerOfAttorney";
            // 
            // DocPowerOfAttorney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 406);
            this.Controls.Add(this.dataGridViewTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocPowerOfAttorney";
            this.Text = "[Legal Office].Documents.[The power of attorney]";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SelreTo.DataGridViewTh dataGridViewTh1;
    }
}
