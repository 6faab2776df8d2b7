using System;

internal sealed class KeyValueEventArgs : EventArgs
{
    private readonly object _firstValue;
    private readonly object _secondValue;

    /// <summary>
    /// With one value, SecondValue returns null.
    /// </summary>
    public KeyValueEventArgs(object firstValue)
    {
        _firstValue = firstValue;
    }

    public KeyValueEventArgs(object firstValue, object secondValue)
    {
        _firstValue = firstValue;
        _secondValue = secondValue;
    }

    public object FirstValue()
    {
        return _firstValue;
    }

    public object SecondValue()
    {
        return _secondValue;
    }
}
