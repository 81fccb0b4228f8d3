namespace SelreTo
{
    partial class Login
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.bOK = new System.Windows.Forms.Button();
            this.tBServer = new System.Windows.Forms.TextBox();
            this.lPassword = new System.Windows.Forms.Label();
            this.tBPassword = new System.Windows.Forms.TextBox();
            this.lLogin = new System.Windows.Forms.Label();
            this.tBLogin = new System.Windows.Forms.TextBox();
            this.lIP = new System.Windows.Forms.Label();
            this.cBDB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cBLanguage = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cBLanLocal = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Image = ((System.Drawing.Image)(resources.GetObject("bOK.Image")));
            this.bOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bOK.Location = new System.Drawing.Point(180, 202);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(62, 23);
            this.bOK.TabIndex = 51;
            this.bOK.Text = "OK";
            this.bOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // tBServer
            // 
            this.tBServer.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tBServer.Location = new System.Drawing.Point(9, 32);
            this.tBServer.Name = "tBServer";
            this.tBServer.Size = new System.Drawing.Size(105, 20);
            this.tBServer.TabIndex = 1;
            this.tBServer.Text = "127.0.0.1";
            // 
            // lPassword
            // 
            this.lPassword.AutoSize = true;
            this.lPassword.BackColor = System.Drawing.SystemColors.Control;
            this.lPassword.Location = new System.Drawing.Point(9, 162);
            this.lPassword.Name = "lPassword";
            this.lPassword.Size = new System.Drawing.Size(53, 13);
            this.lPassword.TabIndex = 58;
            this.lPassword.Text = "Password";
            // 
            // tBPassword
            // 
            this.tBPassword.BackColor = System.Drawing.Color.White;
            this.tBPassword.Location = new System.Drawing.Point(12, 176);
            this.tBPassword.Name = "tBPassword";
            this.tBPassword.PasswordChar = '*';
            this.tBPassword.Size = new System.Drawing.Size(230, 20);
            this.tBPassword.TabIndex = 0;
            this.tBPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tBPassword_KeyPress);
            // 
            // lLogin
            // 
            this.lLogin.AutoSize = true;
            this.lLogin.BackColor = System.Drawing.SystemColors.Control;
            this.lLogin.Location = new System.Drawing.Point(9, 121);
            this.lLogin.Name = "lLogin";
            this.lLogin.Size = new System.Drawing.Size(33, 13);
            this.lLogin.TabIndex = 57;
            this.lLogin.Text = "Login";
            // 
            // tBLogin
            // 
            this.tBLogin.BackColor = System.Drawing.Color.White;
            this.tBLogin.Location = new System.Drawing.Point(10, 135);
            this.tBLogin.Name = "tBLogin";
            this.tBLogin.Size = new System.Drawing.Size(232, 20);
            this.tBLogin.TabIndex = 5;
            this.tBLogin.Text = "root";
            // 
            // lIP
            // 
            this.lIP.AutoSize = true;
            this.lIP.BackColor = System.Drawing.SystemColors.Control;
            this.lIP.Location = new System.Drawing.Point(6, 16);
            this.lIP.Name = "lIP";
            this.lIP.Size = new System.Drawing.Size(38, 13);
            this.lIP.TabIndex = 56;
            this.lIP.Text = "Server";
            // 
            // cBDB
            // 
            this.cBDB.BackColor = System.Drawing.Color.White;
            this.cBDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cBDB.FormattingEnabled = true;
            this.cBDB.Items.AddRange(new object[] {
            "Basic Data Base"});
            this.cBDB.Location = new System.Drawing.Point(137, 34);
            this.cBDB.Name = "cBDB";
            this.cBDB.Size = new System.Drawing.Size(105, 21);
            this.cBDB.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(134, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "Data base";
            // 
            // cBLanguage
            // 
            this.cBLanguage.BackColor = System.Drawing.Color.White;
            this.cBLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cBLanguage.FormattingEnabled = true;
            this.cBLanguage.Items.AddRange(new object[] {
            "Azery",
            "English",
            "Русский",
            "Украинський"});
            this.cBLanguage.Location = new System.Drawing.Point(12, 76);
            this.cBLanguage.Name = "cBLanguage";
            this.cBLanguage.Size = new System.Drawing.Size(102, 21);
            this.cBLanguage.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(9, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 60;
            this.label2.Text = "Language";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cBLanLocal);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lIP);
            this.groupBox1.Controls.Add(this.cBLanguage);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cBDB);
            this.groupBox1.Controls.Add(this.tBServer);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(251, 105);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select";
            // 
            // cBLanLocal
            // 
            this.cBLanLocal.BackColor = System.Drawing.Color.White;
            this.cBLanLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBLanLocal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cBLanLocal.FormattingEnabled = true;
            this.cBLanLocal.Items.AddRange(new object[] {
            "Local",
            "Lan"});
            this.cBLanLocal.Location = new System.Drawing.Point(137, 76);
            this.cBLanLocal.Name = "cBLanLocal";
            this.cBLanLocal.Size = new System.Drawing.Size(102, 21);
            this.cBLanLocal.TabIndex = 4;
            this.cBLanLocal.SelectedIndexChanged += new System.EventHandler(this.cBLanLocal_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(134, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "Lan or Local";
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.lPassword);
            this.Controls.Add(this.tBPassword);
            this.Controls.Add(this.lLogin);
            this.Controls.Add(this.tBLogin);
            this.Name = "Login";
            this.Size = new System.Drawing.Size(264, 234);
            this.Load += new System.EventHandler(this.Login_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lPassword;
        private System.Windows.Forms.Label lLogin;
        private System.Windows.Forms.Label lIP;
        public System.Windows.Forms.ComboBox cBDB;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cBLanguage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ComboBox cBLanLocal;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox tBPassword;
        public System.Windows.Forms.TextBox tBLogin;
        public System.Windows.Forms.TextBox tBServer;
    }
}
