/*
 * Holds the result of one PID-block build: the Base64 PID data, session key and hash strings, the
 * ci value, and an error flag with its message. PID_Main sets all six fields on every return path.
 */
namespace DemoOptHelperLib {
    public class Auth_Elements {
        private string encPidData;
        private string encSessionKey;
        private string encHmac;
        private string ci;
        private bool isErr;
        private string errInfo;
        public void SetPidData(string argVal) { encPidData = argVal; }

        public string GetPidData() { return encPidData; }

        public void SetSessionKey(string argVal) { encSessionKey = argVal; }

        public string GetSessionKey() { return encSessionKey; }

        public void SetHmac(string argVal) { encHmac = argVal; }

        public string GetHmac() { return encHmac; }

        public void SetCi(string argVal) { ci = argVal; }

        public string GetCi() { return ci; }

        /// <summary>
        /// When PID_Main sets this to true, the four data fields are null and the error text holds
        /// the reason.
        /// </summary>
        public void SetErr(bool argVal) { isErr = argVal; }

        public bool GetErr() { return isErr; }

        public void SetErrInfo(string argVal) { errInfo = argVal; }

        public string GetErrInfo() { return errInfo; }
    }
}
