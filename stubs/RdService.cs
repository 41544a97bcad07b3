// Stand-in for the RD service of a fingerprint or iris device on 127.0.0.1:11100. It answers the
// RDSERVICE, DEVICEINFO and CAPTURE methods; a capture gives random bytes for Skey, Hmac and Data,
// and an error when the PidOptions ask for the other modality.
using System;
using System.Net;
using System.Xml.Linq;

namespace Stubs
{
    class RdService
    {
        readonly string modality;
        readonly Random random = new Random();

        public RdService(string modality)
        {
            this.modality = modality;
        }

        string DeviceInfo => "<DeviceInfo dpId=\"STANDIN.DP\" rdsId=\"STANDIN." + modality.ToUpper() + ".001\" rdsVer=\"1.0.0\" mi=\"STANDIN-" + modality.ToUpper() + "\" mc=\"" + RandomBase64(64) + "\" dc=\"7a4f2c1e-0000-4000-8000-000000000001\">"
            + "<additional_info><Param name=\"srno\" value=\"SN-" + modality.ToUpper() + "-1001\" /><Param name=\"modality_type\" value=\"" + modality + "\" /></additional_info></DeviceInfo>";

        string RandomBase64(int length)
        {
            byte[] bytes = new byte[length];
            random.NextBytes(bytes);
            return Convert.ToBase64String(bytes);
        }

        public Reply Handle(HttpListenerRequest request, string body)
        {
            switch (request.HttpMethod)
            {
                case "RDSERVICE":
                    return Reply.Xml("<RDService status=\"READY\" info=\"Stand-in " + modality + " RD service\"><Interface id=\"DEVICEINFO\" path=\"/rd/info\" /><Interface id=\"CAPTURE\" path=\"/rd/capture\" /></RDService>");
                case "DEVICEINFO":
                    return Reply.Xml(DeviceInfo);
                case "CAPTURE":
                    XElement opts = XDocument.Parse(body).Root.Element("Opts");
                    string fCount = (string)opts.Attribute("fCount") ?? "0", iCount = (string)opts.Attribute("iCount") ?? "0";
                    if ((modality == "Finger" ? iCount : fCount) != "0")
                        return Reply.Xml("<PidData><Resp errCode=\"720\" errInfo=\"Wrong modality for this " + modality + " device\" /></PidData>");
                    // Whatever the PidOptions ask, pCount is 0 and nmPoints and qScore are fixed;
                    // the counts and types are echoed from Opts, and the reply comes at once
                    // without waiting for a finger or eye as a real capture does.
                    return Reply.Xml("<PidData><Resp errCode=\"0\" errInfo=\"Capture Success\" fCount=\"" + fCount + "\" fType=\"" + (string)opts.Attribute("fType") + "\" iCount=\"" + iCount
                        + "\" iType=\"" + (string)opts.Attribute("iType") + "\" pCount=\"0\" nmPoints=\"42\" qScore=\"80\" />" + DeviceInfo
                        + "<Skey ci=\"20461208\">" + RandomBase64(256) + "</Skey><Hmac>" + RandomBase64(48) + "</Hmac><Data type=\"X\">" + RandomBase64(512) + "</Data></PidData>");
            }
            return new Reply { Status = 405, ContentType = "text/plain", Body = "Unknown method" };
        }
    }
}
