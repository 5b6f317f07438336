using System.Drawing;
using System.Threading;

namespace HostPing
{
    /// <summary>
    /// Sets the indicator text and colour of the main form from a worker thread; each Execute
    /// starts a new thread that marshals the update back onto the UI thread.
    /// </summary>
    class Ticker
    {
        /**********************************************/
        // Explicit Constructor

        public Ticker(HostPing form)
        {
            mForm = form;

        }
        //----
        private HostPing mForm;

        /**********************************************/
        // Public Mutator and Accessor Methods
        private string mText;
        private Color  mForeColor;
        Thread mTickerThread = null;

        /// <summary>
        /// Text and colour are stored in fields before the thread starts, so the thread reads
        /// whatever the latest call left there.
        /// </summary>
        public void           Execute(string text, Color foreColor)
        {
            mText = text;
            mForeColor = foreColor;
            mTickerThread = new Thread(new ThreadStart(this.ThreadProcSafe));
            mTickerThread.Start();

        }
        private void          ThreadProcSafe()
        {
            DoAction();


        }

        /**********************************************/
        // Private Helper Methods

        private delegate void SetTextCallback();

        private void          DoAction()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (mForm.InvokeRequired)
            {
                try
                {
                    SetTextCallback d = new SetTextCallback(DoAction);
                    // Re-enters DoAction on the UI thread, where InvokeRequired is false and the
                    // else branch runs; exceptions from Invoke, such as a closed form, are
                    // swallowed.
                    mForm.Invoke(d, new object[] {  });
                }
                catch { }
            }
            else
            {
                mForm.Indicator.ForeColor = mForeColor;
                mForm.Indicator.Text = mText;
                mForm.Indicator.Invalidate();
            }
        }
    }
}
