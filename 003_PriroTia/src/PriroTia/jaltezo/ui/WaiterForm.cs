using System;
using System.Windows.Forms;
using System.Threading;

namespace PriroTia.jaltezo.ui
{
    class WaiterForm
    {

        private Form form;
        private ManualResetEvent closeEvent;
        private ManualResetEvent loadedEvent;


        public WaiterForm(Form form)
        {
            this.form = form;
            this.form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            this.form.Load += new EventHandler(form_Load);
            closeEvent = new ManualResetEvent(false);
            loadedEvent = new ManualResetEvent(false);
        }

        private void form_Load(object sender, EventArgs e)
        {
            loadedEvent.Set();
        }


        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            closeEvent.Set();
        }


        /// <summary>
        /// Runs the form through Program.StartUILoop on a thread-pool thread, so the form has its
        /// own message loop and Close must be marshalled with Invoke.
        /// </summary>
        public void Show()
        {
            ThreadPool.QueueUserWorkItem((o) => {
                Program.StartUILoop(form);
            });
        }

        public void Dismiss()
        {
            // Invoke needs the window handle, which exists once Load has fired; waits at most 5000
            // ms for it.
            bool handleValid = loadedEvent.WaitOne(5000); // give it 5 seconds max
            // A form that the user has already closed is not closed again.
            if (handleValid && !closeEvent.WaitOne(0))
            {
                form.Invoke(new MethodInvoker(() =>
                {
                    form.Close();
                }));
            }
            // Returns after FormClosed has fired; a form that has not loaded in time is not waited for.
            if (handleValid)
                closeEvent.WaitOne();
        }

    }
}
