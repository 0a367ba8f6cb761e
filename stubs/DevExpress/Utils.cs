// DevExpress stand-in (see README): option enums, appearance settings and the image collection that
// the forms' designer code sets, written from the program's own calls. Nothing here comes from
// DevExpress; the settings are applied to the Windows Forms controls the stand-in controls derive from.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False }

    public enum HorzAlignment { Default, Center }

    public enum VertAlignment { Default, Top, Center }

    public enum WordWrap { Wrap }

    public enum GroupElementLocation { BeforeText }

    /// <summary>
    /// Settings the designer writes between BeginInit and EndInit: the owner applies them once at
    /// EndInit, and at once when they change outside of it.
    /// </summary>
    public abstract class SettingsObject : ISupportInitialize
    {
        private int initDepth;

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0 && --initDepth > 0)
                return;
            OnChanged();
        }

        protected bool IsInitializing
        {
            get { return initDepth > 0; }
        }

        protected void Changed()
        {
            if (initDepth == 0)
                OnChanged();
        }

        protected abstract void OnChanged();
    }

    /// <summary>
    /// Font, colours and text placement of a control or a grid column. Setting a value also turns on
    /// its Use flag; owners listen to Changed and apply what is in use.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor;
        private Color backColor;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = true; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; }
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        internal void ApplyTo(Control c)
        {
            if (Options.UseFont && font != null)
                c.Font = font;
            if (Options.UseForeColor)
                c.ForeColor = foreColor;
            if (Options.UseBackColor)
                c.BackColor = backColor;
        }

        /// <summary>
        /// The given alignment with the row and column replaced where TextOptions set them.
        /// ContentAlignment (and DataGridViewContentAlignment) hold one bit per cell of a 3x3 grid,
        /// four bits per row.
        /// </summary>
        internal ContentAlignment Align(ContentAlignment current)
        {
            if (!Options.UseTextOptions)
                return current;
            int bits = (int)current;
            int row = bits >= 256 ? 2 : bits >= 16 ? 1 : 0;
            int col = (bits >> (row * 4)) == 1 ? 0 : (bits >> (row * 4)) == 2 ? 1 : 2;
            if (TextOptions.HAlignment == HorzAlignment.Center)
                col = 1;
            if (TextOptions.VAlignment == VertAlignment.Top)
                row = 0;
            else if (TextOptions.VAlignment == VertAlignment.Center)
                row = 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useFont, useForeColor, useBackColor, useTextOptions;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseFont
        {
            get { return useFont; }
            set { useFont = value; owner.OnChanged(); }
        }

        public bool UseForeColor
        {
            get { return useForeColor; }
            set { useForeColor = value; owner.OnChanged(); }
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; owner.OnChanged(); }
        }

        public bool UseTextOptions
        {
            get { return useTextOptions; }
            set { useTextOptions = value; owner.OnChanged(); }
        }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; owner.Options.UseTextOptions = true; }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; owner.Options.UseTextOptions = true; }
        }

        /// <summary>
        /// Labels without automatic width wrap their text anyway, so Wrap changes nothing there.
        /// </summary>
        public WordWrap WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; owner.Options.UseTextOptions = true; }
        }
    }

    /// <summary>
    /// An indexed list of images (grid pins and the like). The designer loads it from the form's
    /// resources through ImageStream; like an ImageList, a stream given during BeginInit/EndInit
    /// is loaded at EndInit.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageItems images = new ImageItems();
        private bool initializing;
        private ImageCollectionStreamer pendingStream;

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageItems Images
        {
            get { return images; }
        }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(images.ToArray()); }
            set
            {
                pendingStream = value;
                if (!initializing)
                    LoadStream();
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            LoadStream();
        }

        private void LoadStream()
        {
            if (pendingStream == null)
                return;
            images.Clear();
            foreach (Image img in pendingStream.Images)
                images.Add(img);
            pendingStream = null;
        }

        /// <summary>
        /// The images in order.
        /// </summary>
        public class ImageItems : Collection<Image>
        {
            public void SetKeyName(int index, string name)
            {
            }

            internal Image[] ToArray()
            {
                Image[] result = new Image[Count];
                CopyTo(result, 0);
                return result;
            }
        }
    }

    /// <summary>
    /// The images of an ImageCollection as stored in a form's resources (binary serialized; each
    /// Bitmap serializes itself as PNG).
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly Image[] images;

        public ImageCollectionStreamer(Image[] images)
        {
            this.images = images;
        }

        public Image[] Images
        {
            get { return images; }
        }
    }
}
