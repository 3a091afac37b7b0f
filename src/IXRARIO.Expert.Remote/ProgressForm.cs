/*
 * Shows a borderless wait window while a delegate runs on a background thread, and closes it once
 * the delegate has returned and a minimum wait interval has passed. When the form is shown, a
 * coordinating thread starts a sleeping thread and an executing thread. It blocks until each of
 * them has set its own event, then hands Close back to the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
  public partial class ProgressForm : Form
  {
    #region Private Datas
    private int waitInterval_ = 0;
    private Delegate executor_ = null;
    private object[] parameters_ = null;
    private Thread waitThread_ = null;
    private Thread executeThread_ = null;
    private Thread progressThread_ = null;
    private WaitHandle[] syncObjects_ = null;
    private AutoResetEvent waitEvent_ = null;
    private AutoResetEvent executeEvent_ = null;
    #endregion

    #region Public Functions
    /// <summary>
    /// waitInterval is in milliseconds, as passed to Thread.Sleep. The parameters are copied into a
    /// new array, so later changes to the caller's array do not reach the call; a null array leaves
    /// parameters_ null.
    /// </summary>
    public ProgressForm(int waitInterval, Delegate executor, params object[] parameters)
    {
      InitializeComponent();
      InitializeEvents();
      InitializeThreads();

      waitInterval_ = waitInterval;
      executor_ = executor;
      if (ReferenceEquals(parameters, null)) return;
      parameters_ = new object[parameters.Length];
      Array.Copy(parameters, parameters_, parameters.Length);
    }
    #endregion

    #region Protected Functions
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
        syncObjects_.ForEach(handle => handle.Close());
      base.Dispose(disposing);
    }

    protected override void OnShown(EventArgs args)
    {
      base.OnShown(args);
      progressIndicator.Start();
      // Each Thread can be started only once, so a given form instance can be shown a single time.
      StartThreads(progressThread_);
    }
    #endregion

    #region Private Functions
    private void Wait()
    {
      Thread.Sleep(waitInterval_);
      waitEvent_.Set();
    }

    private void Execute()
    {
      executor_.DynamicInvoke(parameters_);
      executeEvent_.Set();
    }

    private void Progress()
    {
      StartThreads(waitThread_, executeThread_);
      WaitHandle.WaitAll(syncObjects_);
      ResetEvents(waitEvent_, executeEvent_);
      // Close must run on the thread that owns the form, so it is queued with BeginInvoke rather
      // than called from this background thread.
      BeginInvoke(new MethodInvoker(Close));
    }

    private void StartThreads(params Thread[] threads)
    {
      if (ReferenceEquals(threads, null)) return;
      threads.ForEach(thread => thread.Start());
    }

    private void ResetEvents(params EventWaitHandle[] eventHandles)
    {
      if (ReferenceEquals(eventHandles, null)) return;
      eventHandles.ForEach(handle => handle.Reset());
    }

    private void InitializeEvents()
    {
      waitEvent_ = new AutoResetEvent(false);
      executeEvent_ = new AutoResetEvent(false);
      syncObjects_ = new WaitHandle[] { waitEvent_, executeEvent_ };
    }

    private void InitializeThreads()
    {
      waitThread_ = new Thread(Wait);
      executeThread_ = new Thread(Execute);
      progressThread_ = new Thread(Progress);
    }
    #endregion
  }
}
