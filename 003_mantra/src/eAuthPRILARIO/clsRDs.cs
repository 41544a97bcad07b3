/*
 * Holds one record's fields, each starting at 0 or an empty string so none is null.
 */
namespace eAuthPRILARIO
{
    class clsRDs
    {
        public int id=0;
        public string status="";
        public string name="";
        public string path="";
        public string deviceInfo="";
        public string capture="";
        public string xml = "";
    }
}
