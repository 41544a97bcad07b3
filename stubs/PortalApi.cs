// Stand-in for the portal API (/api/token/createtoken, /api/EAuth/...), the gate-pass API
// (/api/GatepassApi/...) and the public-IP service (/ip). Replies have the shapes of the classes in
// eAuthPRILARIO/Model; what the calls store stays in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Stubs
{
    class PortalApi
    {
        readonly JObject data;
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly Dictionary<string, string> otps = new Dictionary<string, string>();
        readonly Dictionary<string, NameValueCollection> authRequests = new Dictionary<string, NameValueCollection>();
        readonly Dictionary<string, NameValueCollection> outcomes = new Dictionary<string, NameValueCollection>();
        readonly Random random = new Random();

        public PortalApi(JObject data)
        {
            this.data = data;
        }

        static Reply Answer(object payload, string message = "") => Reply.Json(new { success = payload != null, message, payload });

        public Reply Handle(HttpListenerRequest request, string body)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/ip")
                return Reply.Text(request.RemoteEndPoint.Address.ToString());
            if (path == "/api/token/createtoken")
                return CreateToken(JObject.Parse(body));
            if (path.StartsWith("/api/GatepassApi/"))
            {
                if (request.Headers["X-Client-Secret"] != (string)data["credentials"]["clientSecret"])
                    return Reply.Json(new { success = false, message = "Unauthorized" }, 401);
                return GatePass(path.Substring("/api/GatepassApi/".Length), JObject.Parse(body));
            }
            if (!path.StartsWith("/api/EAuth/"))
                return Reply.Json(new { success = false, message = "Not found" }, 404);

            string call = path.Substring("/api/EAuth/".Length);
            NameValueCollection query = request.QueryString;
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            if (call == "checkAppVersion")
                return Reply.Json(new { success = query["appname"] == (string)data["app"]["name"] && query["appversion"] == (string)data["app"]["version"], message = "" });
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
                return Reply.Json(new { success = false, message = "Unauthorized" }, 401);

            switch (call)
            {
                case "GetMandiByMobile": return Answer(MandisOf(query["mobile"]));
                case "SendOTP": return SendOTP(query["mobile"], query["auctionRecorderId"]);
                case "VerifyAuctionRecorderOTP": return VerifyOTP(form["ar_welvizoid"], form["mobile"], form["otp"]);
                case "getmandiAllowedForOTP": return Reply.Json(new { success = data["mandis"].Any(m => (string)m["MandiId"] == query["mandid"] && (bool)m["allowOtp"]), message = "" });
                case "GetMSPCrop": return Answer(data["crops"]);
                case "GetFarmerDetail": return Answer(NullIfEmpty(FarmersOf(query["value"]).ToList()));
                case "GetRepresentative":
                    if (query["id"] != null)
                        return Answer(NullIfEmpty(data["representatives"].Where(r => (string)r["id"] == query["id"]).ToList()));
                    List<string> farmerIds = FarmersOf(query["value"]).Select(f => (string)f["Farmerid"]).ToList();
                    return Answer(NullIfEmpty(data["representatives"].Where(r => farmerIds.Contains((string)r["Farmerid"])).ToList()));
                case "InsertAuthRequest":
                    string authId = (authRequests.Count + 1).ToString();
                    authRequests[authId] = form;
                    return Answer(new[] { new { newAuthID = authId, generatedReferenceNo = "REF" + DateTime.Now.ToString("yyyyMMdd") + authId.PadLeft(5, '0') } });
                case "UpdateAuthResponse":
                    if (!authRequests.TryGetValue(form["ID"] ?? "", out NameValueCollection stored))
                        return Reply.Json(new { success = false, message = "Unknown auth request" });
                    stored.Add(form);
                    return Reply.Json(new { success = true, message = "Auth response updated" });
                case "SaveWelvizoAuthResponse":
                    bool known = data["gatePasses"].Any(g => (string)g["GatePassID"] == form["GatePassID"]);
                    if (known)
                    {
                        outcomes[form["GatePassID"]] = form;
                        Console.WriteLine("gate pass " + form["GatePassID"] + " outcome: " + form["Success"] + " " + form["Result"] + form["ResponseMsg"]);
                    }
                    return Reply.Json(new { success = known, message = known ? "Saved" : "Unknown gate pass" });
            }
            return Reply.Json(new { success = false, message = "Not found" }, 404);
        }

        static List<JToken> NullIfEmpty(List<JToken> list) => list.Count == 0 ? null : list;

        IEnumerable<JToken> FarmersOf(string value) => data["farmers"].Where(f => (string)f["Farmerid"] == value || (string)f["Mobile"] == value);

        JToken RecorderOf(string mobile) => data["recorders"].FirstOrDefault(r => (string)r["ar_mobile"] == mobile);

        List<JToken> MandisOf(string mobile)
        {
            JToken recorder = RecorderOf(mobile);
            if (recorder == null)
                return null;
            return NullIfEmpty(data["mandis"].Where(m => recorder["mandiIds"].Any(id => (int)id == (int)m["MandiId"])).Select(m => (JToken)new JObject(
                new JProperty("MandiId", m["MandiId"]), new JProperty("MandiName", m["MandiName"]), new JProperty("districtName", m["districtName"]),
                new JProperty("ar_mobile", recorder["ar_mobile"]), new JProperty("ar_welvizoid", recorder["ar_welvizoid"]), new JProperty("ar_username", recorder["ar_username"]))).ToList());
        }

        Reply CreateToken(JObject request)
        {
            JToken credentials = data["credentials"];
            if ((string)request["username"] != (string)credentials["username"] || (string)request["password"] != (string)credentials["password"] || (string)request["deptkey"] != (string)credentials["deptkey"])
                return Reply.Json(new { success = false, message = "Invalid credentials" }, 401);
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return Answer(new { access_token = token }, "Token created");
        }

        Reply SendOTP(string mobile, string recorderId)
        {
            List<JToken> mandis = MandisOf(mobile);
            if (mandis == null || (string)mandis[0]["ar_welvizoid"] != recorderId)
                return Reply.Json(new { success = false, message = "No auction recorder with this mobile" });
            string otp = random.Next(100000, 1000000).ToString();
            otps[mobile + "/" + recorderId] = otp;
            // No SMS is sent: the code is only written to this console, although the reply says it
            // was sent.
            Console.WriteLine("SMS to " + mobile + ": your OTP is " + otp);
            string message = "OTP sent to " + mobile;
            return Answer(new { mobile, message, ar_welvizoid = recorderId, mandiId = (int)mandis[0]["MandiId"] }, message);
        }

        Reply VerifyOTP(string recorderId, string mobile, string otp)
        {
            string key = mobile + "/" + recorderId;
            if (!otps.TryGetValue(key, out string sent) || sent != otp)
                return Reply.Json(new { success = false, message = "Invalid OTP", payload = (object)null });
            otps.Remove(key);
            JToken mandi = MandisOf(mobile)[0];
            return Answer(new[] { new { mobile, ar_welvizoid = recorderId, ar_username = (string)mandi["ar_username"], ar_mobile = mobile, mandiId = (int)mandi["MandiId"], mandiname = (string)mandi["MandiName"], dis_code = (string)mandi["districtName"] } });
        }

        Reply GatePass(string call, JObject request)
        {
            switch (call)
            {
                case "GetPendingGatePassByFarmerMandi":
                    var pending = data["gatePasses"].Where(g => (string)g["FarmerID"] == (string)request["FarmerID"] && (string)g["MandiID"] == (string)request["MandiID"]
                        && (string)g["CommodityID"] == (string)request["CommodityID"] && !(bool)g["IsBiometricVerified"])
                        .Select(g => new { GatePassID = (string)g["GatePassID"], GatePassNumber = (string)g["GatePassNumber"], GateEntryTime = (string)g["GateEntryTime"], GatePassQty = (string)g["GatePassQty"] });
                    return Reply.Json(new { success = true, message = "", responseData = pending });
                case "SaveAuthGatePass":
                    JToken gatePass = data["gatePasses"].FirstOrDefault(g => (string)g["GatePassID"] == (string)request["GatePassID"]);
                    if (gatePass == null || (bool)gatePass["IsBiometricVerified"])
                        return Reply.Json(new { success = false, message = gatePass == null ? "Gate pass not found" : "Gate pass already verified" });
                    gatePass["IsBiometricVerified"] = true;
                    string result = "Gate pass " + gatePass["GatePassNumber"] + " verified for " + request["BioMetricPersonName"];
                    return Reply.Json(new { success = true, message = "Saved", responseData = new {
                        GatePassID = (int)gatePass["GatePassID"], GatePassNumber = (string)gatePass["GatePassNumber"], GateEntryTime = (string)gatePass["GateEntryTime"], IsBiometricVerified = true,
                        BiometricDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), BiometricRefrenceNo = (string)request["BiometricRefrenceNo"], BiometricType = (string)request["BiometricType"], Result = result } });
            }
            return Reply.Json(new { success = false, message = "Not found" }, 404);
        }
    }
}
