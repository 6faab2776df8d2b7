/*
 * Runs commands one at a time. PerformCommand records the command in _command and runs it through
 * an asynchronous delegate call under the caller's UI culture. When that call completes,
 * WaitCallbackEndCallback clears _command and calls ProcessQueue, which dequeues the next command
 * only while _command is null.
 */
using System;
using System.Globalization;
using System.Threading;

namespace ZenviNex
{
    /// <summary>
    /// This class executes commands one at a time, useful for environment that doesn't need parallel commands proceeding.
    /// </summary>
    public class SyncCommandExecutor : CommandExecutor
    {
        private Command _command;
        private CultureInfo _cultureInfo;

        public SyncCommandExecutor()
        {
        }

        public override Boolean PerformCommand(Command command)
        {
            if (command != null)
            {
                try
                {
                    _command = command;
                    // The caller's UI culture is captured here and reapplied on the worker thread,
                    // so culture-dependent text in the command matches the caller's.
                    _cultureInfo = Thread.CurrentThread.CurrentUICulture;

                    WaitCallback callback = new WaitCallback(delegate(Object state)
                    {
                        Thread.CurrentThread.CurrentUICulture = _cultureInfo;
                        Command c = (Command)state;
                        base.PerformCommand(c);
                    });

                    // The delegate itself is passed as the async state so the completion callback
                    // can call EndInvoke on it. True means the command was started, not that it
                    // finished.
                    callback.BeginInvoke(command, WaitCallbackEndCallback, callback);
                    return true;
                }
                catch (Exception e)
                {
                    _command = null;
                    ProcessException(command, e);
                }
            }

            return false;
        }
        private void WaitCallbackEndCallback(IAsyncResult asyncResult)
        {
            WaitCallback waitCallback = (WaitCallback)asyncResult.AsyncState;
            waitCallback.EndInvoke(asyncResult);

            _command = null;

            ProcessQueue();
        }

        public override void ProcessQueue()
        {
            // PerformCommand runs inside this lock, so _command is already set before another
            // caller can see it as null and start a second command.
            lock (CommandQueue.SyncRoot)
            {
                if (_command == null)
                {
                    if (CommandQueue.Count > 0)
                    {
                        Command command = (Command)CommandQueue.Dequeue();
                        PerformCommand(command);
                    }
                }
            }
        }
    }
}
