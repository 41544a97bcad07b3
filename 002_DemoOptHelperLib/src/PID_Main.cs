/*
 * Builds a Pid XML block from demographic text and/or an OTP, encrypts it and returns the parts in
 * an Auth_Elements. Inputs are checked first: a blank demographic and OTP together, a blank
 * certificate path, or a missing file each end in an error result. Otherwise an Encryptor for the
 * certificate makes a session key and RSA-encrypts it. That key then AES-GCM-encrypts both the XML
 * and its SHA-256 hash, and the outputs are Base64-encoded. Any exception becomes an error result
 * carrying its message.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DemoOptHelperLib
{
    public class PID_Main
    {
        /// <summary>
        /// This method does not throw to the caller: every path returns an Auth_Elements, and on
        /// failure GetErr is true and the four data fields are null.
        /// </summary>
        public Auth_Elements GenerateEncryptrdPIDBlockString(String argDemoStr, String argOtpString, String argWadhStr, String argUIDAIPubCerPath)
        {
            Auth_Elements ret = new Auth_Elements();
            String wadh = "";
            String demo = "";
            String pv = "";
            try
            {
                // This fails only when both inputs are null or whitespace; either one alone is
                // enough to continue.
                if ((argDemoStr == null || argDemoStr.Trim().Equals("")))
                {
                    if ((argOtpString == null || argOtpString.Trim().Equals("")))
                    {
                        ret.SetErr(true);
                        ret.SetErrInfo("Please Provide Any One Value (`Demographic` OR `OTP`).");
                        ret.SetPidData(null);
                        ret.SetSessionKey(null);
                        ret.SetHmac(null);
                        ret.SetCi(null);
                        return ret;
                    }
                }



                if ((argUIDAIPubCerPath == null || argUIDAIPubCerPath.Trim().Equals("")))
                {
                    ret.SetErr(true);
                    ret.SetErrInfo("Please Provide Proper UIDAI Public Key Certificate Path.");
                    ret.SetPidData(null);
                    ret.SetSessionKey(null);
                    ret.SetHmac(null);
                    ret.SetCi(null);
                    return ret;
                }


                // Checking here gives a missing file its own message instead of the Encryptor's
                // wrapped certificate exception.
                if ((System.IO.File.Exists(argUIDAIPubCerPath) == false))
                {
                    ret.SetErr(true);
                    ret.SetErrInfo("UIDAI Public Key Certificate Does Not EXISTS On Provided Path.");
                    ret.SetPidData(null);
                    ret.SetSessionKey(null);
                    ret.SetHmac(null);
                    ret.SetCi(null);
                    return ret;
                }
                // A blank wadh stays empty, which still writes wadh="" into the Pid element.
                if ((argWadhStr != null && argWadhStr.Trim().Equals("") == false))
                {
                    wadh = argWadhStr;
                }

                if ((argDemoStr != null && argDemoStr.Trim().Equals("") == false))
                {
                    // Text that already starts with "<Demo" and ends with "</Demo>" after trimming
                    // is used untrimmed, as given. Anything else, such as a bare Pi element, is
                    // wrapped in Demo tags.
                    if ((argDemoStr.Trim().StartsWith("<Demo") == true && argDemoStr.Trim().EndsWith("</Demo>") == true))
                    {
                        demo = argDemoStr;
                    }
                    else
                    {
                        demo = "<Demo>" + argDemoStr + "</Demo>";
                    }
                }
                else
                {
                    demo = "";
                }
                if ((argOtpString != null && argOtpString.Trim().Equals("") == false))
                {
                    // The OTP is inserted into the attribute exactly as given.
                    pv = "<Pv otp =\"" + argOtpString + "\"/>";
                }
                else
                {
                    pv = "";
                }


                Encryptor encMain = new Encryptor(argUIDAIPubCerPath);
                // This is local time in the form yyyy-MM-ddTHH:mm:ss. The same string becomes the
                // ts attribute and the source of the GCM nonce and associated data, so it must be
                // at least 16 bytes.
                string timeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace(" ", "T");

                string piddatastr = "<Pid ts=\"" + timeStamp + "\" ver=\"2.0\" wadh=\"" + wadh + "\">";
                piddatastr += demo;
                piddatastr += pv;
                piddatastr += "</Pid>";


                byte[] piddata = System.Text.Encoding.UTF8.GetBytes(piddatastr);
                // One session key serves both the PID data and the hash encryption, and only its
                // RSA-encrypted form leaves this method.
                byte[] skey = encMain.generateSessionKey();
                byte[] encskey = encMain.encryptUsingPublicKey(skey);
                String ci = encMain.getCertificateIdentifier();

                byte[] encdata = encMain.encryptUsingSessionKey(skey, piddata, timeStamp);


                // The hash is taken over the plaintext XML bytes, not the ciphertext, and its
                // encrypted form carries no timestamp prefix.
                byte[] hmac = new SHA256CryptoServiceProvider().ComputeHash(piddata);
                byte[] enchmac = encMain.encryptUsingSessionKeyNoAdd(skey, hmac, timeStamp);



                ret.SetErr(false);
                ret.SetErrInfo(null);
                ret.SetPidData(Convert.ToBase64String(encdata));
                ret.SetSessionKey(Convert.ToBase64String(encskey));
                ret.SetHmac(Convert.ToBase64String(enchmac));
                ret.SetCi(ci);
                return ret;
            }

            catch (Exception ex)
            {
                // Encryptor failures arrive here with their stage prefix, for example the PID
                // block encryption message, and become the error text.
                ret.SetErr(true);
                ret.SetErrInfo(ex.Message);
                ret.SetPidData(null);
                ret.SetSessionKey(null);
                ret.SetHmac(null);
                ret.SetCi(null);
                return ret;
            }
        }
    }
}
