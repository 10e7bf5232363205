/*
 * Defines settings objects for the annotation tools, edited in a property grid. Each is
 * serializable, carries an Id that the grid does not show and a MenuText listed first. The
 * PropertySorter converter orders the other properties by PropertyOrder, and UpDownValueEditor
 * offers a 0 to 100 spinner for integer widths and opacities. Box and WriteText clamp Opacity to
 * 0–100 in the setter, Highlight builds a cursor from its colour and width, and WriteTextWithLine
 * reuses every WriteText setting under its own type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace Captures
{
    /// <summary>
    /// Settings for highlight tool
    /// </summary>
    /// 
    [Serializable]
    [DefaultProperty("MenuText")]
    [TypeConverter(typeof(PropertySorter))]
    public class Highlight: IDisposable
    {
        /// <summary>
        /// Unique id for save tool, equals to the file name.
        /// </summary>
        [Browsable(false)]
        public string       Id;

        /// <summary>
        /// Category "Save as" with order 1 puts this at the top of the grid.
        /// </summary>
        [DisplayName("Menu Text"), Description("This text will be display in menu")]
        [PropertyOrder(1), Category("Save as")]
        public string       MenuText { get; set; }

        [DisplayName("Highlight color"), Description("Select the highlight color")]
        [Category("Appearance")]
        [PropertyOrder(2)]
        public Color        HighlightColor { get; set; }

        /// <summary>
        /// The spinner limits grid edits to 0–100, but the setter does not clamp, so code can
        /// assign any value.
        /// </summary>
        [DisplayName("Highlight width"), Description("Select the highlight width")]
        [Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(3)]
        public int          PenWidth { get; set; }

        /// <summary>
        /// Builds a block cursor PenWidth wide and twice as tall, filled with HighlightColor at
        /// alpha 200. The fill starts at (1,1) and is clipped by the bitmap. For PenWidth 10, the
        /// 10×20 bitmap gets pixels 1–9 by 1–19 filled, with a transparent top row and left column.
        /// PenWidth must be at least 1, since Bitmap rejects a zero size. The caller owns the
        /// returned cursor.
        /// </summary>
        public Cursor       HighlightCursor()
        {
            Bitmap  cursor_bitmap = new Bitmap(PenWidth, PenWidth * 2);
            Rectangle   cursor_rect = new Rectangle(1, 1, PenWidth, PenWidth * 2);
            SolidBrush  cursor_brush = new SolidBrush(Color.FromArgb(200, HighlightColor));
            Graphics    cursor_graphic = Graphics.FromImage (cursor_bitmap);
            cursor_graphic.FillRectangle(cursor_brush, cursor_rect);
            Cursor ret = new Cursor(cursor_bitmap.GetHicon());
            cursor_graphic.Dispose();
            cursor_brush.Dispose();
            cursor_bitmap.Dispose();
            return ret;
        }


        #region IDisposable Members

        /// <summary>
        /// Finalizer path: runs Dispose(false) during garbage collection.
        /// </summary>
        ~Highlight()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Explicit dispose runs Dispose(true) and suppresses finalization, so the finalizer does
        /// not run again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
        private bool _disposed;
        /// <summary>
        /// Only records that disposal happened; an override that releases its own resources should
        /// still call this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
            }
            this._disposed = true;
        }
    }


    /// <summary>
    /// Settings for scope-focus tool, dim the background and leave a transparent part
    /// </summary>
    /// 
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("MenuText")]
    public class Box
    {
        /// <summary>
        /// Unique id for save tool, equals to the file name.
        /// </summary>
        [Browsable(false)]
        public string Id { get; set; }

        [DisplayName("Menu Text"), Description("This text will be display in menu")]
        [PropertyOrder(1), Category("Save as")]
        public string MenuText { get; set; }

        /// <summary>
        /// Backing field, written only through the clamping setter.
        /// </summary>
        private int _opacity;
        [DisplayName("Background Opacity"), Description("Select the opacity of background")]
        [PropertyOrder(2), Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public int Opacity
        {
            get { return _opacity; }
            set
            {
                // Clamps rather than rejects: 150 becomes 100 and -5 becomes 0, so the value is
                // always a percentage.
                if (value > 100) value = 100;
                if (value < 0) value = 0;
                _opacity = value;
            }
        }

        [DisplayName("Background Color"), Description("Select the background color")]
        [PropertyOrder(3), Category("Appearance")]
        public Color BackColor { get; set; }

        [DisplayName("Outline Color"), Description("Select the outline color")]
        [Category("Appearance")]
        [PropertyOrder(4)]
        public Color OutlineColor { get; set; }

        /// <summary>
        /// Integer width edited with the 0–100 spinner; code can still assign any value.
        /// </summary>
        [DisplayName("Outline Width"), Description("Select the outline color")]
        [Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(5)]
        public int OutlineWidth { get; set; }
    }

    /// <summary>
    /// Settings for DrawLine tool, draw a arrow
    /// </summary>
    /// 
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("MenuText")]
    public class DrawLine
    {
        /// <summary>
        /// Unique id for save tool, equals to the file name.
        /// </summary>
        [Browsable(false)]
        public string Id;

        [DisplayName("Menu Text"), Description("This text will be display in menu")]
        [PropertyOrder(1), Category("Save as")]
        public string MenuText { get; set; }

        [DisplayName("Line color"), Description("Select the line color")]
        [Category("Appearance")]
        [PropertyOrder(2)]
        public Color LineColor { get; set; }

        [DisplayName("Line width"), Description("Select the Line width")]
        [Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(3)]
        public int LineWidth { get; set; }

        /// <summary>
        /// LineCap is an enum, so the grid offers its members in a drop-down list.
        /// </summary>
        [DisplayName("Start Line Cap Style"), Description("Start line cap")]
        [Category("Appearance")]
        [PropertyOrder(4)]
        public System.Drawing.Drawing2D.LineCap StartLineCap { get; set; }

        [DisplayName("End Line Cap Style"), Description("End line cap")]
        [Category("Appearance")]
        [PropertyOrder(5)]
        public System.Drawing.Drawing2D.LineCap EndLineCap { get; set; }
    }

    /// <summary>
    /// Settings for write text tool
    /// </summary>
    /// 
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("MenuText")]
    public class WriteText
    {
        /// <summary>
        /// Unique id for save tool, equals to the file name.
        /// </summary>
        [Browsable(false)]
        public string Id;

        [DisplayName("Menu Text"), Description("This text will be display in menu")]
        [PropertyOrder(1), Category("Save as")]
        public string MenuText { get; set; }

        private int _opacity;
        [DisplayName("Background Opacity"), Description("Select the opacity of background")]
        [PropertyOrder(2), Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public int Opacity
        {
            get { return _opacity; }
            set
            {
                // Same clamp as Box.Opacity: values outside 0–100 are pinned to the nearer limit.
                if (value > 100) value = 100;
                if (value < 0) value = 0;
                _opacity = value;
            }
        }

        [DisplayName("Background Color"), Description("Select the background color")]
        [PropertyOrder(3), Category("Appearance")]
        public Color BackColor { get; set; }

        [DisplayName("Fore color"), Description("Select the fore color of the text")]
        [Category("Appearance")]
        [PropertyOrder(4)]
        public Color ForeColor { get; set; }

        [DisplayName("Font"), Description("Select the Font of the text")]
        [Category("Appearance")]
        [PropertyOrder(5)]
        public Font Font { get; set; }

        [DisplayName("Outline Color"), Description("Select the outline color")]
        [Category("Appearance")]
        [PropertyOrder(6)]
        public Color OutlineColor { get; set; }

        [DisplayName("Outline Width"), Description("Select the outline color")]
        [Category("Appearance")]
        [Editor(typeof(UpDownValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(7)]
        public int OutlineWidth { get; set; }

        /// <summary>
        /// Browsable(false) hides this from the grid despite its display attributes; it stays
        /// settable in code.
        /// </summary>
        [DisplayName("Display arrow after"), Description("Display arrow after text, from text box to point where clicked.")]
        [Category("Appearance")]
        [PropertyOrder(8), Browsable(false)]
        public bool WriteTextShowArrow { get; set; }
    }

    /// <summary>
    /// Settings for write text tool
    /// </summary>
    /// 
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("MenuText")]
    public class WriteTextWithLine : WriteText
    {
    }
}
