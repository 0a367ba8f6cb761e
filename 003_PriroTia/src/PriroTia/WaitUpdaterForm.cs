/*
 * Borderless wait form that, on load, waits for the updater process to end and its executable to
 * be removed, then closes itself. A background task looks for processes named mevzupdate once a
 * second. When five checks have run out, it kills the first one still found. It then tries to
 * delete mevzupdate.exe from the program folder. An exception is logged and shown, and the task
 * returns false. The form closes whatever the result.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using PriroTia.jaltezo.io.data.log;


namespace PriroTia    
{
  public partial class WaitUpdaterForm : DevExpress.XtraEditors.XtraForm
  {
    public WaitUpdaterForm()
    {
      InitializeComponent();
    }

    private void WaitUpdaterForm_Load(object sender, EventArgs e)
    {
      AsyncTask<bool> task = new AsyncTask<bool>(this);
      int tryCount = 5;
      task.doInBackground = new AsyncTask<Null, bool>.BackgroundProcessHandler(() =>
      {
        Process[] processes = null;
        try
        {
          do
          {
            // After five one-second checks, the process still running is killed and given up to
            // two seconds to exit.
            if (tryCount <= 0)
            {
              if (processes != null && processes.Length > 0)
              {
                processes[0].Kill();
              }
              processes[0].WaitForExit(2000);
              break;
            }

            processes = null;
            processes = Process.GetProcessesByName("mevzupdate");
            System.Threading.Thread.Sleep(1000);
            --tryCount;
          }
          while (processes != null && processes.Length > 0);
          
          // The counter is reset so that the delete loop gets its own five tries.
          tryCount = 5;
          // The delete can fail while the exiting process still holds the file. Failures are
          // swallowed and the delete is tried up to five times, one second apart.
          while (tryCount-- > 0)
          {
            try
            {
              System.IO.File.Delete(Program.MakeProgramPath("mevzupdate.exe"));
              break;
            }
            catch { System.Threading.Thread.Sleep(1000); }
          }

        }
        catch (Exception ex)
        {
          Log.Error(ex.Message);
          StyleMsgForm.Show(ex.Message, "Mevzuat Arşivi", MessageBoxButtons.OK, MessageBoxIcon.None);
          return false;
        }

        return true;
      });

      // Runs after the background work, whatever the result r is.
      task.onPostExecute = new AsyncTask<Null, bool>.PostExecuteHandler( r => 
      { 
        this.Close();   
      });

      task.Execute(System.Threading.ApartmentState.MTA);
    }
  }
}
