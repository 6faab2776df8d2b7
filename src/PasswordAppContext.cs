using System.Collections;
using System.Windows.Forms;

using ZenviNex;

internal sealed class PasswordAppContext : WindowsFormApplicationContext
{
    #region Private Fields

    private static PasswordAppContext _applicationContext;

    #endregion

    #region Constructors / Destructor

    internal PasswordAppContext()
    {
    }

    internal PasswordAppContext(Form mainForm) : base(mainForm)
    {
    }

    #endregion

    #region Public Static Methods

    internal static PasswordAppContext GetInstance()
    {
        // Built once on first call; later calls return the same instance.
        if (_applicationContext == null)
        {
            ICustomContext customContext = AppBootstrap.GetInstance().Context;

            // Arguments come from the bootstrap context, under the key Program.Main stores them
            // under. A missing entry or a value that is not a string array yields null.
            string[] args = ((IDictionary)customContext)[StringTable.LookupString(-1936355528)] as string[];

            _applicationContext = new PasswordAppContext(new MainForm(args));
        }
        return _applicationContext;
    }

    #endregion
}
