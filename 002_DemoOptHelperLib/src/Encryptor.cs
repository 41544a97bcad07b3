/*
 * Wraps the cryptography for one PID block. The constructor loads an X.509 certificate from a file
 * and must succeed before anything else runs. A caller then generates a fresh 256-bit AES key and
 * RSA-encrypts it with the certificate's public key. The same key is passed back in for AES-GCM
 * encryption of payloads, whose 12-byte nonce and 16-byte associated data are cut from a timestamp
 * string. The certificate's expiry date also yields the ci string.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Engines;
using Microsoft.VisualBasic;

namespace DemoOptHelperLib
{
    class Encryptor
    {
        private AesCryptoServiceProvider aesmn;
        private string certExpiryDate;
        private X509Certificate2 cert;
        /// <summary>
        /// Any load failure is rethrown as a plain Exception with a stage prefix, so callers keep
        /// only the message text.
        /// </summary>
        public Encryptor(string uidaiPublicKeyFile)
        {
            try
            {
                cert = new X509Certificate2(X509Certificate2.CreateFromCertFile(uidaiPublicKeyFile));
                certExpiryDate = cert.GetExpirationDateString();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Parsing UIDAI certificate -" + ex.Message);
            }
        }
        /// <summary>
        /// Each call makes a new random key; with KeySize 256 the returned array is 32 bytes. The
        /// provider is also kept in aesmn.
        /// </summary>
        public byte[] generateSessionKey()
        {
            try
            {
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
                aes.KeySize = 256;
                aes.GenerateKey();
                aesmn = aes;
                return aes.Key;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Session Key Generation -" + ex.Message);
            }
        }
        /// <summary>
        /// The second argument false selects PKCS#1 v1.5 padding rather than OAEP. If the
        /// certificate key cannot be cast to RSACryptoServiceProvider, the failure surfaces as the
        /// wrapped exception.
        /// </summary>
        public byte[] encryptUsingPublicKey(byte[] data)
        {
            try
            {
                RSACryptoServiceProvider csp = (RSACryptoServiceProvider)cert.PublicKey.Key;
                return csp.Encrypt(data, false);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Session Key Encryption -" + ex.Message);
            }
        }
        public byte[] encryptUsingSessionKey(byte[] skey, byte[] data, string timeStr)
        {
            try
            {
                // The nonce and associated data are the last 12 and last 16 bytes of the UTF-8
                // timestamp. For a 19-byte yyyy-MM-ddTHH:mm:ss string, the nonce starts at index 7
                // and the associated data at index 3. A string shorter than 16 bytes makes
                // Array.Copy throw.
                byte[] iv = new byte[12];
                byte[] additional = new byte[16];
                byte[] passedVia = Encoding.UTF8.GetBytes(timeStr);
                Array.Copy(passedVia, passedVia.Length - 12, iv, 0, iv.Length);
                Array.Copy(passedVia, passedVia.Length - 16, additional, 0, additional.Length);
                GcmBlockCipher cipher = new GcmBlockCipher(new AesFastEngine());//AES/GCM/NoPadding"
                // 128 is the GCM tag length in bits, so GetOutputSize returns the input length
                // plus 16.
                AeadParameters parameters = new AeadParameters(
                        new KeyParameter(skey),
                        128,
                        iv,
                        additional);

                cipher.Init(true, parameters);
                byte[] cipherText = new byte[cipher.GetOutputSize(data.Length)];
                int len = cipher.ProcessBytes(data, 0, data.Length, cipherText, 0);
                // DoFinal writes any remaining ciphertext and then the tag after the bytes
                // ProcessBytes produced. Without it the output has no tag.
                cipher.DoFinal(cipherText, len);
                // The result is the timestamp bytes followed by ciphertext and tag. With a 19-byte
                // timestamp and N bytes of data, that is 19 + N + 16 bytes.
                byte[] finalBytes = new byte[cipherText.Length + passedVia.Length];
                Array.Copy(passedVia, 0, finalBytes, 0, passedVia.Length);
                Array.Copy(cipherText, 0, finalBytes, passedVia.Length, cipherText.Length);
                return finalBytes;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During PID Block Encryption -" + ex.Message);
            }
        }
        /// <summary>
        /// Same key, nonce and associated data as encryptUsingSessionKey, but only ciphertext and
        /// tag are returned, so a 32-byte input comes back as 48 bytes.
        /// </summary>
        public byte[] encryptUsingSessionKeyNoAdd(byte[] skey, byte[] data, string timeStr)
        {
            try
            {
                byte[] iv = new byte[12];
                byte[] additional = new byte[16];
                byte[] passedVia = Encoding.UTF8.GetBytes(timeStr);
                Array.Copy(passedVia, passedVia.Length - 12, iv, 0, iv.Length);
                Array.Copy(passedVia, passedVia.Length - 16, additional, 0, additional.Length);
                GcmBlockCipher cipher = new GcmBlockCipher(new AesFastEngine());//AES/GCM/NoPadding"
                AeadParameters parameters = new AeadParameters(
                        new KeyParameter(skey),
                        128,
                        iv,
                        additional);

                cipher.Init(true, parameters);
                byte[] cipherText = new byte[cipher.GetOutputSize(data.Length)];
                int len = cipher.ProcessBytes(data, 0, data.Length, cipherText, 0);
                cipher.DoFinal(cipherText, len);

                return cipherText;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During HMAC Encryption -" + ex.Message);
            }
        }
        /// <summary>
        /// Parses the stored expiry string with Convert.ToDateTime under the current culture and
        /// formats it as eight digits: year, month, day.
        /// </summary>
        public String getCertificateIdentifier()
        {
            try
            {
                return Strings.Format(Convert.ToDateTime(this.certExpiryDate),"yyyyMMdd");

            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Parsing Certificate Elements -" + ex.Message);
            }
        }
    }
    
}
