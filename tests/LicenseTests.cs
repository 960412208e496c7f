/*
 * Checks GKitSpread's licence gate. With an empty registry, constructing the control throws
 * LicenseException. Under the trial edition, exactly one of five renders carries the
 * remaining-days alert.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TORTELIO.GKit.Web.Spreadsheet;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void WithoutLicenceOrTrialEntryCreatingASpreadThrows()
    {
        // Mono reads MONO_REGISTRY_PATH once a domain, so a new domain sees an empty registry.
        string saved = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        // A fresh, uniquely named directory serves as a registry with no licence or trial entry.
        string empty = Path.Combine(Path.GetTempPath(), "gkit-empty-registry-" + Guid.NewGuid());
        Directory.CreateDirectory(empty);
        AppDomain domain = null;
        try
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", empty);
            // The new domain copies the current setup so that it can load the same test and
            // control assemblies.
            domain = AppDomain.CreateDomain("no-licence", null, AppDomain.CurrentDomain.SetupInformation);
            // CreateSpread runs inside the other domain, so its outcome comes back only as a
            // string stored with SetData under "thrown".
            domain.DoCallBack(CreateSpread);
            Assert.Equal(typeof(LicenseException).FullName, domain.GetData("thrown"));
        }
        finally
        {
            // The finally block restores the variable, so domains created later see the real
            // registry again.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", saved);
            if (domain != null) AppDomain.Unload(domain);
            Directory.Delete(empty, true);
        }
    }

    static void CreateSpread()
    {
        try
        {
            new GKitSpread();
            AppDomain.CurrentDomain.SetData("thrown", "nothing");
        }
        catch (Exception e)
        {
            AppDomain.CurrentDomain.SetData("thrown", e.GetType().FullName);
        }
    }

    [Fact]
    public void TheTrialRenderWritesTheRemainingDaysOnceInFiveRenders()
    {
        var spread = new GKitSpread { ID = "t" };
        spread.CreateTableParts(1, 1, 2);
        // The same spread is rendered five times and the renders containing the alert are counted.
        var notices = Enumerable.Range(0, 5).Count(i => SpreadTests.Render(spread).Contains("alert('トライアル版の残り日数は、"));
        Assert.Equal(1, notices);
    }
}
