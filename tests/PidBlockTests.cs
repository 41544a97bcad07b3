using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DemoOptHelperLib;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Xunit;

public class PidBlockTests
{
    /// <summary>
    /// The certificate is loaded as exportable so that its public part can be written out and its
    /// private key used for decryption.
    /// </summary>
    static readonly X509Certificate2 StandIn = new X509Certificate2("uidai_stand_in.pfx", "test", X509KeyStorageFlags.Exportable);

    /// <summary>
    /// Only the public certificate goes to the temporary file, never the private key.
    /// </summary>
    static string WriteCertificate()
    {
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, StandIn.Export(X509ContentType.Cert));
        return path;
    }

    /// <summary>
    /// AES-GCM with a 128-bit tag, using parameters taken from the end of the UTF-8 timestamp.
    /// </summary>
    static byte[] GcmDecrypt(byte[] key, byte[] cipherText, string ts)
    {
        byte[] tsBytes = Encoding.UTF8.GetBytes(ts);
        byte[] iv = new byte[12], aad = new byte[16];
        // For a 19-byte timestamp, the IV is bytes 7 to 18 and the additional data is bytes 3 to
        // 18.
        Array.Copy(tsBytes, tsBytes.Length - 12, iv, 0, 12);
        Array.Copy(tsBytes, tsBytes.Length - 16, aad, 0, 16);
        GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
        cipher.Init(false, new AeadParameters(new KeyParameter(key), 128, iv, aad));
        byte[] plain = new byte[cipher.GetOutputSize(cipherText.Length)];
        int len = cipher.ProcessBytes(cipherText, 0, cipherText.Length, plain, 0);
        // DoFinal checks the tag and throws on a mismatch, so a wrong key, timestamp or ciphertext
        // fails the test here.
        cipher.DoFinal(plain, len);
        return plain;
    }

    [Fact]
    public void BuildsAnEncryptedPidBlockThatTheCertificateKeyOpens()
    {
        Auth_Elements block = new PID_Main().GenerateEncryptrdPIDBlockString("<Pi ms=\"E\" name=\"Ravi\"/>", "123456", "", WriteCertificate());

        Assert.False(block.GetErr(), block.GetErrInfo());
        // The false flag selects PKCS#1 v1.5 padding rather than OAEP; 32 bytes means an AES-256
        // key.
        byte[] skey = ((RSACryptoServiceProvider)StandIn.PrivateKey).Decrypt(Convert.FromBase64String(block.GetSessionKey()), false);
        Assert.Equal(32, skey.Length);

        byte[] data = Convert.FromBase64String(block.GetPidData());
        // The first 19 bytes are the timestamp in plain text, and the rest is ciphertext followed
        // by the tag.
        string ts = Encoding.UTF8.GetString(data, 0, 19);
        byte[] body = new byte[data.Length - 19];
        Array.Copy(data, 19, body, 0, body.Length);
        byte[] pid = GcmDecrypt(skey, body, ts);
        // The decrypted PID must match this XML exactly, spacing included.
        Assert.Equal("<Pid ts=\"" + ts + "\" ver=\"2.0\" wadh=\"\"><Demo><Pi ms=\"E\" name=\"Ravi\"/></Demo><Pv otp =\"123456\"/></Pid>", Encoding.UTF8.GetString(pid));

        // The HMAC field is the SHA-256 of the plaintext PID, encrypted under the same key and
        // timestamp.
        byte[] hmac = GcmDecrypt(skey, Convert.FromBase64String(block.GetHmac()), ts);
        Assert.Equal(SHA256.Create().ComputeHash(pid), hmac);
        // The ci value is the certificate's expiry date formatted as yyyyMMdd.
        Assert.Equal(StandIn.NotAfter.ToString("yyyyMMdd"), block.GetCi());
    }

    /// <summary>
    /// Each row is an input the encryptor refuses, paired with its exact error text; no PID data is
    /// produced.
    /// </summary>
    [Theory]
    [InlineData("", "", "cert", "Please Provide Any One Value (`Demographic` OR `OTP`).")]
    [InlineData("", "123456", "", "Please Provide Proper UIDAI Public Key Certificate Path.")]
    [InlineData("", "123456", "/nonexistent/uidai_auth_prod.cer", "UIDAI Public Key Certificate Does Not EXISTS On Provided Path.")]
    public void RefusesWhatItCannotEncrypt(string demo, string otp, string certPath, string error)
    {
        Auth_Elements block = new PID_Main().GenerateEncryptrdPIDBlockString(demo, otp, "", certPath);

        Assert.True(block.GetErr());
        Assert.Equal(error, block.GetErrInfo());
        Assert.Null(block.GetPidData());
    }
}
