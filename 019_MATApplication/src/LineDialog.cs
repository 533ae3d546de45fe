/*
 * Runs a LineSt form modally on its own background STA thread, so it stays responsive while the
 * caller's thread keeps working. Show starts that thread and blocks until the form's first
 * activation or first showing, which moves the window to the top-most layer and releases the wait.
 * SetMessage, Close and Dispose can be called from other threads: each checks that the form still
 * exists and then queues the work onto the form's thread with BeginInvoke. The Cancel button tells
 * the owner first and then closes the form.
 */
namespace MAT.Application
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public class LineDialog : IDisposable
    {
        private const int HWND_TOP = 0;
        private const int HWND_BOTTOM = 1;
        private const int HWND_TOPMOST = -1;
        private const int HWND_NOTOPMOST = -2;

        private const UInt32 SWP_NOACTIVATE = 0x0010;
        private const UInt32 SWP_NOMOVE = 0x0002;
        private const UInt32 SWP_NOSIZE = 0x0001;

        /// <summary>
        /// Volatile because Run assigns it on the dialog thread while other threads read it in
        /// SetMessage, Close and Dispose.
        /// </summary>
        private volatile LineSt form;
        private ManualResetEvent startEvent;
        /// <summary>
        /// Makes Show work only once per instance; later calls return at once, even after the
        /// dialog has closed.
        /// </summary>
        private bool showed;
        private frmMain ownerForm;
        private volatile string _message = "";
        private Thread thread;

        public LineDialog()
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ownerForm.ClosedLine();
            this.form.Close();
        }
        /// <summary>
        /// The text is stored even when no live form exists; the label is only updated if the form
        /// has been created and not yet disposed.
        /// </summary>
        public void SetMessage(string argStr)
        {
            this._message = argStr;
            if ((this.form != null) && !this.form.IsDisposed)
            {
                this.form.BeginInvoke(new MethodInvoker(this.AddList));
            }
        }
        /// <summary>
        /// Must run on the form's thread, which is why SetMessage reaches it through BeginInvoke;
        /// the new label text comes from MakeMsg.MakeStrings applied to the current label text and
        /// the stored message.
        /// </summary>
        public void AddList()
        {
            if ((this.form != null) && !this.form.IsDisposed)
            {
                this.form.lblMessage.Text = MakeMsg.MakeStrings(this.form.lblMessage.Text, this._message);
            }
        }
        /// <summary>
        /// The caller stays blocked until form_Activated sets startEvent, so the form handle exists
        /// once Show returns. WinForms needs the STA apartment; as a background thread the dialog
        /// does not keep the process alive.
        /// </summary>
        public void Show(frmMain owner)
        {
            if (this.showed)
            {
                return;
            }
            this.showed = true;
            this.startEvent = new ManualResetEvent(false);
            this.ownerForm = owner;
            this.thread = new Thread(new ThreadStart(this.Run));
            this.thread.IsBackground = true;
            this.thread.SetApartmentState(ApartmentState.STA);
            this.thread.Start();
            this.startEvent.WaitOne();
        }
        /// <summary>
        /// ShowDialog runs this thread's message loop until the form closes, after which the form
        /// is disposed on the thread that created it.
        /// </summary>
        private void Run()
        {
            this.form = new LineSt();
            this.form.Activated += new EventHandler(this.form_Activated);
            // A display without a window manager (Xvfb) activates no window; the first showing
            // then stands for the activation that the waiting caller needs.
            this.form.Shown += new EventHandler(this.form_Activated);
            this.form.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.form.ShowDialog();
            this.form.Dispose();
        }


        /// <summary>
        /// BeginInvoke needs a window handle, so before the handle exists this call does nothing.
        /// </summary>
        public void Close()
        {
            if ((this.form != null) && !this.form.IsDisposed && this.form.IsHandleCreated)
            {
                this.form.BeginInvoke(new MethodInvoker(this.form.Close));
            }
        }
        public void Dispose()
        {
            if ((this.form != null) && !this.form.IsDisposed && this.form.IsHandleCreated)
            {
                this.form.BeginInvoke(new MethodInvoker(this.form.Dispose));
            }
        }
        /// <summary>
        /// The handler is removed so later activations do not repeat the work; SWP_NOMOVE and
        /// SWP_NOSIZE make SetWindowPos ignore the passed position and size and only change the
        /// z-order.
        /// </summary>
        private void form_Activated(object sender, EventArgs e)
        {
            this.form.Activated -= new EventHandler(this.form_Activated);
            Tools.SetWindowPos(this.form.Handle, HWND_TOPMOST, 0, 0, this.form.ClientSize.Width, this.form.ClientSize.Height, SWP_NOMOVE | SWP_NOSIZE);
            this.startEvent.Set();
        }

    }
}
