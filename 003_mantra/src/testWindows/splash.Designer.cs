namespace testWindows
{
    partial class splash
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
            label1 = new System.Windows.Forms.Label();
            txtMobile = new System.Windows.Forms.TextBox();
            btnSendOTP = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            txtOTP = new System.Windows.Forms.TextBox();
            btnVerifyOTP = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(30, 35);
            label1.Name = "label1";
            label1.Text = "Mobile No.";
            // 
            // txtMobile
            // 
            txtMobile.Location = new System.Drawing.Point(130, 32);
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new System.Drawing.Size(160, 23);
            txtMobile.TabIndex = 0;
            // 
            // btnSendOTP
            // 
            btnSendOTP.Location = new System.Drawing.Point(300, 31);
            btnSendOTP.Name = "btnSendOTP";
            btnSendOTP.Size = new System.Drawing.Size(100, 25);
            btnSendOTP.TabIndex = 1;
            btnSendOTP.Text = "Send OTP";
            btnSendOTP.Click += new System.EventHandler(btnSendOTP_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(30, 80);
            label2.Name = "label2";
            label2.Text = "OTP";
            // 
            // txtOTP
            // 
            txtOTP.Location = new System.Drawing.Point(130, 77);
            txtOTP.Name = "txtOTP";
            txtOTP.Size = new System.Drawing.Size(160, 23);
            txtOTP.TabIndex = 2;
            // 
            // btnVerifyOTP
            // 
            btnVerifyOTP.Location = new System.Drawing.Point(300, 76);
            btnVerifyOTP.Name = "btnVerifyOTP";
            btnVerifyOTP.Size = new System.Drawing.Size(100, 25);
            btnVerifyOTP.TabIndex = 3;
            btnVerifyOTP.Text = "Verify OTP";
            btnVerifyOTP.Click += new System.EventHandler(btnVerifyOTP_Click);
            // 
            // splash
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(430, 130);
            Controls.Add(label1);
            Controls.Add(txtMobile);
            Controls.Add(btnSendOTP);
            Controls.Add(label2);
            Controls.Add(txtOTP);
            Controls.Add(btnVerifyOTP);
            Name = "splash";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Auction Recorder Sign In";
            Load += new System.EventHandler(splash_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Button btnSendOTP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOTP;
        private System.Windows.Forms.Button btnVerifyOTP;
    }
}
