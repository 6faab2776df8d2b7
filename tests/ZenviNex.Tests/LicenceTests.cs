using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Xunit;
using ZenviNex;

/// <summary>
/// Settings and the licence check. The user's data and key folders are moved to a temp folder
/// (XDG_DATA_HOME, XDG_CONFIG_HOME), so no test touches the real profile.
/// </summary>
[Collection("user folders")]
public class LicenceTests : IDisposable
{
    readonly TempFolder home = new TempFolder();
    readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public LicenceTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home.Path, "data"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home.Path, "config"));
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        home.Dispose();
    }

    [Fact]
    public void SettingsSavedBySettingsManagerAreReadBackByANewInstance()
    {
        var settings = new SettingsDto { AboutSettings = new AboutSettingsDto { Left = 10, Width = 320, EmailLinkVisited = true } };
        settings.MRUList.Add("/pictures/a.png");
        var first = new SettingsManager();
        first.SetSettings2(settings);
        // Null drops the copy cached in the application context, so the next read goes to the file.
        first.SetSettings2(null);

        string file = Path.Combine(home.Path, "data", "ZenviNex", "ZenviNex", "1.0.0", "application.xml");
        Assert.True(File.Exists(file));
        SettingsDto read = new SettingsManager().GetSettings2();
        Assert.NotSame(settings, read);
        Assert.Equal(320, read.AboutSettings.Width);
        Assert.True(read.AboutSettings.EmailLinkVisited);
        Assert.Equal(new[] { "/pictures/a.png" }, new ArrayList(read.MRUList).ToArray());
    }

    [Fact]
    public void WithNoLicenceInstalledLicenseManagerFindsNone()
    {
        IPropertyMap licences = LicenseManager.CreateForType(typeof(LicenseDataSet));
        Assert.Empty(licences.GetAll());
        Assert.Null(licences.GetByKey(new StringPair(ApplicationUtilities.GetProductName(), ApplicationUtilities.GetProductVersion())));
    }

    [Fact]
    public void WithNoLicenceInstalledTheSessionReportsNone()
    {
        // The session is made as the main window makes it. Its check stops where the licence
        // provider is made, at ValidatingLicenseProvider's hidden message-resource name (README),
        // so no licence is granted and that stop is the detail text of the status event.
        IDeviceSession session = ControllerFactory.CreateDeviceSession();
        Assert.Equal(AnchorSide.None, session.GetDeviceInfo());

        LicenseCancelArgs status = null;
        ViewEventHandler listener = (sender, e) => status = e;
        session.AddViewListener(listener);
        try
        {
            Assert.False(session.TryConnect(true));
        }
        finally
        {
            session.RemoveViewListener(listener);
        }
        Assert.False(session.IsConnected());
        Assert.Equal(AnchorSide.None, status.GetContext());
        Assert.Null(status.GetLicense());
        Assert.Contains("ValidatingLicenseProvider", status.GetDetail());
    }

    [Fact]
    public void ValidatingLicenseProviderGrantsNoLicenceAndStopsAtItsHiddenResourceName()
    {
        var pair = new StringPair(ApplicationUtilities.GetProductName(), ApplicationUtilities.GetProductVersion());
        var stop = Assert.Throws<TypeInitializationException>(() => new ValidatingLicenseProvider(new[] { pair })
            .GetLicense(System.ComponentModel.LicenseManager.CurrentContext, typeof(LicenseDataSet), null, true));
        Assert.Equal("ValidatingLicenseProvider", stop.TypeName);
        // The encrypted string resource is not in this source.
        Assert.IsType<ArgumentNullException>(stop.InnerException);
    }

    [Fact]
    public void UsageRecordsOfTheSessionStopAtRegistrationStoresHiddenElementList()
    {
        var stop = Assert.Throws<TypeInitializationException>(() => ControllerFactory.CreateDeviceSession().GetSettings());
        Assert.Equal("RegistrationStore", stop.TypeName);
        Assert.IsType<ArgumentNullException>(stop.InnerException);
    }

    [Fact]
    public void TheSessionsAboutBoxStopsAtItsMissingDesignerResources()
    {
        // The dialog that shows the licence state is made before any hidden lookup is read; its
        // designer resources are not in this source.
        Assert.Throws<System.Resources.MissingManifestResourceException>(() => ControllerFactory.CreateDeviceSession().ShowDialogFor(null));
    }

    [Fact]
    public void LicenceFileNotSignedByTheVendorKeyIsRefused()
    {
        string ns = new LicenseDataSet().Namespace;
        var doc = new XmlDocument();
        doc.LoadXml("<LicenseDataSet xmlns='" + ns + "'><Parameters><ProductName>ZenviNex</ProductName>"
            + "<ProductVersion>1.0.0</ProductVersion><LicenseType>1</LicenseType></Parameters></LicenseDataSet>");
        string licence = Path.Combine(home.Path, "licence.xml");
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            new SignedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(new FileStorageProvider()),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), null, new[] { "Parameters" }, true)
                .WriteXmlDocument(licence, doc);
        }

        // The vendor's key and licence schemas are not in this source: the file is refused by the
        // schema layer of the chain (no schema to validate against), before its signature is
        // checked, and nothing is merged into the user's licence file.
        var manager = LicenseManager.CreateForType(typeof(LicenseDataSet));
        Assert.Equal("schema", Assert.Throws<ArgumentNullException>(() => manager.SaveSettings(licence)).ParamName);
        Assert.Empty(Directory.GetFiles(home.Path, "*.config", SearchOption.AllDirectories));
        Assert.Empty(manager.GetAll());
    }

    [Fact]
    public void UsageRecordAlteredOnDiskIsRefusedOnTheNextRead()
    {
        // RegistrationStore itself stops at a hidden lookup (README); this is its record set
        // through the signature layer of its chain, each Registration element signed on its own.
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            var storage = new FileStorageProvider(null, home.Path, "xml");
            var records = new XmlDataSetSettingsProvider(new SignedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), null, new[] { "Registration" }, false));
            var set = new RegistrationDataSet();
            var row = set.Registration.NewRegistrationRow();
            row.ProductName = "ZenviNex";
            row.ProductVersion = "1.0.0";
            row.Created = DateTime.Now;
            row.UsageCount = 4;
            set.Registration.AddRegistrationRow(row);
            records.SetSettings(typeof(RegistrationDataSet), "usage", set);

            var read = (RegistrationDataSet)records.GetSettings(typeof(RegistrationDataSet), "usage");
            Assert.Equal(4, read.Registration.GetRegistrationRow("ZenviNex", "1.0.0").UsageCount);

            string file = storage.GetPath("usage");
            File.WriteAllText(file, File.ReadAllText(file).Replace("<UsageCount>4<", "<UsageCount>0<"));
            Assert.Throws<DigitalSignatureException>(() => records.GetSettings(typeof(RegistrationDataSet), "usage"));
        }
    }
}
