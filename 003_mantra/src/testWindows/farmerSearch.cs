/*
 * Runs a farmer authentication workflow. It finds a local RD service over HTTP on ports 11100 to
 * 11120, searches for a farmer and loads that farmer's representatives and pending gate passes,
 * captures a finger or iris PID block from the device, then posts it inside an authrequest
 * document to the AUA endpoint and records the result through ApiService. The buttons have to be
 * used in order (Connect Device, Get Record, Proceed To Authenticate, Capture, Authenticate),
 * because each step stores what the next one reads. lstRds and cmbAVDM's index pick the device.
 * SessionData carries the farmer, representative, auth and gate pass ids, and hidden text boxes
 * hold the uid and the captured PID XML. Capture runs on a worker thread and updates controls
 * through UI, while the authentication request runs synchronously on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using mantra.device.reg.aadhaar.framework;
using mantra.mfs100.reg.aadhaar.uidaiclasses;
using DemoOptHelperLib;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.XPath;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using eAuthPRILARIO.Model;
using eAuthPRILARIO.Service;

namespace testWindows
{
    public partial class farmerSearch : Form
    {
        #region "Vairables"

        public class ResponseMessage
        {
            public bool success { get; set; }
            public string message { get; set; }
            public object Payload { get; set; }
        }
     
        public class FDbyPPPID
        {
            public string token { get; set; }
        }

        string RD_URL = "http://127.0.0.1:11100/rd/capture";
        /// <summary>
        /// Built once, when the form is constructed, from the AuaUrl app setting. If the key is
        /// missing, the null concatenates as empty and only the relative path remains, which
        /// WebRequest.Create in button1_Click rejects, so the failure lands in that method's catch.
        /// </summary>
        string AUTH_URL = System.Configuration.ConfigurationManager.AppSettings["AuaUrl"] + "/api/aua/bio/auth";

        eAuthPRILARIO.ServerInterface service = new eAuthPRILARIO.ServerInterface();
        /// <summary>
        /// READY services found by btnConnect_Click. Each entry's id is the list count at the
        /// moment it was added, so it equals its position in cmbAVDM; the capture and device-info
        /// code rely on this and look devices up by cmbAVDM.SelectedIndex.
        /// </summary>
        List<eAuthPRILARIO.clsRDs> lstRds = new List<eAuthPRILARIO.clsRDs>();

        string dpId = "", rdsId = "", rdsVer = "", dc = "", mi = "", mc = "";
        eAuthPRILARIO.XMLUtils xmlUtils = new eAuthPRILARIO.XMLUtils();
        string url = "";
        
        /// <summary>
        /// Relative paths parsed from the most recent RDSERVICE reply. Each discovered device
        /// stores its own copy in clsRDs.capture and clsRDs.deviceInfo, and later calls read that
        /// copy rather than these fields.
        /// </summary>
        string DEVICEINFO = "";
        string CAPTURE = "";

        /// <summary>
        /// Set by the capture worker thread and reset to null at the start of every capture.
        /// </summary>
        mantra.device.reg.aadhaar.framework.PidData _PidData = null;
        mantra.device.reg.aadhaar.framework.PidOptions _PidOptions = null;

        eAuthPRILARIO.clsAuthParam param = null;

        /// <summary>
        /// These three values are snapshots of SessionData taken when the form is constructed.
        /// Calls that pass the token field keep the value from that moment, while calls that read
        /// SessionData.Token directly see later changes.
        /// </summary>
        string mobile = eAuthPRILARIO.Model.SessionData.MobileNo;
        string token = eAuthPRILARIO.Model.SessionData.Token;
        string mandiId = eAuthPRILARIO.Model.SessionData.MandiId;
        #endregion

        /// <summary>
        /// groupBox1, the search panel, stays hidden until a device has been discovered. The IP
        /// label filled here from the session is replaced by the public IP once Load runs.
        /// </summary>
        public farmerSearch()
        {
            InitializeComponent();
            groupBox1.Visible = false;
            lblname.Text = eAuthPRILARIO.Model.SessionData.ar_username;
            lblIpaddress.Text =  eAuthPRILARIO.Model.SessionData.IPAdress;
            lblMandi.Text = eAuthPRILARIO.Model.SessionData.MandiName;
        }

        /// <summary>
        /// Scans ports 11100 to 11120 on the loopback address and keeps the first service that
        /// reports READY. It then reads that device's DEVICEINFO and checks the device's modality
        /// against the selected authentication type. The scan is synchronous on the UI thread.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Clearing both lists keeps lstRds ids aligned with combo indices: a rescan numbers
            // devices from 0 again.
            cmbAVDM.Items.Clear();
            lstRds.Clear();
            string url = "http://127.0.0.1:";
            string activeRD = "";

            try
            {
                for (int port = 11100; port <= 11120; port++)
                {
                    textBox2.Text = "Discovering RD Service on Port : " + port.ToString();
                    // The scan blocks the UI thread, so these calls let textBox2 repaint with the
                    // current port while the loop runs.
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();

                    string _url = url + port.ToString();

                    try
                    {
                        string method = "RDSERVICE";

                        string err = "";
                        // Uses the custom RDSERVICE verb. A non-empty err means nothing answered
                        // usefully on this port, and the next port is tried.
                        string res = service.Get(_url, method, ref err, 30);

                        if (string.IsNullOrEmpty(err))
                        {
                            activeRD = _url;
                            eAuthPRILARIO.Response.RDService resInfo = (eAuthPRILARIO.Response.RDService)xmlUtils.Deserialize(typeof(eAuthPRILARIO.Response.RDService), res);
                            // Takes the DEVICEINFO and CAPTURE paths from the reply's interface
                            // list. If an id is absent, the field keeps whatever an earlier port
                            // set.
                            for (int i = 0; i < resInfo.rdInterface.Count; i++)
                            {
                                if (resInfo.rdInterface[i].id == "DEVICEINFO")
                                {
                                    DEVICEINFO = resInfo.rdInterface[i].path;
                                }
                                if (resInfo.rdInterface[i].id == "CAPTURE")
                                {
                                    CAPTURE = resInfo.rdInterface[i].path;
                                }
                            }


                            if (resInfo.status == "READY")
                            {
                                // id = lstRds.Count() gives 0 for the first device, which matches
                                // the index it gets in cmbAVDM just below.
                                eAuthPRILARIO.clsRDs rdDevice = new eAuthPRILARIO.clsRDs()
                                {
                                    id = lstRds.Count(),
                                    name = resInfo.info,
                                    status = resInfo.status,
                                    path = _url,
                                    capture = CAPTURE,
                                    deviceInfo = DEVICEINFO,
                                    xml = res
                                };
                                lstRds.Add(rdDevice);
                                cmbAVDM.Items.Add(new eAuthPRILARIO.ComboboxItem()
                                {
                                    Text = "(" + resInfo.status + ") " + resInfo.info,
                                    Value = rdDevice.id.ToString()
                                });
                                // Setting port to 11120 lets the for-increment take it to 11121
                                // and end the loop, so at most one READY service is ever listed.
                                port = 11120;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                textBox2.Text = "";
                if (lstRds.Count > 0)
                {
                    // Setting SelectedIndex raises cmbAVDM_SelectedIndexChanged_1, which fetches
                    // DEVICEINFO on its own; the block below fetches it again for the same device.
                    cmbAVDM.SelectedIndex = 0;
                    groupBox1.Visible = true;

                    int Id = cmbAVDM.SelectedIndex;

                    var device = lstRds.Find(n => n.id == Id);

                    string err = "";
                    string method = "DEVICEINFO";
                    // device.path plus device.deviceInfo forms the full URL, for example the
                    // loopback base with port 11100 followed by the relative DEVICEINFO path.
                    string res = service.Get(device.path + device.deviceInfo, method, ref err, 30);
                    txtDvcInfo.Text = res;

                    DeviceDriverInfo resInfo = (DeviceDriverInfo)xmlUtils.Deserialize(typeof(DeviceDriverInfo), res);
                    dpId = resInfo.dpId;
                    mi = resInfo.mi;
                    mc = resInfo.mc;
                    rdsId = resInfo.rdsId;
                    rdsVer = resInfo.rdsVer;
                    dc = resInfo.dc;

                    // The serial number comes from the srno entry in the additional params and is
                    // null if absent. It is later sent with InsertAuthRequest as the device id.
                    SessionData.DeviceSrNo = resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "srno")?.value;

                    // The capture button label follows the modality_type the device reports; any
                    // other value leaves the label unchanged.
                    if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Finger")
                    {
                        btnCapture.Text = "Capture Fingure";
                    }
                    if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Iris")
                    {
                        btnCapture.Text = "Capture Eye Scan";
                    }

                    // A device whose modality does not match the chosen type has its combo items
                    // cleared. That sets SelectedIndex to -1, so btnCapture_Click then answers
                    // "Select Device". lstRds still holds the entry.
                    if (comboAuthType.Text == "Biometric")
                    {
                        if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Iris")
                        {
                            cmbAVDM.Items.Clear();
                            MessageBox.Show("Please connect Biometric Device", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            cmbAVDM.Text = "";
                           
                        }
                    }
                    else if (comboAuthType.Text == "IRIS")
                    {
                        if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Finger")
                        {
                            cmbAVDM.Items.Clear();
                            MessageBox.Show("Please connect IRIS Device", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            cmbAVDM.Text = "";
                        }
                    }
                    else
                    {
                        // Any other authentication type, such as the OTP item that
                        // checkMandiForOTP can add, clears the device list, so capture cannot
                        // proceed.
                        cmbAVDM.Items.Clear();
                    }
                }
                else
                {
                    MessageBox.Show("No Device found", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    groupBox1.Visible = false;
                    cmbAVDM.Items.Clear();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void cmbAVDM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = Convert.ToInt32(cmbAVDM.SelectedValue);
                var device = lstRds.Find(n => n.id == Id);

                if (device != null)
                {
                    txtDvcInfo.Text = device.xml;
                }
                else
                {
                    MessageBox.Show("Service discovery failed, please try again");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Starts a new farmer search. It first clears the session ids left from a previous farmer,
        /// then loads the farmer details, the representatives and the pending gate passes for the
        /// chosen crop, one after another.
        /// </summary>
        private async void GetRecord_Button_Click_1(object sender, EventArgs e)
        {
            SessionData.ReprsentativeId = "";
            SessionData.RepresentativeName = "";
            SessionData.AuthId = "";
            SessionData.Farmerid = "";
            string searchValue = search_textBox.Text.Trim();

            // When comboCrop has no data source because GetMSPCrop returned nothing, SelectedValue
            // is null and becomes "0", so the search stops with "No Crop Selected", just as it
            // does for the "-Select Crop-" placeholder.
            string crop = (comboCrop.SelectedValue ?? "0").ToString().Trim();
            if (string.IsNullOrEmpty(searchValue))
            {
                MessageBox.Show("Enter details in search field ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if(crop == "0")
            {
                MessageBox.Show("No Crop Selected ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ApiService api = new ApiService();
            var data = await api.GetFarmerDetail(eAuthPRILARIO.Model.SessionData.Token, searchValue);

            if (data!= null && data.Count > 0)
            {
                gridFarmerDetail.DataSource = data;
                DataTable dt = ToDataTable(data);

                // Only the first returned row is used. The Farmerid column exists because
                // ToDataTable names columns after the model's properties.
                eAuthPRILARIO.Model.SessionData.Farmerid = dt.Rows[0]["Farmerid"].ToString();

                var representative = await api.GetRepresentative(token, searchValue);

                if (representative == null || representative.Count == 0)
                {
                    MessageBox.Show("No Representative Available For this Farmer ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // An empty or null result is still bound so that representatives from the
                    // previous search no longer show.
                    representative_comboBox.DataSource = representative;
                    representative_comboBox.DisplayMember = "representativeName";
                    representative_comboBox.ValueMember = "id";
                }
                else
                {
                    // The "-Select-" entry with id 0 sits at index 0, which is why
                    // btnproceed_Click rejects SelectedIndex <= 0. That check also catches -1, the
                    // index of an empty list.
                    representative.Insert(0, new eAuthPRILARIO.Model.Representative { id = 0, representativeName = "-Select-" });

                    representative_comboBox.DataSource = representative;
                    representative_comboBox.DisplayMember = "representativeName";
                    representative_comboBox.ValueMember = "id";
                }

                // Gate passes are filtered by the farmer found above, the mandi from the session
                // and the selected crop id.
                var pendingGatePass = await api.GetPendingGatePassByFarmerMandi(dt.Rows[0]["Farmerid"].ToString(),eAuthPRILARIO.Model.SessionData.MandiId,comboCrop.SelectedValue.ToString());
                gridGatePass.DataSource = pendingGatePass;
                // The unbound checkbox column is added once and kept across searches; the Contains
                // check stops a second Select column from being inserted on each new search.
                if (!gridGatePass.Columns.Contains("Select"))
                {
                    DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                    chk.Name = "Select";
                    chk.HeaderText = "Select";
                    gridGatePass.Columns.Insert(0, chk);    
                }
            }
            else
            {
                gridFarmerDetail.DataSource = null;
                MessageBox.Show("No Farmer Exists with the Given Details ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Makes the Select checkboxes behave like radio buttons: clicking one unchecks all the
        /// others, so exactly one gate pass row is marked. The header row (RowIndex -1) is ignored.
        /// </summary>
        private void gridGatePass_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == gridGatePass.Columns["Select"].Index && e.RowIndex >= 0)
            {
                foreach (DataGridViewRow row in gridGatePass.Rows)
                {
                    if (row.Index != e.RowIndex)
                    {
                        row.Cells["Select"].Value = false;
                    }
                }

                gridGatePass.Rows[e.RowIndex].Cells["Select"].Value = true;
            }
        }
    


        /// <summary>
        /// Checks that a representative and a gate pass are selected. It then loads the chosen
        /// representative by id into the session and into the hidden uid box, and opens the capture
        /// panel with only Capture enabled, so Authenticate cannot run before a capture succeeds.
        /// </summary>
        private async void btnproceed_Click(object sender, EventArgs e)
        {

            if(representative_comboBox.SelectedIndex<=0)
            {
                MessageBox.Show("Please Select Farmer/Representative to authenticate");
                return;
            }
            bool isSelected = false;
            DataGridViewRow selectedRow;
            foreach (DataGridViewRow row in gridGatePass.Rows)
            {
                // Convert.ToBoolean treats an unset (null) cell as false, so rows that were never
                // clicked count as unselected.
                if (Convert.ToBoolean(row.Cells["Select"].Value))
                {
                    isSelected = true;
                    selectedRow = row; 
                    break;
                }
            }

            if (!isSelected)
            {
                MessageBox.Show("Please select GatePass ID", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string searchValue = search_textBox.Text.Trim();
            // The SelectedItem is the Representative bound in GetRecord_Button_Click_1; index 0
            // has already been excluded, so the id is a real one.
            int representativeID = ((eAuthPRILARIO.Model.Representative)representative_comboBox.SelectedItem).id;
            ApiService api = new ApiService();
            var data = await api.GetRepresentative(eAuthPRILARIO.Model.SessionData.Token, representativeID);
            if (data != null && data.Count > 0)
            {
                if (representativeID > 0)
                {
                    DataTable dt = ToDataTable(data);
                    foreach (DataRow row in dt.Rows)
                    {
                        // row["Id"] and row["RepresentativeName"] resolve even if the properties
                        // differ in case, because DataTable column lookup by name falls back to a
                        // case-insensitive match. If several rows come back, the last one wins.
                        eAuthPRILARIO.Model.SessionData.ReprsentativeId = row["Id"].ToString();
                        textBox1.Text = row["RepresentativeName"].ToString();
                        eAuthPRILARIO.Model.SessionData.RepresentativeName = row["RepresentativeName"].ToString();
                        // txtuid becomes the uid attribute of the authrequest built by readxml or
                        // readxmlForIris.
                        txtuid.Text = row["uid"].ToString();
                    }
                    groupBox2.Visible = true;
                    btnCapture.Enabled = true;
                    button1.Enabled = false;
                }

            }
            else
            {
                groupBox2.Visible = false;
                MessageBox.Show("No record found");
            }
        }

        /// <summary>
        /// Captures a PID block on a background thread. It posts PidOptions to the device's CAPTURE
        /// path, stores the XML in txtPidData, and registers the attempt through InsertAuthRequest.
        /// The reference number and auth id that come back let button1_Click finish the
        /// authentication.
        /// </summary>
        private async void btnCapture_Click(object sender, EventArgs e)
        {

            bool isSelected = false;
            DataGridViewRow selectedRow = null;

            foreach (DataGridViewRow row in gridGatePass.Rows)
            {
                if (Convert.ToBoolean(row.Cells["Select"].Value))
                {
                    isSelected = true;
                    selectedRow = row;
                    break;
                }
            }
            if (!isSelected)
            {
                MessageBox.Show("Please select GatePass ID", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This repeats the crop check from the search, because the crop may have been changed
            // back to the placeholder after Get Record.
            if (comboCrop.SelectedValue.ToString().Trim() == "0")
            {
                MessageBox.Show("No Crop Selected ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
           

            // The combo index doubles as the lstRds id, as set up during discovery. It is -1 when
            // the list was cleared, for example after an authentication type change or a modality
            // mismatch.
            int Id = cmbAVDM.SelectedIndex;
            if (Id >= 0)
            {

                try
                {

                    _PidOptions = null;
                    _PidData = null;

                    textBox2.Text = "";
                    
                    // Disabling the button prevents a second capture from starting while the
                    // device is busy; the worker's finally re-enables it.
                    btnCapture.Enabled = false;
                    btnCapture.Refresh();



                    // The device POST can block for up to the capture timeout, so it runs off the
                    // UI thread. Control values such as comboAuthType.Text and
                    // comboCrop.SelectedValue are read directly inside it, and Load has set
                    // CheckForIllegalCrossThreadCalls to false.
                    System.Threading.Thread trd = new System.Threading.Thread(delegate ()
                    {
                        try
                        {
                            {

                                _PidOptions = new PidOptions();
                                _PidOptions.ver = "1.0";
                                _PidOptions.opts = new Opts();
                                _PidOptions.opts.env = "P";
                                _PidOptions.opts.posh = BiometricPosition.UNKNOWN.ToString();
                                // "Biometric" asks for one finger and no iris. Every other text,
                                // IRIS included, asks for one iris and no finger.
                                if (comboAuthType.Text.Trim() == "Biometric")
                                {
                                    _PidOptions.opts.fCount = "1";
                                    _PidOptions.opts.fType = "2";
                                    _PidOptions.opts.iType = "0";
                                    _PidOptions.opts.iCount = "0";
                                }
                                else
                                {
                                    _PidOptions.opts.fCount = "0";
                                    _PidOptions.opts.fType = "0";
                                    _PidOptions.opts.iType = "1";
                                    _PidOptions.opts.iCount = "1";
                                    _PidOptions.opts.format = "0";
                                }
                                
                                _PidOptions.opts.pCount = "0";
                                _PidOptions.opts.timeout = "10000";
                                _PidOptions.opts.pidVer = "2.0";

                                string str_PidOptions = xmlUtils.Serialize(typeof(PidOptions), _PidOptions);
                                UI(() => { txtPidOptions.Text = str_PidOptions; txtPidOptions.Refresh(); });

                                var device = lstRds.Find(n => n.id == Id);


                                string err = "";
                                string method = "CAPTURE";
                                // The custom CAPTURE verb sends the serialized options as the
                                // body. A non-empty err stops the worker, and the finally still
                                // re-enables Capture.
                                string pidDataXML = service.Post(device.path + device.capture, method, str_PidOptions, ref err, 30);

                                if (!string.IsNullOrEmpty(err))
                                {
                                    MessageBox.Show(err);
                                    return;
                                }

                                UI(() => { txtPidData.Text = pidDataXML; txtPidData.Refresh(); });

                                DoEvent();

                                _PidData = (PidData)xmlUtils.Deserialize(typeof(PidData), pidDataXML);
                                if (_PidData == null || _PidData.resp == null)
                                {
                                    MessageBox.Show("Error in deserialization of PidData");
                                    return;
                                }

                                // An errCode other than "0" is a device-side failure; its code and
                                // errInfo are shown and nothing is sent to the server.
                                if (_PidData.resp.errCode != null && _PidData.resp.errCode != "0")
                                {
                                    MessageBox.Show("Err: " + _PidData.resp.errCode + " (" + _PidData.resp.errInfo + ")");
                                    return;
                                }

                                ApiService api = new ApiService();
                                string _token = eAuthPRILARIO.Model.SessionData.Token;
                                string _Farmerid = eAuthPRILARIO.Model.SessionData.Farmerid;
                                string _RepresentativeId = eAuthPRILARIO.Model.SessionData.ReprsentativeId;
                                string _RepresentativeName = eAuthPRILARIO.Model.SessionData.RepresentativeName;
                                string _Mandiid = eAuthPRILARIO.Model.SessionData.MandiId;
                                string _ActionRecoderID = eAuthPRILARIO.Model.SessionData.ar_welvizoid;
                                string _AuthenticationType = comboAuthType.Text;
                                // These cells are read by column name, so the pending gate pass
                                // model must expose properties with exactly these names. A null
                                // cell gives a null string.
                                string _gatepassId = selectedRow.Cells["GatePassID"].Value?.ToString();
                                string _gatePassNo = selectedRow.Cells["GatePassNumber"].Value?.ToString();
                                string _gatePassDateTime = selectedRow.Cells["GateEntryTime"].Value?.ToString();
                                string _gatepassWeight = selectedRow.Cells["GatePassQty"].Value?.ToString();
                                string _commodityID = comboCrop.SelectedValue.ToString();
                                string _deviceID = eAuthPRILARIO.Model.SessionData.DeviceSrNo;
                                // Stored so that button1_Click can save the authenticated gate
                                // pass after the AUA reply.
                                eAuthPRILARIO.Model.SessionData.GatePassID = _gatepassId;

                                // The lambda is async and passed as an Action, so Invoke returns
                                // at its first await. The worker then goes on to its finally and
                                // re-enables Capture before InsertAuthRequest finishes; the
                                // success branch disables Capture again.
                                UI(async () =>
                                {
                                    try
                                    {
                                        var result = await api.InsertAuthRequest(_token, _Farmerid, _RepresentativeId, _RepresentativeName,
                                            _Mandiid, _ActionRecoderID, _AuthenticationType, _gatepassId, _gatePassDateTime,
                                            _gatepassWeight, _commodityID,_gatePassNo,_deviceID);

                                        if (result != null && result.Count > 0)
                                        {
                                            DataTable dt = ToDataTable(result);
                                            // newAuthId is the record that UpdateAuthResponse
                                            // updates later. generatedReferenceNo is saved for
                                            // SaveAuthGatePass.
                                            eAuthPRILARIO.Model.SessionData.AuthId = dt.Rows[0]["newAuthId"].ToString();
                                            MessageBox.Show("Fingure Captured Successfully with Reference No." + dt.Rows[0]["generatedReferenceNo"].ToString() + ". Proceed for final submission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            btnCapture.Enabled = false;
                                            // Enabling Authenticate only after a reference number
                                            // exists enforces the order capture, then
                                            // authenticate.
                                            button1.Enabled = true;
                                            SessionData.BiometricRefrenceNo = dt.Rows[0]["generatedReferenceNo"].ToString();


                                        }
                                        else
                                        {
                                            MessageBox.Show("Error while generating Reference Number");
                                        }


                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString());
                                    }
                                });

                                UI(() => { button1.Refresh(); });


                            }


                            // groupBox1 is made visible again after every capture attempt that
                            // reaches this point, so the search panel stays usable.
                            UI(() => { groupBox1.Visible = true; groupBox1.Refresh(); });
                            return;
                        }

                        catch (Exception ep)
                        {
                            MessageBox.Show(ep.ToString());
                        }
                        finally
                        {
                            UI(() => { btnCapture.Enabled = true; btnCapture.Refresh(); });

                        }
                    });

                    trd.IsBackground = true;
                    trd.Start();


                   

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                MessageBox.Show("Select Device", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Wraps the captured PID XML in an authrequest and posts it synchronously to AUTH_URL. It
        /// parses the authresponse, stores it through UpdateAuthResponse and, on status "y", saves
        /// the gate pass authentication and resets the form for the next farmer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Disabled at once, so a second click cannot send a duplicate request. Only the "n"
            // branch re-enables Capture for a retry.
            button1.Enabled = false;

            string auth_xml = "";
            if (comboAuthType.Text == "Biometric")
            {
                // XDocument.ToString leaves out the declaration, so it is added here in front of
                // the string that readxml returns.
                auth_xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?> " + readxml(txtPidData.Text);
            }
            else
            {
                auth_xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?> " + readxmlForIris(txtPidData.Text);

            }


            string certFilePath = Application.StartupPath + "\\file"+ "\\uidai_auth_prod.cer";
            string certFilePath1 = Application.StartupPath + "\\uidai_auth_prod.cer";

            try
            {
                string xmlOut = string.Empty;

                PID_Main pid = new PID_Main();

                XmlDocument doc3 = new XmlDocument();
                // Parsing auth_xml first means malformed XML throws here and lands in the catch
                // before any network request is made.
                doc3.LoadXml(auth_xml);
                WebRequest request = null; //HttpWebRequest

                // ServicePointManager settings are process-wide and affect every later
                // HttpWebRequest in the application, not only this one.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls12;

                request = WebRequest.Create(AUTH_URL);

                request.Method = "POST";

                request.ContentType = "application/xml"; // content type

                //Get Stream object
                StreamWriter dataStream = new StreamWriter(request.GetRequestStream());

                dataStream.WriteLine(auth_xml);
                dataStream.Close();

                // GetResponse throws WebException for most error statuses, and that reaches the
                // outer catch. A non-OK status that does not throw shows nothing and leaves
                // Authenticate disabled.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The whole body is loaded into memory here, so the async work below can still
                    // use it after the using block disposes the response.
                    var responseXml = XDocument.Load(response.GetResponseStream());
                    ApiService api = new ApiService();
                    UI(async () =>
                    {
                        try
                        {
                            XDocument doc = XDocument.Parse(responseXml.ToString());

                            string AuthResponse = responseXml.ToString();

                            var root = doc.Element("authresponse");
                            string ID = SessionData.AuthId;
                            string status = root.Attribute("status")?.Value;
                            string asaType = root.Element("asaType")?.Value;
                            string TxnID = root.Element("auth")?.Attribute("txn")?.Value;
                            string TransactionStatus = root.Element("auth")?.Attribute("status")?.Value;
                            string message = "";
                            // Only a failed transaction ("n") carries a message to show. For any
                            // status other than "y" or "n", the else branch shows an empty
                            // message.
                            if (TransactionStatus == "n")
                                message = root.Element("message")?.Value;

                            string errorCode = root.Element("error")?.Value;

                            // The raw reply, the transaction status, the txn id, the message and
                            // the error code are stored against the auth id saved during capture.
                            // A false result stops the rest of the flow.
                            var result = await api.UpdateAuthResponse(token, ID, AuthResponse,
                                TransactionStatus, TxnID, message, errorCode);

                            if (result)
                            {

                                if (TransactionStatus == "y")
                                {
                                    string GatePassID = SessionData.GatePassID;
                                    string FarmerID = SessionData.Farmerid;
                                    string BiometricRefrenceNo = SessionData.BiometricRefrenceNo;
                                    string BiometricType = comboAuthType.Text;
                                    string UpdatedByUserID = SessionData.ar_welvizoid;
                                    string Reprsentativename = textBox1.Text;

                                    // Records the authenticated gate pass. res.success then
                                    // decides whether the user sees Result or the server's
                                    // message.
                                    WelvizoAuthAPIResponse res = await api.SaveAuthGatePass(GatePassID, FarmerID, BiometricRefrenceNo, BiometricType,UpdatedByUserID, SessionData.MandiId,Reprsentativename);

                                      string success = res.success.ToString();
                                      string message1 = "";
                                    if (!res.success)
                                    {
                                        message1 = res.message.ToString();
                                    }
                                    string GatePassNumber = "";
                    
                                    string GateEntryTime = "";
                                    string BiometricDate = "";
                                    string BiometricRefrenceNo1 = "";
                                    string IsBiometricVerified = "";
                                    string BiometricType1 = "";
                                    string Result = "";
                                    // When the response has no data, every detail becomes null, so
                                    // SaveWelvizoAuthResponse still runs and logs at least the
                                    // success flag and the message.
                                    if (res.responseData != null)
                                    {
                                         AuthGatePassData data1 = res.responseData;
                                        GatePassNumber = data1.GatePassNumber;
                                        GateEntryTime = data1.GateEntryTime;
                                        IsBiometricVerified = data1.IsBiometricVerified.ToString();
                                        BiometricDate = data1.BiometricDate;
                                        BiometricRefrenceNo1 = data1.BiometricRefrenceNo;
                                        BiometricType1 = data1.BiometricType;
                                        Result = data1.Result;
                                    }
                                    else
                                    {
                                        GatePassNumber = null;
                                        GateEntryTime = null;
                                        BiometricDate = null;
                                        BiometricRefrenceNo1 = null;
                                        IsBiometricVerified = null;
                                        BiometricType1 = null;
                                        Result = null;
                                    }
                                
                                    var response1 = await api.SaveWelvizoAuthResponse(token, GatePassID, GatePassNumber,
                                        FarmerID, GateEntryTime, BiometricDate, IsBiometricVerified, BiometricRefrenceNo1, BiometricType1,
                                        success, Result,message1,Reprsentativename);

                                    SessionData.ReprsentativeId = "";
                                    SessionData.RepresentativeName = "";
                                    SessionData.AuthId = "";
                                    // Index 0 is the "-Select-" entry, so Proceed cannot be
                                    // clicked again for the same representative without a new
                                    // choice.
                                    representative_comboBox.SelectedIndex = 0;
                                    groupBox2.Visible = false;

                                    if (res.success)
                                    {
                                        MessageBox.Show(Result, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        MessageBox.Show(message1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }

                                    // Clears every id carried through SessionData and unbinds the
                                    // grids and lists, so the next farmer search starts from an
                                    // empty state.
                                    SessionData.ReprsentativeId = "";
                                    SessionData.RepresentativeName = "";
                                    SessionData.AuthId = "";
                                    SessionData.Farmerid = "";
                                    SessionData.GatePassID = "";
                                    groupBox2.Visible = false;
                                    representative_comboBox.DataSource = null;
                                    gridFarmerDetail.DataSource = null;
                                    search_textBox.Text = "";
                                    gridGatePass.DataSource = null;

                                }
                                else
                                {
                                    MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // A failed match allows only a fresh capture, since the old
                                    // PID block cannot be submitted again.
                                    btnCapture.Enabled = true;
                                    button1.Enabled = false;
                                }

                            }
                            else
                            {
                                MessageBox.Show("Error. Please Try Again");
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Processes pending window messages fifteen times in a row. The capture worker calls it
        /// after posting the PID XML to the text box.
        /// </summary>
        private void DoEvent()
        {
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
            Application.DoEvents();
        }
        /// <summary>
        /// Marshals an action to the form's thread through Invoke when called from the worker, and
        /// runs it inline otherwise. Invoke blocks the caller until the action returns, or, for
        /// async lambdas, until their first await.
        /// </summary>
        private void UI(Action action)
        {
            if (this.InvokeRequired) this.Invoke(action); else action.Invoke();
        }

        /// <summary>
        /// Load turns off cross-thread checks for the capture worker and shows the public IP. It
        /// then starts loading crops and checking OTP availability, and selects the first
        /// authentication type.
        /// </summary>
        private async void farmerSearch_Load_1(object sender, EventArgs e)
        {
            CheckForIllegalCrossThreadCalls = false;
            try
            {
                // An unreachable or unconfigured PublicIpUrl only shows a message; loading the
                // form continues.
                lblIpaddress.Text = await GetPublicIP();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           
            // Both calls are async void and not awaited, so they run concurrently with the rest of
            // Load and may finish after it.
            getMSPCrop();
            checkMandiForOTP();

            // Index 0 is "Biometric". Selecting it raises comboAuthType_SelectedIndexChanged,
            // which clears any device list.
            comboAuthType.SelectedIndex = 0;



        }
        /// <summary>
        /// Binds the crop list with a "-Select Crop-" entry whose CommodityID is "0" at the top;
        /// the search and capture handlers treat "0" as no crop selected. An empty or null result
        /// leaves the combo unbound.
        /// </summary>
        public async void getMSPCrop()
        {
            ApiService api = new ApiService();
            var data = await api.GetMSPCrop(eAuthPRILARIO.Model.SessionData.Token);
            if (data != null && data.Count > 0)
            {
                data.Insert(0, new eAuthPRILARIO.Model.mspCropModel { CommodityID = "0", CommodityName = "-Select Crop-" });

                comboCrop.DataSource = data;
                comboCrop.DisplayMember = "CommodityName";
                comboCrop.ValueMember = "CommodityID";
            }


        }
        /// <summary>
        /// Adds "OTP" as a third authentication type only when the server reports the session's
        /// mandi as allowed.
        /// </summary>
        public async void checkMandiForOTP()
        {
            ApiService api = new ApiService();
            var data = await api.getmandiAllowedForOTP(eAuthPRILARIO.Model.SessionData.Token, eAuthPRILARIO.Model.SessionData.MandiId);
            if(data==true)
            {
                comboAuthType.Items.Add("OTP");
            }

        }

        private async void representative_comboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Converts a list into a DataTable with one column per public instance property, named and
        /// typed after it. Nullable&lt;T&gt; is reduced to T because DataColumn does not accept
        /// Nullable types; for example an int? property becomes an Int32 column. An empty list
        /// gives a table with columns but no rows, which is why callers check Count before reading
        /// Rows[0].
        /// </summary>
        public DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            //Get all the properties
            PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in Props)
            {
                //Defining type of data column gives proper data table 
                var type = (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType);
                //Setting column names as Property names
                dataTable.Columns.Add(prop.Name, type);
            }
            foreach (T item in items)
            {
                var values = new object[Props.Length];
                for (int i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
        /// <summary>
        /// Turns a PidData document into an authrequest for finger authentication. Resp is dropped,
        /// DeviceInfo is renamed DeviceData, and the remaining children are placed under
        /// SubAuaData. For example, a root holding Resp, DeviceInfo and Data yields SubAuaData
        /// holding DeviceData and Data.
        /// </summary>
        public string readxml(string xml)
        {
            XDocument xdoc = XDocument.Parse(xml);
            xdoc.Root.Element("Resp")?.Remove();

            XElement deviceInfo = xdoc.Root.Element("DeviceInfo");
            if (deviceInfo != null)
            {
                deviceInfo.Name = "DeviceData";
            }

            IEnumerable<XElement> headerElements = xdoc.Root.Elements();

            XElement subAuaData = new XElement("SubAuaData");
            // Adding elements that already have a parent makes LINQ to XML clone them. The copies
            // go into SubAuaData, and xdoc itself is discarded afterwards.
            subAuaData.Add(xdoc.Root.Elements()); // move all remaining child elements

            // All attributes are fixed literals except uid, which comes from the hidden txtuid set
            // in btnproceed_Click. The iris variant differs only in idc and bt.
            XElement root = new XElement("authrequest",
              
                new XAttribute("uid", txtuid.Text),
                new XAttribute("rc", "Y"),
                new XAttribute("tid", "registered"),
                new XAttribute("subaua", "SUBAUA_CODE"),
                new XAttribute("ip", "NA"),
                new XAttribute("fdc", "NC"),
                new XAttribute("idc", "NA"),
                new XAttribute("udc", "78-2B-CB-8D-93-F1"),
                new XAttribute("lot", "P"),
                new XAttribute("lov", "110002"),
                new XAttribute("deptId", "DEPT_ID"),
                new XAttribute("serviceId", "SERVICE_ID"),
                new XAttribute("consent", "Y"),
                new XAttribute("bt", "FMR,FIR"),
                subAuaData
            );

            XDocument xdoc1 = new XDocument(
                new XDeclaration("1.0", "UTF-8", "yes"),
                root
            );

            // The declaration given to XDeclaration is not part of ToString's output;
            // button1_Click adds it separately.
            return xdoc1.ToString();
        }
        /// <summary>
        /// Same transformation as readxml, for iris captures; only the idc and bt attribute values
        /// differ.
        /// </summary>
        public string readxmlForIris(string xml)
        {
            XDocument xdoc = XDocument.Parse(xml);
            xdoc.Root.Element("Resp")?.Remove();

            XElement deviceInfo = xdoc.Root.Element("DeviceInfo");
            if (deviceInfo != null)
            {
                deviceInfo.Name = "DeviceData";
            }

            IEnumerable<XElement> headerElements = xdoc.Root.Elements();

            XElement subAuaData = new XElement("SubAuaData");
            subAuaData.Add(xdoc.Root.Elements()); // move all remaining child elements

            XElement root = new XElement("authrequest",

                new XAttribute("uid", txtuid.Text),
                new XAttribute("rc", "Y"),
                new XAttribute("tid", "registered"),
                new XAttribute("subaua", "SUBAUA_CODE"),
                new XAttribute("ip", "NA"),
                new XAttribute("fdc", "NC"),
                new XAttribute("idc", "Iris"),
                new XAttribute("udc", "78-2B-CB-8D-93-F1"),
                new XAttribute("lot", "P"),
                new XAttribute("lov", "110002"),
                new XAttribute("deptId", "DEPT_ID"),
                new XAttribute("serviceId", "SERVICE_ID"),
                new XAttribute("consent", "Y"),
                new XAttribute("bt", "IIR"),
                subAuaData
            );

            XDocument xdoc1 = new XDocument(
                new XDeclaration("1.0", "UTF-8", "yes"),
                root
            );

            return xdoc1.ToString();
        }

        /// <summary>
        /// Returns the raw response body from the configured PublicIpUrl. Network or configuration
        /// errors propagate to the caller, which is the catch in Load.
        /// </summary>
        public async Task<string> GetPublicIP()
        {
            using (HttpClient client = new HttpClient())
            {
                return await client.GetStringAsync(System.Configuration.ConfigurationManager.AppSettings["PublicIpUrl"]);
            }
        }

        private void gridGatePass_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Reloads DEVICEINFO for the selected device and refreshes the driver fields, the session
        /// device serial and the capture button label. When the items are cleared, the index is -1
        /// and Find returns null, so the method returns without contacting the device.
        /// </summary>
        private void cmbAVDM_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            int Id = cmbAVDM.SelectedIndex;

            var device = lstRds.Find(n => n.id == Id);
            if (device == null)
            {
                return;
            }

            string err = "";
            string method = "DEVICEINFO";
            string res = service.Get(device.path + device.deviceInfo, method, ref err, 30);
            txtDvcInfo.Text = res;

            DeviceDriverInfo resInfo = (DeviceDriverInfo)xmlUtils.Deserialize(typeof(DeviceDriverInfo), res);
            dpId = resInfo.dpId;
            mi = resInfo.mi;
            mc = resInfo.mc;
            rdsId = resInfo.rdsId;
            rdsVer = resInfo.rdsVer;
            dc = resInfo.dc;

            SessionData.DeviceSrNo = resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "srno")?.value;

            if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Finger")
            {
                btnCapture.Text = "Capture Fingure";
            }
            if (resInfo.AdditionalInfo.Params.FirstOrDefault(p => p.name == "modality_type")?.value == "Iris")
            {
                btnCapture.Text = "Capture Eye Scan";
            }

        }

        /// <summary>
        /// Switching the authentication type throws away the discovered devices, so the user has to
        /// reconnect and btnConnect_Click checks the device's modality against the new type.
        /// </summary>
        private void comboAuthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbAVDM.Items.Clear();
            cmbAVDM.Text = "";
            lstRds.Clear();
        }
    }
}
