using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PriroTia
{
    /// <summary>
    /// A small notification window in the bottom right corner of the screen, above the tray. It
    /// does not take the focus, closes itself when its life time ends and, unless
    /// PreventCloseOnClick is set, when it is clicked. SetMessage and EnableButtons may be called
    /// from any thread.
    /// </summary>
    public partial class UserNotifyForm : Form
    {
        private const int SCREEN_MARGIN = 8;

        private int lifeTime;
        private ManualResetEvent shownEvent;

        /// <summary>
        /// Raised with the form as sender; the form stays open unless the handler closes it.
        /// </summary>
        public event EventHandler OnButtonOneClick;
        public event EventHandler OnButtonTwoClick;

        /// <summary>
        /// When true, clicking the window does not close it.
        /// </summary>
        public bool PreventCloseOnClick { get; set; }

        /// <summary>
        /// lifeMs: milliseconds the window stays after it is shown; 0 or less keeps it until it is
        /// closed.
        /// </summary>
        public UserNotifyForm(int lifeMs)
            : this(lifeMs, null)
        {
        }

        /// <summary>
        /// shown is set once the window is on the screen, so another thread can wait for it before
        /// calling SetMessage.
        /// </summary>
        public UserNotifyForm(int lifeMs, ManualResetEvent shown)
        {
            InitializeComponent();

            lifeTime = lifeMs;
            shownEvent = shown;
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width - SCREEN_MARGIN, area.Bottom - this.Height - SCREEN_MARGIN);

            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            StartLifeTimer(lifeTime);

            if (shownEvent != null)
                shownEvent.Set();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }

        public void SetMessage(string title, string msg)
        {
            SetMessage(title, msg, 0);
        }

        /// <summary>
        /// expireMs above 0 closes the window that many milliseconds from now (from the showing
        /// when it is not shown yet); 0 leaves its life time as it is.
        /// </summary>
        public void SetMessage(string title, string msg, int expireMs)
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetMessage(title, msg, expireMs)));
                return;
            }

            lblTitle.Text = title;
            lblMessage.Text = msg;

            if (expireMs > 0)
            {
                lifeTime = expireMs;

                if (this.IsHandleCreated)
                    StartLifeTimer(expireMs);
            }
        }

        /// <summary>
        /// Shows the two buttons with the given texts under a shortened message area.
        /// </summary>
        public void EnableButtons(string buttonOneText, string buttonTwoText)
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => EnableButtons(buttonOneText, buttonTwoText)));
                return;
            }

            btnOne.Text = buttonOneText;
            btnTwo.Text = buttonTwoText;
            lblMessage.Height = btnOne.Top - lblMessage.Top - 4;
            btnOne.Visible = true;
            btnTwo.Visible = true;
        }

        /// <summary>
        /// Shows a notification for lifeMs milliseconds and returns when it has closed.
        /// </summary>
        public static void Show(string title, string msg, int lifeMs)
        {
            Show(title, msg, lifeMs, false);
        }

        /// <summary>
        /// With runAsync the notification runs on a thread of its own and this returns at once;
        /// otherwise it runs a message loop on the calling thread until it closes.
        /// </summary>
        public static void Show(string title, string msg, int lifeMs, bool runAsync)
        {
            if (!runAsync)
            {
                RunNotification(title, msg, lifeMs);
                return;
            }

            Thread t = new Thread(() => RunNotification(title, msg, lifeMs));
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private static void RunNotification(string title, string msg, int lifeMs)
        {
            using (UserNotifyForm frm = new UserNotifyForm(lifeMs))
            {
                frm.SetMessage(title, msg);
                Application.Run(frm);
            }
        }

        private void StartLifeTimer(int ms)
        {
            lifeTimer.Stop();

            if (ms <= 0)
                return;

            lifeTimer.Interval = ms;
            lifeTimer.Start();
        }

        private void lifeTimer_Tick(object sender, EventArgs e)
        {
            lifeTimer.Stop();
            this.Close();
        }

        private void UserNotifyForm_Click(object sender, EventArgs e)
        {
            if (!PreventCloseOnClick)
                this.Close();
        }

        private void btnOne_Click(object sender, EventArgs e)
        {
            if (OnButtonOneClick != null)
                OnButtonOneClick(this, e);
        }

        private void btnTwo_Click(object sender, EventArgs e)
        {
            if (OnButtonTwoClick != null)
                OnButtonTwoClick(this, e);
        }
    }
}
