using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using log4net;
using log4net.Repository;
using Xunit;
using ZenviNex;

/// <summary>
/// The program's start: what the log handler hands to log4net is written to the log file that the
/// program's configuration names; the start module puts the visual styles handler the forms apply.
/// The data folder is moved to a temp folder (XDG_DATA_HOME).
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

    [Fact]
    public void StartModulePutsTheVisualStylesHandlerThatTheFormsApply()
    {
        IDictionary context = AppBootstrap.GetInstance().Context;
        string key = typeof(IVisualStylesHandler).FullName;
        try
        {
            // The module stops after it, where PasswordAppContext reads the start arguments under
            // their hidden key, before the message loop.
            Assert.ThrowsAny<Exception>(() => new StartupModule().Init());

            // As the forms do (MainForm.ApplyVisualStyles): the handler under its type name.
            var handler = (IVisualStylesHandler)context[key];
            using (var form = new Form())
            {
                var button = new Button { FlatStyle = FlatStyle.Flat };
                var panel = new Panel();
                panel.Controls.Add(button);
                form.Controls.Add(panel);
                handler.UpdateControls(form);
                Assert.Equal(FlatStyle.Standard, button.FlatStyle);
            }
        }
        finally
        {
            (context[key] as IDisposable)?.Dispose();
            context.Remove(key);
        }
    }
}
