/*
 * Runs a name check on page load through clsDemo.CheckUIDWithName with fixed arguments, then
 * branches on whether the returned code equals "y".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security;
using System.Security.Cryptography;

namespace DemoAuth
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            clsDemo obj = new clsDemo();
            string result = obj.CheckUIDWithName("uid", "name");
            // Any other value, including "562" or an empty string, goes to the failure branch.
            if (result == "y")
            {
                // Success Case
            }
            else
            {
                //Failure Case
            }
        }
    }
}
