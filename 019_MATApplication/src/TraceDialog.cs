/*
 * Runs a trace window on its own STA background thread with its own modal message loop, while
 * other threads feed it text. Show starts that thread and blocks until the window is first
 * activated or shown. Active, Close and Dispose marshal onto the window's thread through Invoke
 * and swallow any failure. IOTrace is a locked text buffer that writers append to and a reader
 * drains.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using MAT.Application;
namespace MAT.Application
{	
    public class TraceDialog: IDisposable
	{
        private delegate void AddTrcAsyncDelegate(String argVal);
		private volatile System.Text.StringBuilder _sbbuffer = new StringBuilder();   
		private volatile frmTrace form = null;
        private volatile string Alias = "";
		private ManualResetEvent startEvent;
		private bool showed = false;
		private frmMain ownerForm = null;
		private Thread thread = null;
        public TraceDialog(frmMain owner,string Account)
		{
			ownerForm = owner;
            Alias = Account;
		}			
		public void Show()
		{
			// Only the first call starts a thread; later calls return at once.
			if(showed) return;
			showed = true;
			startEvent = new ManualResetEvent(false);
			thread = new Thread(new ThreadStart(Run));
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// Blocks until form_Activated sets the event, so form is assigned before Show returns.
			startEvent.WaitOne();
		}
        public void Active()
		{
			if(form.InvokeRequired)
			{
				try
				{
                    form.Invoke(new MethodInvoker(Active));
				}
				catch{}
				return;
			}
			try
			{
				form.Show();
                // Setting and then clearing TopMost brings the window to the front without leaving
                // it pinned above other windows.
                form.TopMost = true;
                form.TopMost = false;
				form.Activate();
			}
			catch{}
		}
		private void Run()
		{
            form = new frmTrace(this, Alias);
			form.btnClose.Click += new EventHandler(btnClose_Click);
			form.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);
			form.Load += new EventHandler(frmTrace_Load);
            form.TopMost = true;
            form.TopLevel = true;
			form.Activated += new EventHandler(form_Activated);
			// A display without a window manager (Xvfb) activates no window; the first showing
			// then stands for the activation that the waiting caller needs.
			form.Shown += new EventHandler(form_Activated);
			// ShowDialog runs this thread's message loop and returns only once the window closes.
			form.ShowDialog();
			form.Dispose();
		}
		private void form_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			ownerForm.UnloadTrace();
		}
	    public string IOTrace(bool isread,byte[] argVal)
        {
            string retString = string.Empty;
            try
            {
                lock (_sbbuffer)
                {
                    // A read returns everything appended so far and empties the buffer. For
                    // example, after bytes for "AB" are appended, a read gives "AB" and the next
                    // read gives an empty string; writes always return the empty string.
                    if (isread == true)
                    {
                        retString = this._sbbuffer.ToString();
                        this._sbbuffer.Length = 0;                        
                    }
                    else
                    {
                        string new_data = "";
                        new_data =System.Text.Encoding.Default.GetString(argVal);
                        this._sbbuffer.Append(new_data);
                    }
                }
            }
            catch { }
            return retString;
        }		
		public void Close()
		{
			try
			{
				form.Invoke(new MethodInvoker(form.Close));
			}
			catch{}		    
		}
		public void Dispose()
		{
			try
			{
				form.Invoke(new MethodInvoker(form.Dispose));
			}
			catch{}	
		}
		private void form_Activated(object sender, System.EventArgs e)
		{
			// Unsubscribing stops later activations from touching the event; a second Set from
			// Shown leaves an already signalled ManualResetEvent unchanged.
			form.Activated -= new EventHandler(form_Activated);
			startEvent.Set();
		}
        private void frmTrace_Load(object sender, System.EventArgs e)
        {
            Active();
        }
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
