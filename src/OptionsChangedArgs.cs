using System;

using ZenviNex;

/// <summary>
/// Carries the options that were set.
/// </summary>
internal sealed class OptionsChangedArgs : EventArgs
{
    private readonly OptionsDto options;

    public OptionsChangedArgs(OptionsDto options)
    {
        this.options = options;
    }

    public OptionsDto GetOptions()
    {
        return options;
    }
}
