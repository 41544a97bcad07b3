/*
 * Data shapes for JSON replies from the portal API. ApiService reads a MandiResponse in
 * GetMandiAssigned and an OtpResponse in SendOTP, checks neither success flag, and returns only
 * the payload. Each reply wrapper pairs a success flag and message with that payload.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace eAuthPRILARIO.Model
{
    public class Mandi
    {
        /// <summary>
        /// The JsonProperty names are written out, so these JSON keys stay exactly as given even if
        /// a naming strategy would otherwise rename the properties.
        /// </summary>
        [JsonProperty("MandiId")]
        public int MandiId { get; set; }

        [JsonProperty("MandiName")]
        public string? MandiName { get; set; }
        [JsonProperty("ar_mobile")]
        public string? ar_mobile { get; set; }
        [JsonProperty("ar_welvizoid")]
        public string? ar_welvizoid { get; set; }
        [JsonProperty("ar_username")]
        public string? ar_username { get; set; }
        [JsonProperty("districtName")]
        public string? districtName { get; set; }

    }

    public class MandiResponse
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Mandi> payload { get; set; }
    }


    public class Otp
    {
        public string? mobile { get; set; }
        public string? otp { get; set; }
        public string? message { get; set; }
        public string ar_welvizoid { get; set; }
        public string ar_username { get; set; }
        public string? ar_mobile { get; set; }
        public string dis_code { get; set; }
        /// <summary>
        /// A plain int, so a reply that has no mandiId key leaves it at 0.
        /// </summary>
        public int mandiId { get; set; }
        public string? mandiname { get; set; }
    }
    public class OtpResponse
    {
        public bool success { get; set; }
        public string? message { get; set; }
        public Otp payload { get; set; }
    }
}
