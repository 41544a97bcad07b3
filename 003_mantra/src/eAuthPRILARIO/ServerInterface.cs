/*
 * Sends one HTTP request per call and returns the response body as a string, reporting failure
 * through the error parameter rather than by throwing. Both methods set error to "Not Executed"
 * first and clear it to an empty string once the body is read. On any exception they store the
 * exception text and return an empty result. Post also writes the xml argument as the request
 * body.
 */
using System.Net;
using System;
using System.IO;


namespace eAuthPRILARIO
{
    class ServerInterface
    {
        public string Get(string url, string verb, ref string error, int timeout = 30)
        {
            string result = "";
            error = "Not Executed";

            try
            {
                HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myWebRequest.Method = verb;
                myWebRequest.ContentType = "text/xml";
                // timeout is in seconds; the default of 30 becomes 30000 milliseconds.
                myWebRequest.Timeout = timeout * 1000;

                using (StreamWriter streamWriter = new StreamWriter(myWebRequest.GetRequestStream())) { }

                // GetResponse throws for a non-success status, so such replies land in the catch
                // block with an empty result.
                HttpWebResponse myWebResponse = (HttpWebResponse)myWebRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(myWebResponse.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                    error = "";
                }

            }
            catch (System.Exception Ex)
            {
                error = Ex.ToString();
                return result;
            }

            return result;
        }

        public string Post(string url, string verb, string xml, ref string error, int timeout = 30)
        {
            string result = "";
            error = "Not Executed";

            try
            {
                HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myWebRequest.Method = verb;
                myWebRequest.ContentType = "text/xml";
                myWebRequest.Timeout = timeout * 1000;

                
                // The writer is disposed before GetResponse, which flushes the xml into the
                // request stream and closes it so the request can complete.
                using (StreamWriter streamWriter = new StreamWriter(myWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(xml);
                }

                HttpWebResponse myWebResponse = (HttpWebResponse)myWebRequest.GetResponse();
                using (StreamReader streamReader = new StreamReader(myWebResponse.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                    error = "";
                }

            }
            catch (System.Exception Ex)
            {
                error = Ex.ToString();
                return result;
            }

            return result;
        }
    }
}
