using System;

using ZenviNex.TwainLib;

/// <summary>
/// A TWAIN call that failed, with the condition code of the status the source manager gave.
/// </summary>
[Serializable]
internal sealed class LoadError : Exception
{
    public LoadError(TwCC code)
    {
        Code = code;
    }

    public TwCC Code { get; private set; }
}
