// DevExpress stand-in (see README): the editor controls the forms use, each on the nearest Windows
// Forms control, with only the members the program's files use. Written from the program's own
// calls; nothing here comes from DevExpress.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The program's windows. The stand-in draws no skins (see SkinManager): a plain Form.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public enum LabelAutoSizeMode { Default, None, Vertical }

    /// <summary>
    /// A label that sizes itself to its text by default (one line, growing in width); with
    /// AutoSizeMode None it keeps its size, with Vertical it keeps its width and fits its height to
    /// the wrapped text.
    /// </summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                Appearance.ApplyTo(this);
                TextAlign = Appearance.Align(TextAlign);
                FitHeight();
            };
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical)
                return;
            Size text = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, 0), TextFormatFlags.WordBreak);
            Height = text.Height + Padding.Vertical;
        }
    }

    /// <summary>
    /// A text box whose EditValue is its text. Properties: letter case, appearance, and a numeric
    /// mask that lets only digits be typed (the masks the forms use are whole numbers, "d").
    /// </summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
            Properties.OwnerApply = ApplyProperties;
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : Convert.ToString(value); }
        }

        private void ApplyProperties()
        {
            CharacterCasing = Properties.CharacterCasing;
            Properties.Appearance.ApplyTo(this);
            if (Properties.Appearance.Options.UseTextOptions && Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center)
                TextAlign = HorizontalAlignment.Center;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// A multi-line TextEdit.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>
    /// A combo box. EditValue is the selected item; a value given before the items are added is
    /// selected when they are (Properties.Items.AddRange). TextEditStyle DisableTextEditor makes it
    /// a pick-only list.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private object editValue;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox();
            Properties.Items = new ComboBoxItemCollection(this);
            Properties.OwnerApply = delegate
            {
                DropDownStyle = Properties.TextEditStyle == TextEditStyles.DisableTextEditor
                    ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            };
        }

        public RepositoryItemComboBox Properties { get; private set; }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : editValue; }
            set
            {
                editValue = value;
                ShowEditValue();
            }
        }

        internal void ShowEditValue()
        {
            int index = editValue == null ? -1 : Items.IndexOf(editValue);
            if (index >= 0)
                SelectedIndex = index;
            else if (DropDownStyle != ComboBoxStyle.DropDownList)
                Text = editValue == null ? "" : Convert.ToString(editValue);
        }
    }

    /// <summary>
    /// A check box; EditValue is Checked, Properties.Caption its text.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.OwnerApply = delegate
            {
                if (Properties.Caption != null)
                    Text = Properties.Caption;
            };
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && Convert.ToBoolean(value); }
        }
    }

    /// <summary>
    /// A group box; BeginInit/EndInit hold its layout while the designer fills it.
    /// </summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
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
    /// A picture box; EditValue is its image (an Image, or the bytes of one as resources keep it).
    /// Properties: border, stretch, background.
    /// </summary>
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            Properties.OwnerApply = ApplyProperties;
            ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Image; }
            set
            {
                byte[] bytes = value as byte[];
                Image = bytes != null ? Image.FromStream(new MemoryStream(bytes)) : (Image)value;
            }
        }

        private void ApplyProperties()
        {
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
            SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            Properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>
    /// A progress bar that runs a marquee (work of unknown length); EditValue is its Value, which a
    /// marquee does not show.
    /// </summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            Properties = new RepositoryItemMarqueeProgressBar();
        }

        public RepositoryItemMarqueeProgressBar Properties { get; private set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToInt32(value); }
        }
    }
}
