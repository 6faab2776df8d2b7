/// <summary>
/// Holds five untyped values read and written independently; nothing ties the slots together or
/// checks their types.
/// </summary>
internal sealed class SlotHolder
{
    #region Fields

    private object first;

    private object second;

    private object third;

    private object fourth;

    private object fifth;

    #endregion

    #region Public Methods and Operators

    public object GetFirst()
    {
        return this.first;
    }

    public void SetFirst(object value)
    {
        this.first = value;
    }

    public object GetSecond()
    {
        return this.second;
    }

    public void SetSecond(object value) {
        this.second = value;
    }

    public object GetThird()
    {
        return this.third;
    }

    public void SetThird(object value)
    {
        this.third = value;
    }

    public object GetFourth()
    {
        return this.fourth;
    }

    public void SetFourth(object value)
    {
        this.fourth = value;
    }

    public object GetFifth()
    {
        return this.fifth;
    }

    public void SetFifth(object value)
    {
        this.fifth = value;
    }

    #endregion
}
