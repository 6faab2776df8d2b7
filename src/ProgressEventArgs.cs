using System;

using ZenviNex;

/// <summary>
/// Carries the application settings after they have changed.
/// </summary>
internal sealed class ProgressEventArgs : EventArgs
{
    private readonly SettingsDto settings;

    public ProgressEventArgs(SettingsDto settings)
    {
        this.settings = settings;
    }
}
