// DevExpress stand-in (see README): the tab control of RegistrationForm on the Windows Forms
// TabControl/TabPage, with only the members the program's files use. Written from the program's
// own calls; nothing here comes from DevExpress.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// A tab control. A page chosen as SelectedTabPage before it is added is selected when it is;
    /// BeginInit/EndInit hold the layout while the designer fills it.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage pendingPage;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && TabPages.Contains(value))
                    SelectedTab = value;
                else
                    pendingPage = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (pendingPage != null && e.Control == pendingPage)
            {
                SelectedTab = pendingPage;
                pendingPage = null;
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }
    }

    /// <summary>
    /// A tab page that can be disabled (PageEnabled) or hidden (PageVisible: taken out of its tab
    /// control and put back at the same place).
    /// </summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private TabControl hiddenFrom;
        private int hiddenIndex;

        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (value == pageVisible)
                    return;
                pageVisible = value;
                if (!value)
                {
                    hiddenFrom = Parent as TabControl;
                    if (hiddenFrom != null)
                    {
                        hiddenIndex = hiddenFrom.TabPages.IndexOf(this);
                        hiddenFrom.TabPages.Remove(this);
                    }
                }
                else if (hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
