using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Runs the background operation of its context with the context's command executor while it is
/// shown, and shows how far it has got. The operation closes it when the work is done; Cancel asks
/// a command's work to stop. The elapsed handlers are called on each update.
/// </summary>
internal sealed class ProgressDialog : Form
{
    private ICustomContext context;
    private ILog log;
    private BackgroundOperation operation;
    private ElapsedEventHandler elapsed;
    private System.Timers.Timer timer;
    private ProgressBar progressBar;
    private Label messageLabel;
    private Button cancelButton;

    public ProgressDialog()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            timer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        progressBar = new ProgressBar();
        progressBar.Location = new Point(8, 8);
        progressBar.Size = new Size(360, 20);

        messageLabel = new Label();
        messageLabel.Location = new Point(8, 36);
        messageLabel.Size = new Size(360, 48);

        cancelButton = DialogControls.AddButton(this, "Cancel", 290, 88, DialogResult.None);
        cancelButton.Click += OnCancelClick;

        timer = new System.Timers.Timer(250);
        timer.SynchronizingObject = this;
        timer.Elapsed += OnTimerElapsed;

        Controls.Add(progressBar);
        Controls.Add(messageLabel);
        ClientSize = new Size(376, 120);
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
    }

    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddElapsedHandler(ElapsedEventHandler handler)
    {
        elapsed = (ElapsedEventHandler)Delegate.Combine(elapsed, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveElapsedHandler(ElapsedEventHandler handler)
    {
        elapsed = (ElapsedEventHandler)Delegate.Remove(elapsed, handler);
    }

    /// <summary>
    /// Closes the dialog with the given result; the operation calls it from any thread.
    /// </summary>
    internal void Finish(DialogResult result)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Action<DialogResult>(Finish), result);
            return;
        }
        timer.Stop();
        UpdateProgress();
        DialogResult = result;
    }

    private ILog GetLogger()
    {
        if (log == null)
        {
            log = AppBootstrap.GetInstance().LoggingHandler.GetLog(GetType());
        }
        return log;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        try
        {
            IDictionary values = (IDictionary)GetContext();
            operation = values[StringTable.LookupString(-1936521121)] as BackgroundOperation;
            CommandExecutor executor = values[StringTable.LookupString(-1936521147)] as CommandExecutor;
            timer.Start();
            operation.Execute(executor);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
            Finish(DialogResult.Cancel);
        }
    }

    private void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        try
        {
            UpdateProgress();
            if (elapsed != null)
            {
                elapsed(this, e);
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// The bar shows the bytes done of the total when the total is known, and runs as a marquee
    /// otherwise; a message the operation left is shown under it.
    /// </summary>
    private void UpdateProgress()
    {
        if (operation == null)
        {
            return;
        }
        long total = operation.GetBytesTotal();
        if (total > 0)
        {
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = (int)(Math.Min(operation.GetBytesDone(), total) * 100 / total);
        }
        else
        {
            progressBar.Style = ProgressBarStyle.Marquee;
        }
        string message = operation.TakeMessage();
        if (message != null)
        {
            messageLabel.Text = message;
        }
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        CommandDialogContext work = operation as CommandDialogContext;
        if (work != null)
        {
            work.Cancel();
        }
        cancelButton.Enabled = false;
    }
}
