// DevExpress stand-in (see README): the editors' "Properties" objects (settings the designer code
// writes), the editor enums and buttons, and the image combo box that a grid column shows its values
// with. Written from the program's own calls; each editor applies its settings to the Windows Forms
// control it derives from.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum PictureSizeMode { Clip, Stretch }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public enum ButtonPredefines { Combo }

    /// <summary>
    /// A button of an editor; the stand-in's combo boxes draw their own drop-down button.
    /// </summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
        }
    }

    /// <summary>
    /// One entry of an image combo box: the value it stands for and the image shown for it.
    /// </summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }

        public object Value { get; private set; }
        public int ImageIndex { get; private set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor. The editor that owns them sets OwnerApply and is called whenever they
    /// change (once at EndInit while the designer writes them).
    /// </summary>
    public class RepositoryItem : SettingsObject
    {
        internal Action OwnerApply;

        public string Name { get; set; }

        protected override void OnChanged()
        {
            if (OwnerApply != null)
                OwnerApply();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private CharacterCasing characterCasing = CharacterCasing.Normal;

        public RepositoryItemTextEdit()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Changed(); };
            Mask = new MaskProperties();
        }

        /// <summary>
        /// The stand-in's EditValue is the text itself, which is never null.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; Changed(); }
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// Read by TextEdit on every key press.
        /// </summary>
        public MaskProperties Mask { get; private set; }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemComboBox()
        {
            Buttons = new List<EditorButton>();
            AutoComplete = true;
        }

        /// <summary>
        /// A list-only combo box already jumps to the item typed, so this changes nothing here.
        /// </summary>
        public bool AutoComplete { get; set; }

        public List<EditorButton> Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; Changed(); }
        }

        public ComboBoxItemCollection Items { get; internal set; }
    }

    /// <summary>
    /// The items of a ComboBoxEdit: they are the combo box's own items; adding them selects the
    /// EditValue given before they were there.
    /// </summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBoxEdit owner;

        internal ComboBoxItemCollection(ComboBoxEdit owner)
        {
            this.owner = owner;
        }

        public void AddRange(object[] items)
        {
            owner.Items.AddRange(items);
            owner.ShowEditValue();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private BorderStyles borderStyle;
        private PictureSizeMode sizeMode;

        public RepositoryItemPictureEdit()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Changed(); };
            AllowFocused = true;
            ShowMenu = true;
        }

        /// <summary>
        /// A picture box never takes the focus, so this changes nothing here.
        /// </summary>
        public bool AllowFocused { get; set; }

        /// <summary>
        /// The stand-in's picture edit has no context menu, so this changes nothing here.
        /// </summary>
        public bool ShowMenu { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Changed(); }
        }

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; Changed(); }
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public RepositoryItemMarqueeProgressBar()
        {
            LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>
    /// A combo box whose items stand for values and show an image; a grid column that has it as
    /// ColumnEdit shows, for each cell, the image of the item whose Value equals the cell value.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public RepositoryItemImageComboBox()
        {
            Buttons = new List<EditorButton>();
            Items = new List<ImageComboBoxItem>();
            AutoHeight = true;
        }

        /// <summary>
        /// Grid rows keep their own height, so this changes nothing here.
        /// </summary>
        public bool AutoHeight { get; set; }

        public List<EditorButton> Buttons { get; private set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public List<ImageComboBoxItem> Items { get; private set; }

        /// <summary>
        /// Images for a large drop-down; the grid shows SmallImages.
        /// </summary>
        public ImageCollection LargeImages { get; set; }

        public ImageCollection SmallImages { get; set; }

        /// <summary>
        /// The image of the item standing for the value, or null when there is none.
        /// </summary>
        internal Image GetImage(object value)
        {
            foreach (ImageComboBoxItem item in Items)
            {
                if (Equals(item.Value, value))
                {
                    if (SmallImages != null && item.ImageIndex >= 0 && item.ImageIndex < SmallImages.Images.Count)
                        return SmallImages.Images[item.ImageIndex];
                    return null;
                }
            }
            return null;
        }
    }
}
