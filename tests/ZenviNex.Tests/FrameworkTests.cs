using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using log4net.Appender;
using log4net.Core;
using Xunit;
using ZenviNex;

public class FrameworkTests
{
    public class Options
    {
        public string Name;
        public int Zoom;
    }

    [Fact]
    public void SettingsAreWrittenAndReadBackThroughFileStorage()
    {
        using (var dir = new TempFolder())
        {
            var storage = new FileStorageProvider(Path.Combine("Vendor", "Product"), dir.Path, "xml");
            new XmlSettingsProvider(storage).SetSettings(typeof(Options), "application", new Options { Name = "viewer", Zoom = 150 });

            Assert.True(File.Exists(Path.Combine(dir.Path, "Vendor", "Product", "application.xml")));
            var read = (Options)new XmlSettingsProvider(storage).GetSettings(typeof(Options), "application");
            Assert.Equal("viewer", read.Name);
            Assert.Equal(150, read.Zoom);
            // A section never written gives the defaults.
            Assert.Null(((Options)new XmlSettingsProvider(storage).GetSettings(typeof(Options), "other")).Name);
            // So does a damaged one.
            File.WriteAllText(storage.GetPath("damaged"), "<Options><Zoom>wide</Zoom></Options>");
            Assert.Equal(0, ((Options)new XmlSettingsProvider(storage).GetSettings(typeof(Options), "damaged")).Zoom);
        }
    }

    static XmlDocument Document(string value)
    {
        var doc = new XmlDocument();
        doc.LoadXml("<Settings><Parameters><Owner>" + value + "</Owner></Parameters></Settings>");
        return doc;
    }

    [Fact]
    public void NumbersAreWrittenByTheDigitPatternsTheyGet()
    {
        // As a Delphi form's floating-point property is written (BinaryTextWriter).
        Assert.Equal("42", NumberFormatting.FormatDouble(42, FormatOptions.General, 15, 0, System.Globalization.NumberFormatInfo.InvariantInfo));
        Assert.Equal("1234.50", NumberFormatting.FormatDouble(1234.5, FormatOptions.Decimal, 6, 2, System.Globalization.NumberFormatInfo.InvariantInfo));
    }

    [Fact]
    public void AlteredSignedDocumentIsRefused()
    {
        using (var dir = new TempFolder())
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            var storage = new FileStorageProvider(null, dir.Path, "xml");
            var signed = new SignedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), null, null, false);
            signed.WriteXmlDocument("licence", Document("first"));
            Assert.Equal("first", signed.ReadXmlDocument(typeof(XmlDocument), "licence").SelectSingleNode("//Owner").InnerText);

            string file = storage.GetPath("licence");
            File.WriteAllText(file, File.ReadAllText(file).Replace("first", "other"));
            Assert.Throws<DigitalSignatureException>(() => signed.ReadXmlDocument(typeof(XmlDocument), "licence"));

            // The values of an element dictionary are signed as they are stored.
            var replacing = new SignedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), new System.Collections.Hashtable { { "Owner", "named" } }, null, false);
            replacing.WriteXmlDocument("named", Document("first"));
            Assert.Equal("named", replacing.ReadXmlDocument(typeof(XmlDocument), "named").SelectSingleNode("//Owner").InnerText);
        }
    }

    [Fact]
    public void EncryptedSettingsRoundTripOnlyWithTheirKey()
    {
        using (var dir = new TempFolder())
        using (var rsa = new RSACryptoServiceProvider(1024))
        using (var other = new RSACryptoServiceProvider(1024))
        {
            var storage = new FileStorageProvider(null, dir.Path, "xml");
            var names = new[] { "Parameters" };
            new EncryptedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), new RijndaelManagedKeyProvider(256), "key", names, false)
                .WriteXmlDocument("data", Document("secret"));

            Assert.DoesNotContain("secret", File.ReadAllText(storage.GetPath("data")));
            var read = new EncryptedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(rsa.ToXmlString(true)), null, "key", names, false);
            Assert.Equal("secret", read.ReadXmlDocument(typeof(XmlDocument), "data").SelectSingleNode("//Owner").InnerText);
            // Without a data key the provider is read-only.
            Assert.Throws<NotSupportedException>(() => read.WriteXmlDocument("data", Document("x")));

            var wrongKey = new EncryptedXmlDocumentSettingsProvider(new XmlDocumentSettingsProvider(storage),
                new RsaKeyXmlProvider(other.ToXmlString(true)), null, "key", names, false);
            Assert.ThrowsAny<CryptographicException>(() => wrongKey.ReadXmlDocument(typeof(XmlDocument), "data"));
        }
    }

    [Fact]
    public void LogEntryReachesLog4Net()
    {
        var memory = new MemoryAppender();
        log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(FrameworkTests).Assembly), memory);
        using (var handler = new LoggingHandler())
        using (var source = new Log4NetLoggingSource(handler))
        {
            source.Init();
            handler.GetLog(typeof(FrameworkTests)).WriteEntry(this, "opened", "viewer", LoggingSeverity.Warning);
            handler.GetLog("exceptions").WriteException(this, new InvalidOperationException("broken"));
        }
        LoggingEvent[] events = memory.GetEvents();
        Assert.Contains(events, e => e.LoggerName == typeof(FrameworkTests).FullName && e.Level == Level.Warn
            && e.RenderedMessage == "viewer: opened");
        Assert.Contains(events, e => e.LoggerName == "exceptions" && e.Level == Level.Error
            && e.ExceptionObject is InvalidOperationException);
    }

    class FailingCommand : Command
    {
        public override bool Perform(ICustomContext context)
        {
            throw new InvalidOperationException("cannot");
        }
    }

    [Fact]
    public void CommandsRunThroughSyncCommandExecutor()
    {
        var executor = new SyncCommandExecutor();
        var command = new DelegateCommand(new Func<int, int>(x => x * 2), 21);
        Assert.True(executor.PerformCommand(command));
        Assert.True(SpinWait.SpinUntil(() => command.GetResult() != null, 10000));
        Assert.Equal(42, command.GetResult());

        var failing = new DelegateCommand(new Func<int>(() => throw new ArgumentException("bad")));
        executor.PerformCommand(failing);
        Assert.True(SpinWait.SpinUntil(() => failing.GetError() != null, 10000));
        Assert.IsType<ArgumentException>(failing.GetError());

        Exception reported = null;
        executor.ExecutorFailure += (s, e) => reported = e.GetException();
        executor.PerformCommand(new FailingCommand());
        Assert.True(SpinWait.SpinUntil(() => reported != null, 10000));
        Assert.IsType<InvalidOperationException>(reported);
    }
}
