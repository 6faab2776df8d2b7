/*
 * Wraps a delegate and fixed arguments as a command whose Perform runs the delegate late-bound,
 * recording either the return value or the thrown exception, read back through GetResult and
 * GetError.
 */
using System;
using ZenviNex;

internal sealed class DelegateCommand : Command
{
    private readonly System.Delegate _deligate;
    private Exception _exception;
    private Object _result;
    private readonly Object[] _parameters;

    public DelegateCommand(System.Delegate operation, params Object[] parameters)
    {
        this._deligate = operation;
        this._parameters = parameters;
    }

    /// <summary>
    /// Gets the inner exception raised by invoking this operation.
    /// </summary>
    public Exception GetError()
    {
        return _exception;
    }

    /// <summary>
    /// Gets the return value of this operation.
    /// </summary>
    public object GetResult()
    {
        return _result;
    }

    protected bool TryInvoke()
    {
        try
        {
            _result = this._deligate.DynamicInvoke(this._parameters);
            return true;
        }
        catch (Exception ex)
        {
            // DynamicInvoke wraps the target's exceptions in a TargetInvocationException, so the
            // inner one is the delegate's own; neither field is reset between calls, so an earlier
            // value can remain.
            this._exception = ex.InnerException;
        }
        return false;
    }

    public override bool Perform(ICustomContext context)
    {
        return this.TryInvoke();
    }
}
