/*
 * Checks an identifier and a name against a remote service, logs the outcome to the database and
 * returns a short result string. CheckUIDWithName first asks PID_Main to build an encrypted block
 * from the name and a certificate file; if that reports an error, its error text is the result.
 * Otherwise it posts an XML authrequest to the AuaUrl setting plus a fixed path and reads the
 * authresponse. Status "200" saves the outcome through SaveDemoAuthLog and returns its IsExists
 * column; status "500" or any exception returns "562", and any other status returns an empty
 * string.
 */
using System;
using System.Web;
using System.Xml;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;
using System.Configuration;
using Bhardwaj;
using DemoOptHelperLib;

namespace DemoAuth
{
    public class clsDemo
    {
        /// <summary>
        /// Read when the instance is constructed, so a missing "constring" entry throws there,
        /// outside the try in CheckUIDWithName.
        /// </summary>
        string ConnString = ConfigurationManager.ConnectionStrings["constring"].ToString();
        public string CheckUIDWithName(string uid, string name)
        {
            // Stays empty unless one of the branches below sets it.
            string strResult = "";
            string strResponseXml = "";
            string strStatus = "";
            // Needs a live HttpContext, and it runs before the try, so failures here reach the
            // caller.
            string inputfile = HttpContext.Current.Server.MapPath("~/uidai_auth_prod.cer");
            try
            {
                string authStatus = "";
                string errInfo = "";
                string txn = "";
                string strAsaType = "";
                string strErrMsg = "";
                PID_Main pIdObj = new PID_Main();
                // Only the trimmed name is passed; uid is not part of this block.
                Auth_Elements authelementOutput = pIdObj.GenerateEncryptrdPIDBlockString("", name.Trim(), "", inputfile);

                if (authelementOutput.GetErr() == true)
                {
                    strResult = authelementOutput.GetErrInfo();
                }

                else
                {
                    string SessionKey = authelementOutput.GetSessionKey();
                    string pidData = authelementOutput.GetPidData();
                    string HMAC = authelementOutput.GetHmac();

                    // SecurityElement.Escape turns quotes, ampersands and angle brackets into
                    // entities, so a name such as O'Neil becomes O&apos;Neil and cannot break the
                    // attribute markup.
                    string reqXml = "<authrequest uid=\"" + SecurityElement.Escape(uid.Trim()) + "\" " + "rc=\"Y\" tid=\"\" subaua=\"YOUR_SUBAUA_CODE\" ip=\"NA\" fdc=\"NA\" idc=\"NA\" udc=\"78-2B-CB-8D-93-F1\" lot=\"P\" lov=\"110002\">"
                       + "<Pi ms=\"E\" name=\"" + SecurityElement.Escape(name.Trim()) + "\" />"
                     + "</authrequest>";

                    XmlDocument xmlDoc = new XmlDocument();
                    // Malformed XML throws XmlException here, which the catch turns into "562".
                    xmlDoc.LoadXml(reqXml);

                    // These ServicePointManager settings are process-wide and affect every later
                    // request in the application.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.DefaultConnectionLimit = 9999;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
                    string ekycURL = ConfigurationManager.AppSettings["AuaUrl"] + "/api/aua/demo/pi";
                    WebRequest request = WebRequest.Create(ekycURL);
                    request.Method = "POST";
                    request.ContentType = "application/xml";
                    StreamWriter se = new StreamWriter(request.GetRequestStream());
                    se.WriteLine(reqXml);
                    // Closing flushes the body and must come before GetResponse.
                    se.Close();

                    // Error HTTP statuses usually throw WebException, which ends in "562".
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        XDocument doc = XDocument.Load(response.GetResponseStream());
                        strResponseXml = doc.ToString();

                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(strResponseXml);
                        // If the element is absent, indexing gives null, the attribute access
                        // throws and the result becomes "562".
                        strStatus = xml.GetElementsByTagName("authresponse")[0].Attributes["status"].Value;

                        if (strStatus == "200")
                        {
                            authStatus = xml.GetElementsByTagName("auth")[0].Attributes["status"].Value;
                            // Only a failed auth carries message and error; otherwise strErrMsg
                            // and errInfo stay empty.
                            if (authStatus == "n")
                            {
                                strAsaType = xml.GetElementsByTagName("asaType")[0].InnerXml;
                                strErrMsg = xml.GetElementsByTagName("message")[0].InnerXml;
                                errInfo = xml.GetElementsByTagName("error")[0].InnerXml;
                                txn = xml.GetElementsByTagName("auth")[0].Attributes["txn"].Value;
                            }
                            else
                            {
                                strAsaType = xml.GetElementsByTagName("asaType")[0].InnerXml;
                                txn = xml.GetElementsByTagName("auth")[0].Attributes["txn"].Value;
                            }

                            DataSet ds1 = new DataSet();
                            SqlParameter[] param = new SqlParameter[8];
                            // uid and name go to the log untrimmed, unlike in the request.
                            param[0] = new SqlParameter("@AadharNo", uid);
                            param[1] = new SqlParameter("@NAME", name);
                            param[2] = new SqlParameter("@STATUS", authStatus);
                            param[3] = new SqlParameter("@Txn", txn);
                            param[4] = new SqlParameter("@AsaType", strAsaType);
                            param[5] = new SqlParameter("@MESSAGE", strErrMsg);
                            param[6] = new SqlParameter("@ERROR", errInfo);
                            param[7] = new SqlParameter("@Flag", "Save");
                            ds1 = DBActions.ExecuteDataset(ConnString, CommandType.StoredProcedure, "SaveDemoAuthLog", param);
                            // An empty result set throws on Rows[0] and is caught as "562".
                            strResult = ds1.Tables[0].Rows[0]["IsExists"].ToString();
                        }
                        else if (strStatus == "500")
                        {
                            strResult = "562";
                        }
                    }
                }
            }
            catch (Exception)
            {
                strResult = "562";
            }
            return strResult;
        }
    }
}
