using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using eAuthPRILARIO;
using eAuthPRILARIO.Model;
using eAuthPRILARIO.Service;
using mantra.device.reg.aadhaar.framework;
using testWindows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of testWindows against the stand-ins that scripts/test.sh starts (stubs/data.json).
public class TestWindowsJobTests : MarshalByRefObject
{
    readonly ApiService api = new ApiService();
    readonly ServerInterface service = new ServerInterface();
    readonly XMLUtils xmlUtils = new XMLUtils();

    /// <summary>
    /// Searches child controls recursively; Single throws if the name matches no control or more
    /// than one.
    /// </summary>
    static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    // Waits as the form's own thread does, so that the program's awaits come back to it.
    static T Wait<T>(Task<T> task)
    {
        PumpUntil(() => task.IsCompleted);
        // GetResult rethrows the task's own exception rather than an AggregateException, so
        // Assert.Throws can see HttpRequestException.
        return task.GetAwaiter().GetResult();
    }

    static void PumpUntil(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(15);
        while (!done() && DateTime.Now < end)
            Application.DoEvents();
        // If the condition still fails at the 15-second deadline, the test fails here.
        Assert.True(done());
    }

    // farmerSearch as splash opens it for the recorder of mandi 101, loaded.
    farmerSearch OpenFarmerSearch(string mandiId = "101")
    {
        // The token and session values are set before the form is constructed, so that its loading
        // calls can use them.
        SessionData.Token = Wait(api.GetToken());
        SessionData.MandiId = mandiId;
        SessionData.MandiName = "Karnal";
        SessionData.ar_username = "Suresh Kumar";
        SessionData.ar_welvizoid = "AR101";
        farmerSearch form = new farmerSearch();
        form.Show();
        // Loading counts as finished once the crops are listed and the IP label is filled.
        PumpUntil(() => Control<ComboBox>(form, "comboCrop").Items.Count > 0 && Control<Label>(form, "lblIpaddress").Text != "");
        return form;
    }

    /// <summary>
    /// The handlers are private instance methods; the form itself is passed as sender.
    /// </summary>
    static void Invoke(Form form, string handler) =>
        typeof(farmerSearch).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

    // Wheat, the farmer by his mobile, his first pending gate pass and Ram Singh, as the recorder picks them.
    static void GetRecordAndProceed(farmerSearch form)
    {
        // Index 1 skips the -Select Crop- placeholder and picks Wheat.
        Control<ComboBox>(form, "comboCrop").SelectedIndex = 1;
        Control<TextBox>(form, "search_textBox").Text = "9812300001";
        Invoke(form, "GetRecord_Button_Click_1");
        DataGridView gatePasses = Control<DataGridView>(form, "gridGatePass");
        // The Select column exists only once the gate passes have been bound to the grid.
        PumpUntil(() => gatePasses.Columns.Contains("Select"));
        gatePasses.Rows[0].Cells["Select"].Value = true;
        // Index 1 is Ram Singh, after the -Select- placeholder.
        Control<ComboBox>(form, "representative_comboBox").SelectedIndex = 1;
        Invoke(form, "btnproceed_Click");
        // Proceeding is complete once txtuid has been filled.
        PumpUntil(() => Control<TextBox>(form, "txtuid").Text != "");
    }

    // Pumps until the program has shown a modal box and done holds, answering each box as a user
    // clicking it away, and returns their texts (Mono's message box keeps its text in msgbox_text).
    static List<string> Answering(Func<bool> done)
    {
        List<string> shown = new List<string>();
        // A Forms timer ticks on this thread's message loop, so it keeps firing while a modal box
        // runs its own loop.
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a box changes OpenForms during the
                // enumeration.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // When the field is absent, the box's type name is recorded instead.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) ?? box.GetType().Name);
                    box.Close();
                }
            };
            timer.Start();
            // Ending requires at least one box to have been shown as well as done to hold.
            PumpUntil(() => shown.Count > 0 && done());
        }
        return shown;
    }

    string Capture(string fCount, string iCount)
    {
        // fCount and iCount ask for finger and iris captures; iType takes the same value as
        // iCount.
        PidOptions options = new PidOptions { opts = new Opts { env = "P", fCount = fCount, fType = "2", iCount = iCount, iType = iCount, pCount = "0", timeout = "10000", pidVer = "2.0" } };
        string err = "";
        // ServerInterface reports failures through err rather than by throwing, so err must stay
        // empty here.
        string pidData = service.Post("http://127.0.0.1:11100/rd/capture", "CAPTURE", xmlUtils.Serialize(typeof(PidOptions), options), ref err);
        Assert.Equal("", err);
        return pidData;
    }

    [Fact]
    public void SignIn_TheRecorderIsSignedInWithTheOtpSentToTheirMobile()
    {
        AssemblyInformationalVersionAttribute version = typeof(splash).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
        Assert.True(Wait(api.checkAppVersion("testWindows", version.InformationalVersion)));
        string token = Wait(api.GetToken());
        List<Mandi> mandis = Wait(api.GetMandiAssigned(token, "9876500001"));

        Otp sent = Wait(api.SendOTP(token, "9876500001", mandis[0].ar_welvizoid));
        // The OTP is read from the SMS line in the stubs log; taking the last match ignores codes
        // sent earlier in the run.
        string otp = Regex.Matches(File.ReadAllText(Environment.GetEnvironmentVariable("STUBS_LOG")), @"SMS to 9876500001: your OTP is (\d+)").Cast<Match>().Last().Groups[1].Value;
        Otp recorder = (Wait(api.ValidateOTP(token, "AR101", "9876500001", otp))).Single();

        Assert.Equal("OTP sent to 9876500001", sent.message);
        Assert.Equal(("AR101", "Suresh Kumar", 101, "Karnal"), (recorder.ar_welvizoid, recorder.ar_username, recorder.mandiId, recorder.mandiname));
    }

    [Fact]
    public void SignIn_RefusesAnOldVersionAnUnassignedMobileAWrongOtpAndAMissingToken()
    {
        // A version of 1.0 is refused, an unassigned mobile yields null, a wrong OTP yields null,
        // and a bad token makes the request throw.
        Assert.False(Wait(api.checkAppVersion("testWindows", "1.0")));
        string token = Wait(api.GetToken());
        Assert.Null(Wait(api.GetMandiAssigned(token, "9876500003")));
        Wait(api.SendOTP(token, "9876500002", "AR102"));
        Assert.Null(Wait(api.ValidateOTP(token, "AR102", "9876500002", "0")));
        Assert.Throws<System.Net.Http.HttpRequestException>(() => Wait(api.GetMandiAssigned("not-a-token", "9876500001")));
    }

    [Theory]
    [InlineData("101", true)]
    [InlineData("102", false)]
    public void FarmerSearchOpens_WithTheIpAddressTheCropsBiometricAndOtpWhereTheMandiAllowsIt(string mandiId, bool otpAllowed)
    {
        using (farmerSearch form = OpenFarmerSearch(mandiId))
        {
            ComboBox authType = Control<ComboBox>(form, "comboAuthType");
            // Waits up to 3 seconds for a third auth type; for mandi 102 none arrives, the
            // deadline ends the wait, and PumpUntil passes because the deadline condition is then
            // true.
            DateTime answered = DateTime.Now.AddSeconds(3);
            PumpUntil(() => authType.Items.Count == 3 || DateTime.Now > answered);

            Assert.Equal("127.0.0.1", Control<Label>(form, "lblIpaddress").Text);
            // The crop items are mspCropModel objects, with the placeholder listed first.
            Assert.Equal(new[] { "-Select Crop-", "Wheat", "Paddy" }, Control<ComboBox>(form, "comboCrop").Items.Cast<mspCropModel>().Select(c => c.CommodityName));
            Assert.Equal("Biometric", authType.Text);
            Assert.Equal(otpAllowed ? 3 : 2, authType.Items.Count);
        }
    }

    [Fact]
    public void FarmerSearchOpens_WithTheCropsWhenThePublicIpLookupFails()
    {
        string config = Path.Combine(Path.GetTempPath(), "testWindows-no-public-ip.config");
        // Moving the IP lookup to port 9 makes it fail; the edited config is written to a
        // temporary file.
        File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("https://127.0.0.1:8443/ip", "https://127.0.0.1:9/ip"));
        // The new domain keeps the same base directory so the assemblies load, but it reads the
        // edited config and has its own statics.
        AppDomain domain = AppDomain.CreateDomain("no-public-ip", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        try
        {
            // The object is unwrapped as a proxy, so OpenFarmerSearchAnswering runs inside the new
            // domain.
            TestWindowsJobTests tests = (TestWindowsJobTests)domain.CreateInstanceAndUnwrap(typeof(TestWindowsJobTests).Assembly.FullName, typeof(TestWindowsJobTests).FullName);
            string[] shownAndCrops = tests.OpenFarmerSearchAnswering();

            // Exactly one box was shown, followed by a crop count of 3, which is the placeholder
            // plus two crops.
            Assert.Equal(2, shownAndCrops.Length);
            Assert.Equal("3", shownAndCrops[1]);
        }
        finally
        {
            // Unloading in finally releases the domain even when an assertion fails.
            AppDomain.Unload(domain);
        }
    }

    // In the domain above: farmerSearch opened, each box answered; the boxes' texts and the number of crops.
    public string[] OpenFarmerSearchAnswering()
    {
        // Only the token is set, and only in this domain's SessionData.
        SessionData.Token = Wait(api.GetToken());
        using (farmerSearch form = new farmerSearch())
        {
            form.Show();
            List<string> shown = Answering(() => Control<ComboBox>(form, "comboCrop").Items.Count > 0);
            // The crop count is appended after the box texts.
            return shown.Concat(new[] { Control<ComboBox>(form, "comboCrop").Items.Count.ToString() }).ToArray();
        }
    }

    [Fact]
    public void ConnectDevice_FindsTheDeviceAndReadsItsInfo()
    {
        using (farmerSearch form = OpenFarmerSearch())
        {
            Invoke(form, "btnConnect_Click");

            Assert.Equal("(READY) Stand-in Finger RD service", Control<ComboBox>(form, "cmbAVDM").Items.Cast<ComboboxItem>().Single().Text);
            Assert.Contains("modality_type", Control<TextBox>(form, "txtDvcInfo").Text);
            Assert.Equal("SN-FINGER-1001", SessionData.DeviceSrNo);
            Assert.Equal("Capture Fingure", Control<Button>(form, "btnCapture").Text);
        }
    }

    [Fact]
    public void ConnectDevice_APortWithNoRdServiceAnswersAnErrorAndNoBody()
    {
        string err = "";
        // Port 11101 has no RD service, so Get returns an empty body and fills err.
        Assert.Equal("", service.Get("http://127.0.0.1:11101", "RDSERVICE", ref err));
        Assert.NotEqual("", err);
    }

    [Fact]
    public void GetRecordAndProceed_ShowTheFarmerRepresentativesAndPendingGatePassesThenLoadTheChosenOne()
    {
        using (farmerSearch form = OpenFarmerSearch())
        {
            GetRecordAndProceed(form);

            ComboBox representatives = Control<ComboBox>(form, "representative_comboBox");
            // Searching by mobile 9812300001 resolves farmer 5001.
            Assert.Equal("5001", SessionData.Farmerid);
            Assert.Equal(new[] { "-Select-", "Ram Singh", "Mohan Singh" }, representatives.Items.Cast<Representative>().Select(r => r.representativeName));
            List<string> ids = Control<DataGridView>(form, "gridGatePass").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["GatePassID"].Value.ToString()).ToList();
            Assert.Contains("7001", ids);
            // Gate pass 7003 must not be listed among the pending ones.
            Assert.DoesNotContain("7003", ids);
            Assert.Equal("Ram Singh", Control<TextBox>(form, "textBox1").Text);
            Assert.Equal("234567890124", Control<TextBox>(form, "txtuid").Text);
            Assert.True(Control<Button>(form, "btnCapture").Enabled);
        }
    }

    [Fact]
    public void GetRecord_AnUnknownFarmerHasNoDetailAndNoRepresentatives()
    {
        string token = Wait(api.GetToken());
        // An unknown farmer id yields null detail and null representatives.
        Assert.Null(Wait(api.GetFarmerDetail(token, "9999")));
        Assert.Null(Wait(api.GetRepresentative(token, "9999")));
    }

    [Fact]
    public void Capture_TheDeviceGivesPidDataAndThePortalAReferenceNumber()
    {
        PidData pidData = (PidData)xmlUtils.Deserialize(typeof(PidData), Capture("1", "0"));
        string token = Wait(api.GetToken());
        List<eAuthPayload> reference = Wait(api.InsertAuthRequest(token, "5001", "1", "Ram Singh", "101", "AR101", "Biometric", "7001", "2026-12-13 09:30", "25", "1", "GP-7001", "SN-FINGER-1001"));

        Assert.Equal(("0", "1"), (pidData.resp.errCode, pidData.resp.fCount));
        Assert.NotEmpty(pidData.data.value);
        Assert.StartsWith("REF", reference.Single().generatedReferenceNo);
    }

    [Fact]
    public void Capture_WithNoReferenceNumberFromThePortalSaysSoAndKeepsTheFinalSubmitOff()
    {
        using (farmerSearch form = OpenFarmerSearch())
        {
            Invoke(form, "btnConnect_Click");
            GetRecordAndProceed(form);
            // The bad token makes the reference-number request inside the capture handler fail.
            SessionData.Token = "not-a-token";
            Invoke(form, "btnCapture_Click");
            // The capture flow counts as finished once btnCapture is enabled again.
            List<string> shown = Answering(() => Control<Button>(form, "btnCapture").Enabled);

            Assert.Equal(new[] { "Error while generating Reference Number" }, shown);
            // button1, the final submit, stays disabled.
            Assert.False(Control<Button>(form, "button1").Enabled);
        }
    }

    [Fact]
    public void Capture_AFingerDeviceAskedForAnIrisAnswersItsError()
    {
        // Asking a finger device for an iris returns a nonzero errCode together with its message.
        PidData pidData = (PidData)xmlUtils.Deserialize(typeof(PidData), Capture("0", "1"));

        Assert.NotEqual("0", pidData.resp.errCode);
        Assert.Equal("Wrong modality for this Finger device", pidData.resp.errInfo);
    }

    [Fact]
    public void Authenticate_YSavesTheGatePassAndReportsTheOutcomeNLeavesAMessage()
    {
        string token = Wait(api.GetToken());
        // newAuthID identifies the auth request for gate pass 7002 and is used later by
        // UpdateAuthResponse.
        string authId = (Wait(api.InsertAuthRequest(token, "5001", "1", "Ram Singh", "101", "AR101", "Biometric", "7002", "", "18", "1", "GP-7002", "SN"))).Single().newAuthID;
        using (farmerSearch form = new farmerSearch())
        {
            string pidData = Capture("1", "0");
            // AUTH_URL is a private instance field, so it is read by reflection.
            string err = "", authUrl = (string)typeof(farmerSearch).GetField("AUTH_URL", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // Each uid is set in txtuid before its request is built: 234567890124 is answered y,
            // and 345678901235 is answered n with error 998.
            Control<TextBox>(form, "txtuid").Text = "234567890124";
            string yes = service.Post(authUrl, "POST", form.readxml(pidData), ref err);
            Control<TextBox>(form, "txtuid").Text = "345678901235";
            string no = service.Post(authUrl, "POST", form.readxmlForIris(pidData), ref err);

            Assert.StartsWith("https://", authUrl);
            Assert.Matches("<auth status=\"y\"", yes);
            Assert.Matches("<auth status=\"n\".*<message>.+</message><error>998</error>", no);
        }
        // UpdateAuthResponse is true for the auth id just created and false for the unknown id
        // 999999.
        Assert.True(Wait(api.UpdateAuthResponse(token, authId, "<authresponse/>", "y", "txn", "", "")));
        WelvizoAuthAPIResponse saved = Wait(api.SaveAuthGatePass("7002", "5001", "REF", "Biometric", "AR101", "101", "Ram Singh"));
        Assert.True(saved.success);
        Assert.Equal((7002, true), (saved.responseData.GatePassID, saved.responseData.IsBiometricVerified));
        Assert.True(Wait(api.SaveWelvizoAuthResponse(token, "7002", saved.responseData.GatePassNumber, "5001", "", "", "True", "REF", "Biometric", "True", saved.responseData.Result, "", "Ram Singh")));

        // Saving the same gate pass a second time is refused with a message.
        WelvizoAuthAPIResponse again = Wait(api.SaveAuthGatePass("7002", "5001", "REF", "Biometric", "AR101", "101", "Ram Singh"));
        Assert.Equal((false, "Gate pass already verified"), (again.success, again.message));
        Assert.False(Wait(api.UpdateAuthResponse(token, "999999", "", "y", "", "", "")));
    }
}
