using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriroTia
{
    /// <summary>
    /// The program's message box: the same buttons, icons and results as MessageBox, drawn as a
    /// skinned form with Turkish button texts. The box sizes itself to the message, up to 420
    /// pixels of text width; longer lines wrap.
    /// </summary>
    public partial class StyleMsgForm : DevExpress.XtraEditors.XtraForm
    {
        private const int MARGIN = 16;
        private const int BUTTON_GAP = 8;
        private const int MIN_TEXT_WIDTH = 220;
        private const int MAX_TEXT_WIDTH = 420;

        // Visible reads false on every control until the form is shown, so the layout keeps its
        // own account of what is in use.
        private bool hasIcon = false;
        private int buttonCount = 0;

        private StyleMsgForm(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();

            this.Text = title;
            lblMessage.Text = msg;

            SetIcon(icon);
            SetButtons(buttons);
            LayoutBox();
        }

        public static DialogResult Show(string msg, string title)
        {
            return Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string msg, string title, MessageBoxButtons buttons)
        {
            return Show(msg, title, buttons, MessageBoxIcon.None);
        }

        /// <summary>
        /// Blocks until a button is pressed and returns its result. The callers use OK and YesNo:
        /// Escape and the close box stand for Tamam; a YesNo box has no close box, as with
        /// MessageBox.
        /// </summary>
        public static DialogResult Show(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (StyleMsgForm frm = new StyleMsgForm(msg, title, buttons, icon))
            {
                DialogResult res = frm.ShowDialog();

                if (buttons == MessageBoxButtons.OK)
                    res = DialogResult.OK;

                return res;
            }
        }

        private void SetIcon(MessageBoxIcon icon)
        {
            Icon sysIcon = null;

            // Error and Stop share Hand's value, Warning shares Exclamation's, Information shares
            // Asterisk's.
            switch (icon)
            {
                case MessageBoxIcon.Hand: sysIcon = SystemIcons.Hand; break;
                case MessageBoxIcon.Question: sysIcon = SystemIcons.Question; break;
                case MessageBoxIcon.Exclamation: sysIcon = SystemIcons.Exclamation; break;
                case MessageBoxIcon.Asterisk: sysIcon = SystemIcons.Asterisk; break;
            }

            hasIcon = sysIcon != null;

            if (hasIcon)
                picIcon.Image = sysIcon.ToBitmap();
            else
                picIcon.Visible = false;
        }

        private void SetButtons(MessageBoxButtons buttons)
        {
            Button[] btns = { btnOne, btnTwo };
            string[] texts;
            DialogResult[] results;

            switch (buttons)
            {
                case MessageBoxButtons.YesNo:
                    texts = new string[] { "Evet", "Hayır" };
                    results = new DialogResult[] { DialogResult.Yes, DialogResult.No };
                    break;
                default:
                    texts = new string[] { "Tamam" };
                    results = new DialogResult[] { DialogResult.OK };
                    break;
            }

            this.CancelButton = null;
            buttonCount = texts.Length;

            for (int i = 0; i < btns.Length; i++)
            {
                if (i >= texts.Length)
                {
                    btns[i].Visible = false;
                    continue;
                }

                btns[i].Text = texts[i];
                btns[i].DialogResult = results[i];
                btns[i].Width = Math.Max(btns[i].Width, TextRenderer.MeasureText(texts[i], btns[i].Font).Width + 20);
            }

            if (buttons == MessageBoxButtons.OK)
                this.CancelButton = btnOne;

            this.AcceptButton = btnOne;
            this.ControlBox = this.CancelButton != null;
        }

        /// <summary>
        /// Icon at the top left, the message beside it, the buttons right-aligned on the bottom
        /// strip.
        /// </summary>
        private void LayoutBox()
        {
            Size textSize = TextRenderer.MeasureText(lblMessage.Text ?? "", lblMessage.Font,
                new Size(MAX_TEXT_WIDTH, int.MaxValue), TextFormatFlags.WordBreak);

            int textWidth = Math.Min(MAX_TEXT_WIDTH, Math.Max(MIN_TEXT_WIDTH, textSize.Width)) + 8;
            int textHeight = Math.Max(picIcon.Height, textSize.Height + 8);

            lblMessage.Left = hasIcon ? picIcon.Right + MARGIN : MARGIN;
            lblMessage.Top = MARGIN;
            lblMessage.Size = new Size(textWidth, textHeight);

            Button[] btns = { btnOne, btnTwo };
            int buttonsWidth = 0;
            for (int i = 0; i < buttonCount; i++)
                buttonsWidth += btns[i].Width + BUTTON_GAP;

            int width = Math.Max(lblMessage.Right + MARGIN, buttonsWidth + 2 * MARGIN);
            this.ClientSize = new Size(width, lblMessage.Bottom + MARGIN + pnlButtons.Height);

            int x = width - MARGIN;
            for (int i = buttonCount - 1; i >= 0; i--)
            {
                x -= btns[i].Width;
                btns[i].Location = new Point(x, (pnlButtons.Height - btns[i].Height) / 2);
                x -= BUTTON_GAP;
            }
        }
    }
}
