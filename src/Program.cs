using System;
using System.Collections;

// log4net reads its configuration (the log4net section of ZenviNex.exe.config) when the first
// logger is asked for.
[assembly: log4net.Config.XmlConfigurator]

internal sealed class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        // Any exception during startup is caught and returned as exit code -1; a normal run
        // returns 0.
        try
        {
            // The bootstrap is disposed once Init returns or throws.
            using (AppBootstrap bootstrap = AppBootstrap.GetInstance())
            {
                ((IDictionary)bootstrap.Context).Add(StringTable.LookupString(-1936355528), args);
                bootstrap.Init();
            }
            return 0;
        }
        catch
        {
            return -1;
        }
    }
}
