namespace testWindows
{
    partial class farmerSearch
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            groupBox1 = new System.Windows.Forms.GroupBox();
            label6 = new System.Windows.Forms.Label();
            gridGatePass = new System.Windows.Forms.DataGridView();
            comboCrop = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            btnproceed = new System.Windows.Forms.Button();
            label9 = new System.Windows.Forms.Label();
            gridFarmerDetail = new System.Windows.Forms.DataGridView();
            representative_comboBox = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            GetRecord_Button = new System.Windows.Forms.Button();
            search_textBox = new System.Windows.Forms.TextBox();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            btnCapture = new System.Windows.Forms.Button();
            btnconnect = new System.Windows.Forms.Button();
            textBox2 = new System.Windows.Forms.TextBox();
            cmbAVDM = new System.Windows.Forms.ComboBox();
            txtPidOptions = new System.Windows.Forms.TextBox();
            txtPidData = new System.Windows.Forms.TextBox();
            txtDvcInfo = new System.Windows.Forms.TextBox();
            textBox1 = new System.Windows.Forms.TextBox();
            txtuid = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            lblIpaddress = new System.Windows.Forms.Label();
            lblMandi = new System.Windows.Forms.Label();
            lblname = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            comboAuthType = new System.Windows.Forms.ComboBox();
            label8 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridGatePass).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridFarmerDetail).BeginInit();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(gridGatePass);
            groupBox1.Controls.Add(comboCrop);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(btnproceed);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(gridFarmerDetail);
            groupBox1.Controls.Add(representative_comboBox);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(GetRecord_Button);
            groupBox1.Controls.Add(search_textBox);
            groupBox1.Controls.Add(radioButton2);
            groupBox1.Controls.Add(radioButton1);
            groupBox1.Controls.Add(label1);
            groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(32, 127);
            groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox1.Size = new System.Drawing.Size(674, 498);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Search Farmer Record";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(24, 249);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(98, 15);
            label6.TabIndex = 16;
            label6.Text = "GatePass Details";
            // 
            // gridGatePass
            // 
            gridGatePass.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            gridGatePass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            gridGatePass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridGatePass.Location = new System.Drawing.Point(24, 267);
            gridGatePass.Name = "gridGatePass";
            gridGatePass.Size = new System.Drawing.Size(632, 156);
            gridGatePass.TabIndex = 15;
            gridGatePass.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(gridGatePass_CellContentClick);
            // 
            // comboCrop
            // 
            comboCrop.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            comboCrop.FormattingEnabled = true;
            comboCrop.Location = new System.Drawing.Point(152, 33);
            comboCrop.Name = "comboCrop";
            comboCrop.Size = new System.Drawing.Size(504, 23);
            comboCrop.TabIndex = 14;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(24, 36);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(71, 15);
            label7.TabIndex = 13;
            label7.Text = "Select Crop";
            // 
            // btnproceed
            // 
            btnproceed.Location = new System.Drawing.Point(454, 440);
            btnproceed.Name = "btnproceed";
            btnproceed.Size = new System.Drawing.Size(202, 23);
            btnproceed.TabIndex = 10;
            btnproceed.Text = "Proceed To Authenticate";
            btnproceed.UseVisualStyleBackColor = true;
            btnproceed.Click += new System.EventHandler(btnproceed_Click);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(24, 128);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(158, 15);
            label9.TabIndex = 9;
            label9.Text = "Farmer Detail as per MFMB";
            // 
            // gridFarmerDetail
            // 
            gridFarmerDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            gridFarmerDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            gridFarmerDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridFarmerDetail.Location = new System.Drawing.Point(24, 146);
            gridFarmerDetail.Name = "gridFarmerDetail";
            gridFarmerDetail.Size = new System.Drawing.Size(632, 72);
            gridFarmerDetail.TabIndex = 8;
            // 
            // representative_comboBox
            // 
            representative_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            representative_comboBox.FormattingEnabled = true;
            representative_comboBox.Location = new System.Drawing.Point(197, 441);
            representative_comboBox.Name = "representative_comboBox";
            representative_comboBox.Size = new System.Drawing.Size(251, 23);
            representative_comboBox.TabIndex = 7;
            representative_comboBox.SelectedIndexChanged += new System.EventHandler(representative_comboBox_SelectedIndexChanged_1);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(24, 443);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(167, 15);
            label2.TabIndex = 6;
            label2.Text = "Reprsentative/Farmer Name";
            // 
            // GetRecord_Button
            // 
            GetRecord_Button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            GetRecord_Button.Location = new System.Drawing.Point(494, 95);
            GetRecord_Button.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            GetRecord_Button.Name = "GetRecord_Button";
            GetRecord_Button.Size = new System.Drawing.Size(162, 22);
            GetRecord_Button.TabIndex = 5;
            GetRecord_Button.Text = "Get Record";
            GetRecord_Button.UseVisualStyleBackColor = true;
            GetRecord_Button.Click += new System.EventHandler(GetRecord_Button_Click_1);
            // 
            // search_textBox
            // 
            search_textBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            search_textBox.Location = new System.Drawing.Point(24, 95);
            search_textBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            search_textBox.Name = "search_textBox";
            search_textBox.Size = new System.Drawing.Size(464, 23);
            search_textBox.TabIndex = 4;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            radioButton2.Location = new System.Drawing.Point(309, 67);
            radioButton2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(63, 19);
            radioButton2.TabIndex = 3;
            radioButton2.TabStop = true;
            radioButton2.Text = "Mobile";
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            radioButton1.Location = new System.Drawing.Point(170, 67);
            radioButton1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(81, 19);
            radioButton1.TabIndex = 2;
            radioButton1.TabStop = true;
            radioButton1.Text = "Farmer ID";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(24, 67);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(108, 15);
            label1.TabIndex = 1;
            label1.Text = "Search Farmer By:";
            // 
            // button1
            // 
            button1.Enabled = false;
            button1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            button1.Location = new System.Drawing.Point(494, 40);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(162, 23);
            button1.TabIndex = 9;
            button1.Text = "Authenticate Biometric";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // btnCapture
            // 
            btnCapture.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnCapture.Location = new System.Drawing.Point(369, 40);
            btnCapture.Name = "btnCapture";
            btnCapture.Size = new System.Drawing.Size(119, 23);
            btnCapture.TabIndex = 8;
            btnCapture.Text = "Capture Finger";
            btnCapture.UseVisualStyleBackColor = true;
            btnCapture.Click += new System.EventHandler(btnCapture_Click);
            // 
            // btnconnect
            // 
            btnconnect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnconnect.Location = new System.Drawing.Point(32, 51);
            btnconnect.Name = "btnconnect";
            btnconnect.Size = new System.Drawing.Size(151, 23);
            btnconnect.TabIndex = 2;
            btnconnect.Text = "Connect Device";
            btnconnect.UseVisualStyleBackColor = true;
            btnconnect.Click += new System.EventHandler(btnConnect_Click);
            // 
            // textBox2
            // 
            textBox2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            textBox2.Location = new System.Drawing.Point(32, 91);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(674, 23);
            textBox2.TabIndex = 6;
            // 
            // cmbAVDM
            // 
            cmbAVDM.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            cmbAVDM.FormattingEnabled = true;
            cmbAVDM.Location = new System.Drawing.Point(201, 54);
            cmbAVDM.Name = "cmbAVDM";
            cmbAVDM.Size = new System.Drawing.Size(505, 23);
            cmbAVDM.TabIndex = 7;
            cmbAVDM.SelectedIndexChanged += new System.EventHandler(cmbAVDM_SelectedIndexChanged_1);
            // 
            // txtPidOptions
            // 
            txtPidOptions.Location = new System.Drawing.Point(774, 432);
            txtPidOptions.Name = "txtPidOptions";
            txtPidOptions.Size = new System.Drawing.Size(100, 23);
            txtPidOptions.TabIndex = 9;
            txtPidOptions.Visible = false;
            // 
            // txtPidData
            // 
            txtPidData.Location = new System.Drawing.Point(918, 432);
            txtPidData.Name = "txtPidData";
            txtPidData.Size = new System.Drawing.Size(100, 23);
            txtPidData.TabIndex = 10;
            txtPidData.Visible = false;
            // 
            // txtDvcInfo
            // 
            txtDvcInfo.Location = new System.Drawing.Point(1034, 432);
            txtDvcInfo.Name = "txtDvcInfo";
            txtDvcInfo.Size = new System.Drawing.Size(100, 23);
            txtDvcInfo.TabIndex = 11;
            txtDvcInfo.Visible = false;
            // 
            // textBox1
            // 
            textBox1.Enabled = false;
            textBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            textBox1.Location = new System.Drawing.Point(31, 40);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(332, 23);
            textBox1.TabIndex = 13;
            // 
            // txtuid
            // 
            txtuid.Location = new System.Drawing.Point(1169, 432);
            txtuid.Name = "txtuid";
            txtuid.Size = new System.Drawing.Size(100, 23);
            txtuid.TabIndex = 14;
            txtuid.Visible = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(button1);
            groupBox2.Controls.Add(btnCapture);
            groupBox2.Controls.Add(textBox1);
            groupBox2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            groupBox2.Location = new System.Drawing.Point(726, 181);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(674, 91);
            groupBox2.TabIndex = 9;
            groupBox2.TabStop = false;
            groupBox2.Text = "Representative Details for Authentication";
            groupBox2.Visible = false;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(lblIpaddress);
            groupBox3.Controls.Add(lblMandi);
            groupBox3.Controls.Add(lblname);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(label3);
            groupBox3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            groupBox3.Location = new System.Drawing.Point(1016, 10);
            groupBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox3.Size = new System.Drawing.Size(383, 124);
            groupBox3.TabIndex = 15;
            groupBox3.TabStop = false;
            groupBox3.Text = "Authenticated By:";
            // 
            // lblIpaddress
            // 
            lblIpaddress.AutoSize = true;
            lblIpaddress.Location = new System.Drawing.Point(139, 93);
            lblIpaddress.Name = "lblIpaddress";
            lblIpaddress.Size = new System.Drawing.Size(0, 21);
            lblIpaddress.TabIndex = 8;
            // 
            // lblMandi
            // 
            lblMandi.AutoSize = true;
            lblMandi.Location = new System.Drawing.Point(130, 62);
            lblMandi.Name = "lblMandi";
            lblMandi.Size = new System.Drawing.Size(0, 21);
            lblMandi.TabIndex = 7;
            // 
            // lblname
            // 
            lblname.AutoSize = true;
            lblname.Location = new System.Drawing.Point(119, 31);
            lblname.Name = "lblname";
            lblname.Size = new System.Drawing.Size(0, 21);
            lblname.TabIndex = 6;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(33, 93);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(97, 21);
            label5.TabIndex = 2;
            label5.Text = "IP Address :";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(33, 62);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(67, 21);
            label4.TabIndex = 1;
            label4.Text = "Mandi :";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(33, 31);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(64, 21);
            label3.TabIndex = 0;
            label3.Text = "Name :";
            // 
            // comboAuthType
            // 
            comboAuthType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            comboAuthType.FormattingEnabled = true;
            comboAuthType.Items.AddRange(new object[] { "Biometric", "IRIS" });
            comboAuthType.Location = new System.Drawing.Point(202, 12);
            comboAuthType.Name = "comboAuthType";
            comboAuthType.Size = new System.Drawing.Size(504, 23);
            comboAuthType.TabIndex = 16;
            comboAuthType.SelectedIndexChanged += new System.EventHandler(comboAuthType_SelectedIndexChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            label8.Location = new System.Drawing.Point(34, 15);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(157, 15);
            label8.TabIndex = 17;
            label8.Text = "Select Authentication Type";
            // 
            // farmerSearch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(1521, 739);
            Controls.Add(label8);
            Controls.Add(comboAuthType);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(txtuid);
            Controls.Add(txtDvcInfo);
            Controls.Add(txtPidData);
            Controls.Add(txtPidOptions);
            Controls.Add(cmbAVDM);
            Controls.Add(textBox2);
            Controls.Add(btnconnect);
            Controls.Add(groupBox1);
            Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Name = "farmerSearch";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Search Farmer Nominee Details";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += new System.EventHandler(farmerSearch_Load_1);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridGatePass).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridFarmerDetail).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button GetRecord_Button;
        private System.Windows.Forms.TextBox search_textBox;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button btnconnect;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ComboBox cmbAVDM;
        private System.Windows.Forms.Button btnCapture;
        private System.Windows.Forms.TextBox txtPidOptions;
        private System.Windows.Forms.TextBox txtPidData;
        private System.Windows.Forms.TextBox txtDvcInfo;
        private System.Windows.Forms.ComboBox representative_comboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox txtuid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView gridFarmerDetail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Button btnproceed;
        private System.Windows.Forms.Label lblIpaddress;
        private System.Windows.Forms.Label lblMandi;
        private System.Windows.Forms.ComboBox comboCrop;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView gridGatePass;
        private System.Windows.Forms.ComboBox comboAuthType;
        private System.Windows.Forms.Label label8;
    }
}
