/*
 * Defines the shapes exchanged as JSON with remote services, plus a static store for values that
 * must outlive a single call. Most response classes share an envelope of success, message and a
 * payload or responseData member. That member is a list except in TokenResponse and
 * WelvizoAuthAPIResponse, where it is one object. Classes with JsonProperty attributes pin their
 * wire keys; the rest take their keys from the property names, so renaming those properties
 * changes the JSON they read or write. SessionData is static, so every caller in the process
 * shares the same values, and each is null until assigned.
 */
using System.Collections.Generic;

namespace eAuthPRILARIO.Model
{
    /// <summary>
    /// Representative Details class.
    /// </summary>
    public class Representative
    {
        /// <summary>
        /// Each attribute fixes the JSON key, so these C# properties can be renamed without
        /// changing what is read from the payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public int id { get; set; }
        [Newtonsoft.Json.JsonProperty("representativeName")]
        public string representativeName { get; set; }
        [Newtonsoft.Json.JsonProperty("mobileNo")]
        public string mobileNo { get; set; }
        [Newtonsoft.Json.JsonProperty("pppid")]
        public string pppid { get; set; }
        [Newtonsoft.Json.JsonProperty("memberID")]
        public string memberID { get; set; }
        [Newtonsoft.Json.JsonProperty("base64Hash")]
        public string base64Hash { get; set; }
        [Newtonsoft.Json.JsonProperty("representativeToken")]
        public string representativeToken { get; set; }
        [Newtonsoft.Json.JsonProperty("uid")]
        public string uid { get; set; }
    }

    /// <summary>
    /// Farmerid is an int here but a string in SessionData, so copying it across needs a
    /// conversion.
    /// </summary>
    public class FarmerDetail
    {
        [Newtonsoft.Json.JsonProperty("Farmerid")]
        public int Farmerid { get; set; }
        [Newtonsoft.Json.JsonProperty("NameEng")]
        public string NameEng { get; set; }
        [Newtonsoft.Json.JsonProperty("FNameEng")]
        public string FNameEng { get; set; }
        [Newtonsoft.Json.JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [Newtonsoft.Json.JsonProperty("PPPid")]
        public string PPPid { get; set; }
        [Newtonsoft.Json.JsonProperty("DistrictName")]
        public string DistrictName { get; set; }

    }

    public class eAuthPayload
    {
        [Newtonsoft.Json.JsonProperty("newAuthID")]
        public string newAuthID { get; set; }
        [Newtonsoft.Json.JsonProperty("generatedReferenceNo")]
        public string generatedReferenceNo { get; set; }
    }

    /// <summary>
    /// Same envelope as FarmerResponse; payload stays null when the JSON carries no payload key.
    /// </summary>
    public class RepresentativeResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Representative> payload { get; set; }
    }

    public class FarmerResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<FarmerDetail> payload { get; set; }
    }

    /// <summary>
    /// Common token class
    /// </summary>

    public static class SessionData
    {
        /// <summary>
        /// Static auto-properties with no locking: a write from any screen or thread replaces the
        /// value for all readers.
        /// </summary>
        public static string MobileNo { get; set; }
        public static string Token { get; set; }
        //Mandi Dasboard Details
        public static string MandiId { get; set; }
        public static string MandiName { get; set; }
        //Farmer verification
        public static string Farmerid { get; set; }
        public static string ReprsentativeId { get; set; }
        public static string RepresentativeName { get; set; }

        //E-Kharid
        public static string ar_welvizoid { get; set; }
        public static string ar_username { get; set; }

        /// <summary>
        /// AuthId, IPAdress and the fields below start as null, so readers must cope with a call
        /// made before they are set.
        /// </summary>
        public static string AuthId { get; set; }
        public static string IPAdress { get; set; }
        /// <summary>
        /// Held as a string. ResData.GatePassID is also a string, but AuthGatePassData.GatePassID
        /// is an int.
        /// </summary>
        public static string GatePassID { get; set; }
        /// <summary>
        /// The misspelled name matches BiometricRefrenceNo in WelviZoSaveAuthRequest and
        /// AuthGatePassData, so values move between them by the same name.
        /// </summary>
        public static string BiometricRefrenceNo { get; set; }

        public static string DeviceSrNo { get; set; }
    }

    /// <summary>
    /// API Model Class
    /// </summary>
    public class TokenRequest
    {
        /// <summary>
        /// Without JsonProperty, these lower-case names are sent as the JSON keys exactly as
        /// written.
        /// </summary>
        public string username { get; set; }
        public string password { get; set; }
        public string deptkey { get; set; }
    }

    public class WelviZoAPIRequest
    {
        public string FarmerID { get; set; }
        public string MandiID { get; set; }
        public string CommodityID { get; set; }
    }

    public class WelviZoMobileAPIRequest
    {
        public string MobileNo { get; set; }
    }

    /// <summary>
    /// Every field is a string, GatePassID included, so an int GatePassID from AuthGatePassData
    /// must be converted before it goes here.
    /// </summary>
    public class WelviZoSaveAuthRequest
    {
        public string GatePassID { get; set; }
        public string FarmerID { get; set; }
        public string BiometricRefrenceNo { get; set; }
        public string BiometricType { get; set; }
        public string UpdatedByUserID { get; set; }
        public string MFMBMandiID { get; set; }
        public string BioMetricPersonName { get; set; }
    }
    /// <summary>
    /// payload is one Payload object here, while ApiResponse expects a list of the same type.
    /// </summary>
    public class TokenResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Payload payload { get; set; }
    }
    public class Payload
    {
        public string access_token { get; set; }
    }

    public class ApiResponse
    {
        public bool success { get; set; }

        public string message { get; set; }

        public List<Payload> payload { get; set; }
    }

    public class WelvizoResponse
    {
        public bool success { get; set; }
        public string message { get; set; }

        /// <summary>
        /// This envelope uses responseData instead of payload, so the JSON must use that key for
        /// the list to fill.
        /// </summary>
        public List<ResData> responseData { get; set; }
    }

    public class ResData
    {
        public string GatePassID { get; set; }
        public string GatePassNumber { get; set; }
        public string GateEntryTime { get; set; }
        public string GatePassQty { get; set; }
    }

    /// <summary>
    /// responseData holds one AuthGatePassData object, not a list as in WelvizoResponse.
    /// </summary>
    public class WelvizoAuthAPIResponse
    {
        public bool success { get; set; }
        public string message { get; set; }

        //Response of Biometric
        public AuthGatePassData responseData { get; set; }
    }

    public class AuthGatePassData
    {
        /// <summary>
        /// An int, so the JSON value must be numeric or convertible to one.
        /// </summary>
        public int GatePassID { get; set; }
        public string GatePassNumber { get; set; }
        public string GateEntryTime { get; set; }
        /// <summary>
        /// A missing key leaves this false, which reads the same as an explicit false.
        /// </summary>
        public bool IsBiometricVerified { get; set; }
        public string BiometricDate { get; set; }
        public string BiometricRefrenceNo { get; set; }
        public string BiometricType { get; set; }
        public string Result { get; set; }

    }

    /// <summary>
    /// Has no message property, so a message key in the JSON is skipped under Newtonsoft's default
    /// handling of unknown members.
    /// </summary>
    public class WelvizoMandiResponse
    {
        public bool success { get; set; }

        public List<MandiData> responseData { get; set; }
    }

    public class MandiData
    {
        [Newtonsoft.Json.JsonProperty("EmployeeName")]
        public string EmployeeName { get; set; }
        [Newtonsoft.Json.JsonProperty("EmployeeLastName")]
        public string EmployeeLastName { get; set; }
        [Newtonsoft.Json.JsonProperty("ApplicationUserId")]
        public string ApplicationUserId { get; set; }
        [Newtonsoft.Json.JsonProperty("MandiId")]
        public string MandiId { get; set; }
        [Newtonsoft.Json.JsonProperty("MandiName")]
        public string MandiName { get; set; }
    }

    public class VerificationResponce
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Otp> payload { get; set; }
    }

    public class eAuthResponce
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<eAuthPayload> payload { get; set; }
    }

    public class MSPCropResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<mspCropModel> payload { get; set; }
    }

    /// <summary>
    /// CommodityID is a string, the same type as WelviZoAPIRequest.CommodityID, so it can be passed
    /// straight through.
    /// </summary>
    public class mspCropModel
    {
        public string CommodityID { get; set; }
        public string CommodityName { get; set; }
    }

}
