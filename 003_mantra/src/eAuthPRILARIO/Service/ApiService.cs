/*
 * Calls the portal and gate-pass web APIs. GetToken obtains the bearer token that every other
 * portal call except checkAppVersion takes as its first argument, while the gate-pass calls send a
 * fixed client-secret header instead. Requests go out as query strings, form-encoded fields or
 * JSON bodies. Each reply is deserialized with Newtonsoft.Json into a wrapper, and its payload,
 * success flag or responseData is returned. Apart from the three URLs read from app settings, no
 * state is kept between calls.
 */
using eAuthPRILARIO.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace eAuthPRILARIO.Service
{
    /// <summary>
    /// Client for two services: the portal API at Url, which uses a bearer token from GetToken, and
    /// the gate-pass API at WelvizoUrl, which uses an X-Client-Secret header. Each call creates and
    /// disposes its own HttpClient. Calls made with GetStringAsync throw on a non-success status.
    /// Calls made with GetAsync or PostAsync parse whatever body comes back, whatever the status.
    /// </summary>
    public class ApiService
    {
        /// <summary>
        /// Both portal URLs are the PortalUrl setting plus a fixed path. If the setting is missing,
        /// string concatenation treats null as empty and the field becomes just the path, for
        /// example "/api/EAuth".
        /// </summary>
        string tokenUrl = ConfigurationManager.AppSettings["PortalUrl"] + "/api/token/createtoken";
        string Url = ConfigurationManager.AppSettings["PortalUrl"] + "/api/EAuth";

        /// <summary>
        /// No path is appended here; each gate-pass method adds its own "/api/..." route.
        /// </summary>
        string WelvizoUrl = ConfigurationManager.AppSettings["WelvizoUrl"];

        /// <summary>
        /// Posts the fixed credentials as JSON to tokenUrl and returns payload.access_token from
        /// the reply. The status code is not checked, so a rejected login fails only when the
        /// parsed object or its payload is null, with a NullReferenceException.
        /// </summary>
        public async Task<string> GetToken()
        {
            using (HttpClient client = new HttpClient())
            {
                // Prepare the request body
                var request = new TokenRequest
                {
                    username = "<USERNAME>",
                    password = "<PASSWORD>",
                    deptkey = "<DEPT_KEY>"
                };

                string json = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                // Call the GetToken API
                HttpResponseMessage response = await client.PostAsync(tokenUrl, content);
                // The body is read whatever the status code, so a login failure with a JSON error
                // body reaches the deserializer instead of throwing here.
                string result = await response.Content.ReadAsStringAsync();

                // Deserialize response
                TokenResponse token = JsonConvert.DeserializeObject<TokenResponse>(result);

                // Return the access token
                return token.payload.access_token;
            }
        }

        /// <summary>
        /// Looks up the mandis linked to a mobile number with a GET. The mobile value goes into the
        /// query string as given, without URL encoding, and only payload is returned.
        /// </summary>
        public async Task<List<Mandi>> GetMandiAssigned(string token, string mobile)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/GetMandiByMobile?mobile={mobile}";
                string response = await client.GetStringAsync(url);

                // If the body is the JSON literal null, DeserializeObject returns null and reading
                // payload throws a NullReferenceException.
                var result = JsonConvert.DeserializeObject<MandiResponse>(response);
                return result.payload;
            }
        }

        /// <summary>
        /// Asks the portal to send an OTP for the mobile and auction recorder. The query always
        /// carries appversion=1.1, independent of any version passed to checkAppVersion.
        /// </summary>
        public async Task<Otp> SendOTP(string token,string mobile, string auctionRecorderId)
        {
            using (HttpClient _httpClient = new HttpClient())
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // For mobile 123 and recorder 7 the request is
                // "{Url}/SendOTP?mobile=123&auctionRecorderId=7&appversion=1.1".
                string apiUrl = $"{Url}/SendOTP?mobile={mobile}&auctionRecorderId={auctionRecorderId}&appversion=1.1";
                string response = await _httpClient.GetStringAsync(apiUrl);
                var result = JsonConvert.DeserializeObject<OtpResponse>(response);
                return result.payload;
            }
        }

        /// <summary>
        /// Posts ar_welvizoid, mobile and otp as form fields and returns the list in the
        /// VerificationResponce payload. The status code is not checked, so what a rejected code
        /// yields depends on the payload the server sends.
        /// </summary>
        public async Task<List<Otp>> ValidateOTP(string token,string ar_welvizoid, string mobile, string otp)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/VerifyAuctionRecorderOTP";

                // FormUrlEncodedContent sends application/x-www-form-urlencoded and encodes each
                // value, unlike the query-string calls above.
                var formData = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("ar_welvizoid", ar_welvizoid),
                    new KeyValuePair<string, string>("mobile", mobile),
                    new KeyValuePair<string, string>("otp", otp)
                });

                HttpResponseMessage response = await client.PostAsync(url, formData);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<VerificationResponce>(json);
                return result.payload;
            }
        }
        /// <summary>
        /// Finds representatives by a free-form value sent as the value query parameter. The int
        /// overload below sends an id parameter instead, and both read the same
        /// RepresentativeResponse.
        /// </summary>
        public async Task<List<Representative>> GetRepresentative(string token,string value)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/GetRepresentative?value={value}";
                string response = await client.GetStringAsync(url);

                var result = JsonConvert.DeserializeObject<RepresentativeResponse>(response);
                return result.payload;
            }
        }

        /// <summary>
        /// Same lookup keyed by numeric id; for example id 42 requests
        /// "{Url}/GetRepresentative?id=42".
        /// </summary>
        public async Task<List<Representative>> GetRepresentative(string token,int id)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/GetRepresentative?id={id}";
                string response = await client.GetStringAsync(url);

                var result = JsonConvert.DeserializeObject<RepresentativeResponse>(response);
                return result.payload;
            }
        }

        /// <summary>
        /// Sends no Authorization header, so it can run before GetToken. It returns the success
        /// flag of the reply, which is read even when the HTTP status is an error.
        /// </summary>
        public async Task<bool> checkAppVersion(string appname, string appversion)
        {
            using (HttpClient client = new HttpClient())
            {
                string url = $"{Url}/checkAppVersion?appname={appname}&appversion={appversion}";


                HttpResponseMessage response = await client.GetAsync(url);
                string result = await response.Content.ReadAsStringAsync();

                // Deserialize response
                ApiResponse token = JsonConvert.DeserializeObject<ApiResponse>(result);
                // Here the local named token holds the version reply, not a bearer token.
                return token.success;
            }
        }
        /// <summary>
        /// Looks up farmers by a free-form value. The reply must parse as a FarmerResponse, and its
        /// payload list is returned as is.
        /// </summary>
        public async Task<List<FarmerDetail>> GetFarmerDetail(string token,string value)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/GetFarmerDetail?value={value}";
                string response = await client.GetStringAsync(url);
                var result = JsonConvert.DeserializeObject<FarmerResponse>(response);
                return result.payload;
            }
        }
        /// <summary>
        /// Fetches the MSP crop list with no query parameters. It uses GetAsync, so an error status
        /// with a JSON body still yields that body's payload.
        /// </summary>
        public async Task<List<mspCropModel>> GetMSPCrop(string token)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                string url = $"{Url}/GetMSPCrop";

                HttpResponseMessage response = await client.GetAsync(url);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<MSPCropResponse>(json);
                return result.payload;
            }
        }

        /// <summary>
        /// Posts the six arguments as form fields of the same names and returns the reply's success
        /// flag. The keys here are what the endpoint receives, so renaming one changes the request.
        /// </summary>
        public async Task<bool> UpdateAuthResponse(string token,string ID,  string AuthResponse, string TransactionStatus, string TxnID, string message,string errorCode)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/UpdateAuthResponse";

                var formData = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("ID", ID),
                    new KeyValuePair<string, string>("AuthResponse", AuthResponse),
                    new KeyValuePair<string, string>("TransactionStatus", TransactionStatus),
                    new KeyValuePair<string, string>("TxnID", TxnID),
                                        new KeyValuePair<string, string>("message", message),
                                                            new KeyValuePair<string, string>("errorCode", errorCode)
                });

                HttpResponseMessage response = await client.PostAsync(url, formData);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<ApiResponse>(json);
                return result.success;
            }
        }

        /// <summary>
        /// Posts twelve form fields, one for each argument after token, and returns the
        /// eAuthPayload list from the reply. All values are strings, so callers format dates,
        /// weights and ids themselves.
        /// </summary>
        public async Task<List<eAuthPayload>> InsertAuthRequest(string token,string Farmerid, string RepresentativeId, string RepresentativeName, string Mandiid, string ActionRecoderID, string AuthenticationType,string gatepassId,string gatePassDateTime, string gatepassWeight, string commodityID, string gatePassNo, string deviceID)
        {
            using (HttpClient client = new HttpClient())
            {

                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                string url = $"{Url}/InsertAuthRequest";

                var formData = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("Farmerid", Farmerid),
                    new KeyValuePair<string, string>("RepresentativeId", RepresentativeId),
                    new KeyValuePair<string, string>("RepresentativeName", RepresentativeName),
                    new KeyValuePair<string, string>("Mandiid", Mandiid),
                    new KeyValuePair<string, string>("ActionRecoderID", ActionRecoderID),
                    new KeyValuePair<string, string>("AuthenticationType", AuthenticationType),
                    new KeyValuePair<string, string>("gatepassId", gatepassId),
                    new KeyValuePair<string, string>("gatePassDateTime", gatePassDateTime),
                    new KeyValuePair<string, string>("gatepassWeight", gatepassWeight),
                    new KeyValuePair<string, string>("commodityID", commodityID),
                    new KeyValuePair<string, string>("gatePassNo", gatePassNo),
                    new KeyValuePair<string, string>("deviceID", deviceID),
                });

                HttpResponseMessage response = await client.PostAsync(url, formData);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<eAuthResponce>(json);
                return result.payload;
            }
        }

        /// <summary>
        /// Posts the mobile number as a JSON WelviZoMobileAPIRequest to the gate-pass API and
        /// returns responseData from a WelvizoMandiResponse.
        /// </summary>
        public async Task<List<MandiData>> GetAuctionDetailByMobile(string mobileNo)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Clear();
                // The gate-pass calls carry this X-Client-Secret header and no bearer token, so
                // they do not need GetToken.
                client.DefaultRequestHeaders.Add("X-Client-Secret", "<CLIENT_SECRET>");

                string url = $"{WelvizoUrl}/api/GatePassApi/GetAuctionDetailByMobile";
                // Prepare the request body
                var request = new WelviZoMobileAPIRequest
                {
                    MobileNo = mobileNo                    
                };

                string json = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                // Call the GetAuctionDetailByMobile API
                HttpResponseMessage response = await client.PostAsync(url, content);
                string json1 = await response.Content.ReadAsStringAsync();

                // Deserialize response
                WelvizoMandiResponse result = JsonConvert.DeserializeObject<WelvizoMandiResponse>(json1);

                return result.responseData;
            }
        }

        /// <summary>
        /// Returns the pending gate passes for one farmer, mandi and commodity combination from the
        /// reply's responseData. The three ids travel as strings inside a JSON body, not in the
        /// query string.
        /// </summary>
        public async Task<List<ResData>> GetPendingGatePassByFarmerMandi(string FarmerID,string MandiID,string CommodityID)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Client-Secret", "<CLIENT_SECRET>");

                string url = $"{WelvizoUrl}/api/GatepassApi/GetPendingGatePassByFarmerMandi";

                // Prepare the request body
                var request = new WelviZoAPIRequest
                {
                    FarmerID = FarmerID,
                    MandiID = MandiID,
                    CommodityID = CommodityID
                };

                string json = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                // Call the GetPendingGatePassByFarmerMandi API
                HttpResponseMessage response = await client.PostAsync(url, content);
                string json1 = await response.Content.ReadAsStringAsync();

                // Deserialize response
               WelvizoResponse result = JsonConvert.DeserializeObject<WelvizoResponse>(json1);

                return result.responseData;
            }
        }
        /// <summary>
        /// Unlike the other gate-pass calls, this returns the whole WelvizoAuthAPIResponse rather
        /// than one member, so the caller gets every field of the reply. mandiid is sent as
        /// MFMBMandiID and Representativename as BioMetricPersonName.
        /// </summary>
        public async Task<WelvizoAuthAPIResponse> SaveAuthGatePass(string? GatePassID, string? FarmerID, string? BiometricRefrenceNo, string? BiometricType, string? UpdatedByUserID,string mandiid,string Representativename)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("X-Client-Secret", "<CLIENT_SECRET>");

                string url = $"{WelvizoUrl}/api/GatepassApi/SaveAuthGatePass";

                // Prepare the request body
                var request = new WelviZoSaveAuthRequest
                {
                    GatePassID = GatePassID,
                    FarmerID = FarmerID,
                    BiometricRefrenceNo = BiometricRefrenceNo,
                    BiometricType = BiometricType,
                    UpdatedByUserID = UpdatedByUserID,
                    MFMBMandiID= mandiid,
                    BioMetricPersonName= Representativename
                };

                // The request object goes out as UTF-8 JSON with content type application/json,
                // the same body format as the other two gate-pass calls.
                string json = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                // Call the SaveAuthGatePass API
                HttpResponseMessage response = await client.PostAsync(url, content);
                string json1 = await response.Content.ReadAsStringAsync();

                // Deserialize response
                WelvizoAuthAPIResponse result = JsonConvert.DeserializeObject<WelvizoAuthAPIResponse>(json1);

                return result;
            }
        }

        /// <summary>
        /// Posts the twelve gate-pass and biometric values after token as form fields under their
        /// parameter names, including the ReprsentativeName spelling. Only the reply's success flag
        /// comes back.
        /// </summary>
        public async Task<bool> SaveWelvizoAuthResponse(string token, string GatePassID, string GatePassNumber, string FarmerID, string GateEntryTime, string BiometricDate, string IsBiometricVerified, string BiometricRefrenceNo, string BiometricType, string Success, string Result, string ResponseMsg,string ReprsentativeName)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                string url = $"{Url}/SaveWelvizoAuthResponse";

                var formData = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("GatePassID", GatePassID),
                    new KeyValuePair<string, string>("GatePassNumber", GatePassNumber),
                    new KeyValuePair<string, string>("FarmerID", FarmerID),
                        new KeyValuePair<string, string>("GateEntryTime", GateEntryTime),
                        new KeyValuePair<string, string>("BiometricDate", BiometricDate),
                        new KeyValuePair<string, string>("IsBiometricVerified", IsBiometricVerified),
                        new KeyValuePair<string, string>("BiometricRefrenceNo", BiometricRefrenceNo),
                        new KeyValuePair<string, string>("BiometricType", BiometricType),
                        new KeyValuePair<string, string>("Success", Success),
                        new KeyValuePair<string, string>("Result", Result),
                        new KeyValuePair<string, string>("ResponseMsg", ResponseMsg),
                        new KeyValuePair<string, string>("ReprsentativeName", ReprsentativeName)
                });

                // As in UpdateAuthResponse, the body is read regardless of status.
                HttpResponseMessage response = await client.PostAsync(url, formData);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<ApiResponse>(json);
                return result.success;
            }
        }   
        /// <summary>
        /// Sends mandiid under the query key mandid and returns the reply's success flag. An error
        /// status whose body has success false reads the same as a plain false answer.
        /// </summary>
        public async Task<bool> getmandiAllowedForOTP(string token,string mandiid)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                string url = $"{Url}/getmandiAllowedForOTP?mandid={mandiid}";

                HttpResponseMessage response = await client.GetAsync(url);
                string json = await response.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<ApiResponse>(json);
                return result.success;
            }
        }
    }
}
