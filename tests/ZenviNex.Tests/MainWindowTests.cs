using System;
using System.IO;
using System.Xml;
using log4net;
using log4net.Repository;
using Xunit;
using ZenviNex;

/// <summary>
/// The program's start: what the log handler hands to log4net is written to the log file that the
/// program's configuration names. The data folder is moved to a temp folder (XDG_DATA_HOME).
/// </summary>
[Collection("user folders")]
public class MainWindowTests : IDisposable
{
    readonly TempFolder home = new TempFolder();
    readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public MainWindowTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home.Path);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        home.Dispose();
    }

    [Fact]
    public void LoggedExceptionIsWrittenToTheConfiguredLogFile()
    {
        var config = new XmlDocument();
        config.Load(typeof(Program).Assembly.Location + ".config");
        ILoggerRepository repository = LogManager.CreateRepository("start-" + Guid.NewGuid().ToString("N"));
        log4net.Config.XmlConfigurator.Configure(repository, (XmlElement)config.SelectSingleNode("/configuration/log4net"));

        LogManager.GetLogger(repository.Name, "MainForm").Error("opening failed", new InvalidOperationException("broken"));
        repository.Shutdown();

        string text = File.ReadAllText(Path.Combine(home.Path, "ZenviNex", "ZenviNex", "1.0.0", "ZenviNex.log"));
        Assert.Contains("ERROR MainForm - opening failed", text);
        Assert.Contains("InvalidOperationException: broken", text);
    }
}
