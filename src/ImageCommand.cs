/// <summary>
/// Abstract command base that adds only a boolean enabled flag, false until SetEnabled is called,
/// read through GetEnabled.
/// </summary>
abstract class ImageCommand : ZenviNex.Command
{
    private bool _Enabled;

    #region Protected Constructors

    protected ImageCommand() : base()
    {
    }

    #endregion

    #region Public Instance Methods

    public bool GetEnabled()
    {
        return _Enabled;
    }

    public void SetEnabled(bool enabled)
    {
        _Enabled = enabled;
    }

    #endregion
}
