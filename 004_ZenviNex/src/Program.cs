using System;
using System.Collections;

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
