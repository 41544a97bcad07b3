using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

// Runs clsDemo inside an ASP.NET application domain over a DemoAuth site, as the page does.
public class ClsDemoHost : MarshalByRefObject
{
    public string CheckUIDWithName(string uid, string name)
    {
        // Gives the call a current request context, as a page request would have, by building one
        // from a SimpleWorkerRequest for WebForm1.aspx whose output goes into a discarded
        // StringWriter.
        HttpContext.Current = new HttpContext(new SimpleWorkerRequest("WebForm1.aspx", "", new StringWriter()));
        return new DemoAuth.clsDemo().CheckUIDWithName(uid, name);
    }
}

// The DemoAuth page against the AUA and SQL Server stand-ins and the host that scripts/test.sh starts.
public class DemoAuthTests
{
    /// <summary>
    /// The site folder is resolved four levels above the test's working directory.
    /// </summary>
    static readonly string Site = Path.GetFullPath("../../../../001_DemoAuth/src");

    /// <summary>
    /// The whole log is read on every call, so assertions also see lines written by earlier tests
    /// in the same run.
    /// </summary>
    static string Log() => File.ReadAllText(Environment.GetEnvironmentVariable("STUBS_LOG"));

    static ClsDemoHost Host(string site)
    {
        // Overwrite is on, so each call replaces the copy left by an earlier call or by another
        // site.
        File.Copy(typeof(ClsDemoHost).Assembly.Location, Path.Combine(site, "bin", "Tests.dll"), true);
        return (ClsDemoHost)ApplicationHost.CreateApplicationHost(typeof(ClsDemoHost), "/", site);
    }

    [Fact]
    public void ThePageAuthenticatesItsUidAndNameAndLogsTheAnswer()
    {
        using (WebClient client = new WebClient())
            Assert.Contains("id=\"form1\"", client.DownloadString("http://127.0.0.1:8081/WebForm1.aspx"));

        Assert.Contains("authrequest uid=uid <Pi ms=\"E\" name=\"name\" />", Log());
        // The transaction id is matched as any run of hex digits after the STANDIN: prefix.
        Assert.Matches("EXEC SaveDemoAuthLog @AadharNo='uid', @NAME='name', @STATUS='n', @Txn='STANDIN:[0-9a-f]+', @AsaType='STAND-IN', @MESSAGE='Invalid Aadhaar Number', @ERROR='998', @Flag='Save'", Log());
    }

    [Fact]
    public void ClsDemoReturnsIsExistsForALoggedAnswerAnd562WhenTheAuaFails()
    {
        ClsDemoHost host = Host(Site);

        Assert.Equal("y", host.CheckUIDWithName("234567890124", "Ram Singh"));
        Assert.Equal("y", host.CheckUIDWithName("234567890124", "Somebody Else"));
        // Unlike 234567890124, this uid is answered n, and the log records error 100 for it.
        Assert.Equal("n", host.CheckUIDWithName("456789012346", "Somebody Else"));
        Assert.Matches("@AadharNo='456789012346', @NAME='Somebody Else', @STATUS='n'.*@ERROR='100'", Log());
        // An empty uid gives 562, the same result as an unreachable AUA.
        Assert.Equal("562", host.CheckUIDWithName("", "Ram Singh"));
        Assert.Equal("Please Provide Any One Value (`Demographic` OR `OTP`).", host.CheckUIDWithName("234567890124", " "));
    }

    [Fact]
    public void ClsDemoReturns562AndLogsNothingWhenTheAuaServerCannotBeReached()
    {
        // The site is copied to a temporary folder so that its Web.config can be edited without
        // touching the real one.
        string site = Path.Combine(Path.GetTempPath(), "demoauth-unreachable");
        Directory.CreateDirectory(Path.Combine(site, "bin"));
        foreach (string file in Directory.GetFiles(Site, "*", SearchOption.AllDirectories))
            File.Copy(file, site + file.Substring(Site.Length), true);
        // Pointing the AUA address at port 9 makes the connection fail.
        File.WriteAllText(Path.Combine(site, "Web.config"), File.ReadAllText(Path.Combine(Site, "Web.config")).Replace("https://127.0.0.1:8443", "https://127.0.0.1:9"));

        Assert.Equal("562", Host(site).CheckUIDWithName("111122223333", "Ram Singh"));
        // No log line may name this uid.
        Assert.DoesNotMatch("@AadharNo='111122223333'", Log());
    }
}
