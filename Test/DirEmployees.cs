/*
 * Shows the DirEmployees table in a DataGridViewTh whose columns are set up in
 * InitializeComponent; of the three columns, only the FIO column has ShowInDataGrid set.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SelreTo;

namespace Test
{
    public class DirEmployees : Form
    {

        private System.ComponentModel.IContainer components;
        private DataGridViewTh dataGridViewTh1;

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
            SelreTo.DataGridViewTh.Column column1 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column2 = new SelreTo.DataGridViewTh.Column();
            SelreTo.DataGridViewTh.Column column3 = new SelreTo.DataGridViewTh.Column();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirEmployees));
            this.dataGridViewTh1 = new SelreTo.DataGridViewTh();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTh1
            // 
            this.dataGridViewTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTh1.Name = "dataGridViewTh1";
            this.dataGridViewTh1.Size = new System.Drawing.Size(510, 402);
            this.dataGridViewTh1.TabIndex = 0;
            column1.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column1.DirDataFieldName = "";
            column1.Direction = "";
            column1.FieldHeader = "FIO Smal";
            column1.FieldName = "DirEmployeesFIOSmal";
            column1.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column1.ReadOnly = true;
            column1.ShowInDataGrid = false;
            column1.Width = 0;
            column2.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            column2.DirDataFieldName = "";
            column2.Direction = "";
            column2.FieldHeader = "FIO";
            column2.FieldName = "DirEmployeesFIO";
            column2.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column2.ReadOnly = true;
            column2.ShowInDataGrid = true;
            column2.Width = 0;
            column3.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column3.DirDataFieldName = "";
            column3.Direction = "";
            column3.FieldHeader = "Date of birth";
            column3.FieldName = "DirEmployeesBirthDate";
            column3.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.DATE;
            column3.ReadOnly = false;
            column3.ShowInDataGrid = false;
            column3.Width = 0;
            this.dataGridViewTh1.UCColumns.Add(column1);
            this.dataGridViewTh1.UCColumns.Add(column2);
            this.dataGridViewTh1.UCColumns.Add(column3);
            this.dataGridViewTh1.UCDataGridView.AllowUserToAddRows = false;
            this.dataGridViewTh1.UCDataGridView.AllowUserToDeleteRows = false;
            this.dataGridViewTh1.UCDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTh1.UCDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.UCDataGridView.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewTh1.UCDataGridView.Name = "dG";
            this.dataGridViewTh1.UCDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTh1.UCDataGridView.Size = new System.Drawing.Size(510, 355);
            this.dataGridViewTh1.UCDataGridView.TabIndex = 5;
            this.dataGridViewTh1.UCForm = this;
            this.dataGridViewTh1.UCTable = "DirEmployees";
            // 
            // DirEmployees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 402);
            this.Controls.Add(this.dataGridViewTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirEmployees";
            this.Text = "[Legal Office].Directory.Employees";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).EndInit();
            this.ResumeLayout(false);


        }     
        public DirEmployees()
        {
            InitializeComponent();
            // FormEdit is set after InitializeComponent because dataGridViewTh1 does not exist
            // until that method has created it.
            DirSotrudnikyNewEdit fe=new DirSotrudnikyNewEdit ();
            dataGridViewTh1.FormEdit=fe;
        }
    }
}
