/*
 * Shows the DirOrg table in a DataGridViewTh with four columns, of which Name and Account have
 * ShowInDataGrid set, and gives the grid a DirOrgNewEdit form as its FormEdit.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using SelreTo;

namespace Test
{
    public class DirOrg : Form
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
            SelreTo.DataGridViewTh.Column column4 = new SelreTo.DataGridViewTh.Column();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirOrg));
            this.dataGridViewTh1 = new SelreTo.DataGridViewTh();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTh1
            // 
            this.dataGridViewTh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTh1.Name = "dataGridViewTh1";
            this.dataGridViewTh1.Size = new System.Drawing.Size(466, 374);
            this.dataGridViewTh1.TabIndex = 0;
            column1.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            column1.DirDataFieldName = "";
            column1.Direction = "";
            column1.FieldHeader = "Name";
            column1.FieldName = "DirOrgName";
            column1.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column1.ReadOnly = true;
            column1.ShowInDataGrid = true;
            column1.Width = 0;
            column2.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column2.DirDataFieldName = "";
            column2.Direction = "";
            column2.FieldHeader = "EDRPO";
            column2.FieldName = "DirOrgEDRPO";
            column2.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column2.ReadOnly = true;
            column2.ShowInDataGrid = false;
            column2.Width = 120;
            column3.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column3.DirDataFieldName = "";
            column3.Direction = "";
            column3.FieldHeader = "Adress";
            column3.FieldName = "DirOrgAdress";
            column3.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column3.ReadOnly = true;
            column3.ShowInDataGrid = false;
            column3.Width = 0;
            column4.AutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            column4.DirDataFieldName = "";
            column4.Direction = "";
            column4.FieldHeader = "Account";
            column4.FieldName = "Account";
            column4.FieldType = SelreTo.DataGridViewTh.Column.FildsTypes.TEXT;
            column4.ReadOnly = false;
            column4.ShowInDataGrid = true;
            column4.Width = 0;
            this.dataGridViewTh1.UCColumns.Add(column1);
            this.dataGridViewTh1.UCColumns.Add(column2);
            this.dataGridViewTh1.UCColumns.Add(column3);
            this.dataGridViewTh1.UCColumns.Add(column4);
            this.dataGridViewTh1.UCDataGridView.AllowUserToAddRows = false;
            this.dataGridViewTh1.UCDataGridView.AllowUserToDeleteRows = false;
            this.dataGridViewTh1.UCDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTh1.UCDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTh1.UCDataGridView.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewTh1.UCDataGridView.Name = "dG";
            this.dataGridViewTh1.UCDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTh1.UCDataGridView.Size = new System.Drawing.Size(466, 327);
            this.dataGridViewTh1.UCDataGridView.TabIndex = 5;
            this.dataGridViewTh1.UCForm = this;
            this.dataGridViewTh1.UCTable = "DirOrg";
            // 
            // DirOrg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 374);
            this.Controls.Add(this.dataGridViewTh1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirOrg";
            this.Text = "[Legal Office].Directory.Organizations";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTh1.UCDataGridView)).EndInit();
            this.ResumeLayout(false);


        }


        public DirOrg()
        {
            InitializeComponent();
            // As in DirEmployees, the grid must be built before FormEdit can be assigned to it.
            DirOrgNewEdit fe = new DirOrgNewEdit();
            dataGridViewTh1.FormEdit = fe;
        }
    }
}
