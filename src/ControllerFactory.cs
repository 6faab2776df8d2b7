using System;

/// <summary>
/// Hands out the licence session that the windows ask. All windows share one session, so a
/// licence installed in one of them changes the state reported to all.
/// </summary>
internal static class ControllerFactory
{
    private static IDeviceSession session;

    public static IDeviceSession CreateDeviceSession()
    {
        lock (typeof(ControllerFactory))
        {
            if (session == null)
            {
                session = new LicenseSession(typeof(LicenseSession));
            }
        }
        return session;
    }
}
