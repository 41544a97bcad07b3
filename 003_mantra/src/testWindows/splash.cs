/*
 * Signs an auction recorder in before farmerSearch opens. On load the form asks ApiService to
 * check the application's name and version, closing itself if they are refused, and stores a
 * portal token in SessionData. Send OTP looks up the mandis assigned to the typed mobile number
 * and requests an OTP under the first one's ar_welvizoid, which Verify OTP then sends back with
 * the typed code. A non-empty reply fills SessionData from its first row and swaps this form for
 * farmerSearch.
 */
using System;
using System.Windows.Forms;
using eAuthPRILARIO.Model;
using eAuthPRILARIO.Service;

namespace testWindows
{
    /// <summary>
    /// The program's start: checks the app version, takes a portal token and signs the auction
    /// recorder in by mobile number and OTP before farmerSearch opens.
    /// </summary>
    public partial class splash : Form
    {
        ApiService api = new ApiService();
        /// <summary>
        /// Set by Send OTP and read by Verify OTP, so it stays empty if Verify OTP is clicked
        /// before an OTP was requested from this form.
        /// </summary>
        string ar_welvizoid = "";

        public splash()
        {
            InitializeComponent();
        }

        private async void splash_Load(object sender, EventArgs e)
        {
            if (!await api.checkAppVersion(Application.ProductName, Application.ProductVersion))
            {
                MessageBox.Show("This version of the application is not supported. Please install the latest version.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            SessionData.Token = await api.GetToken();
        }

        private async void btnSendOTP_Click(object sender, EventArgs e)
        {
            string mobile = txtMobile.Text.Trim();
            if (string.IsNullOrEmpty(mobile))
            {
                MessageBox.Show("Enter Mobile No. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var mandis = await api.GetMandiAssigned(SessionData.Token, mobile);
            if (mandis == null || mandis.Count == 0)
            {
                MessageBox.Show("No Mandi Assigned to this Mobile No. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ar_welvizoid = mandis[0].ar_welvizoid;
            var otp = await api.SendOTP(SessionData.Token, mobile, ar_welvizoid);
            MessageBox.Show(otp.message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private async void btnVerifyOTP_Click(object sender, EventArgs e)
        {
            string mobile = txtMobile.Text.Trim();
            string otp = txtOTP.Text.Trim();
            if (string.IsNullOrEmpty(mobile) || string.IsNullOrEmpty(otp))
            {
                MessageBox.Show("Enter Mobile No. and OTP ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var data = await api.ValidateOTP(SessionData.Token, ar_welvizoid, mobile, otp);
            if (data == null || data.Count == 0)
            {
                MessageBox.Show("Invalid OTP ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Everything but the mobile number, which is the one typed, comes from the first row
            // the server returned.
            SessionData.MobileNo = mobile;
            SessionData.ar_welvizoid = data[0].ar_welvizoid;
            SessionData.ar_username = data[0].ar_username;
            SessionData.MandiId = data[0].mandiId.ToString();
            SessionData.MandiName = data[0].mandiname;

            Hide();
            farmerSearch form = new farmerSearch();
            // This form is only hidden, so the handler closes it once farmerSearch closes.
            form.FormClosed += (s, args) => Close();
            form.Show();
        }
    }
}
