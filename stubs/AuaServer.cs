// Stand-in for the AUA server, a sign-in service: /api/aua/bio/auth takes the authrequest that
// testWindows builds from the device's PidData, /api/aua/demo/pi the one that clsDemo builds.
// Authentication succeeds for a uid among its residents when, for demo, the name matches and, for
// bio, the request carries the device's Data.
using System;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Stubs
{
    class AuaServer
    {
        readonly JObject data;

        public AuaServer(JObject data)
        {
            this.data = data;
        }

        public Reply Handle(HttpListenerRequest request, string body)
        {
            XElement authrequest = XDocument.Parse(body.Trim()).Root;
            string uid = (string)authrequest.Attribute("uid");
            Console.WriteLine("authrequest uid=" + uid + " " + authrequest.Element("Pi"));
            if (string.IsNullOrEmpty(uid))
                return Reply.Xml("<authresponse status=\"500\"><message>uid is missing</message></authresponse>");

            JToken resident = data["residents"].FirstOrDefault(r => (string)r["uid"] == uid);
            string error = null, message = null;
            if (resident == null)
            {
                error = "998";
                message = "Invalid Aadhaar Number";
            }
            else if (request.Url.AbsolutePath == "/api/aua/demo/pi")
            {
                if (!string.Equals(((string)authrequest.Element("Pi")?.Attribute("name") ?? "").Trim(), (string)resident["name"], StringComparison.OrdinalIgnoreCase))
                {
                    error = "100";
                    message = "Pi (basic) attributes of demographic data did not match";
                }
            }
            else if (!authrequest.Descendants("Data").Any(d => d.Value.Trim() != ""))
            {
                error = "300";
                message = "Biometric data did not match";
            }

            string txn = "STANDIN:" + Guid.NewGuid().ToString("N");
            string auth = "<auth status=\"" + (error == null ? "y" : "n") + "\" txn=\"" + txn + "\" /><asaType>STAND-IN</asaType>";
            if (error != null)
                auth += "<message>" + SecurityElement.Escape(message) + "</message><error>" + error + "</error>";
            return Reply.Xml("<authresponse status=\"200\">" + auth + "</authresponse>");
        }
    }
}
