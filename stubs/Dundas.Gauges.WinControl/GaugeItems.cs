// A stand-in for the Dundas Gauge control library for Windows Forms (Dundas.Gauges.WinControl),
// which no registry serves: the items that a container shows, with only the members the monitor calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dundas.Gauges.WinControl
{
    /// <summary>
    /// Items keep their settings as plain properties. Only Visible, a label's Text and an
    /// indicator's Digits, Decimals and Value invalidate the owning container, and only once the
    /// item has been added to one, so other changes show at the next repaint. A label draws its
    /// text by its ContentAlignment. An indicator draws Value with Decimals fixed decimals, right
    /// aligned, in a bold monospace font at 60 percent of its height, whatever its Digits, LED
    /// colors or Style.
    /// </summary>
    public enum GlassEffect { Simple }
    public enum BackFrameShape { Rectangular }
    public enum BackFrameStyle { Simple }
    public enum FontUnit { Percent }
    public enum GradientType { None }
    public enum NumericIndicatorStyle { Digital7Segment }

    /// <summary>A place in percent of the container.</summary>
    public class GaugeLocation
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>A size in percent of the container.</summary>
    public class GaugeSize
    {
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class BackFrame
    {
        public Color BackColor { get; set; }
        public Color BackGradientEndColor { get; set; }
        public int BorderWidth { get; set; }
        public float FrameWidth { get; set; }
        public GlassEffect GlassEffect { get; set; }
        public BackFrameShape Shape { get; set; }
        public BackFrameStyle Style { get; set; }
    }

    public class InputValue
    {
        public string Name { get; set; }
    }

    /// <summary>A named item on a container; a change to what it shows repaints the container.</summary>
    public abstract class GaugeItem
    {
        private bool visible = true;
        internal GaugeContainer Owner;

        public string Name { get; set; }
        public string Parent { get; set; }
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize();
        public Color BackColor { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        protected void Changed()
        {
            if (Owner != null)
                Owner.Invalidate();
        }

        internal abstract void Paint(Graphics graphics, RectangleF bounds);
    }

    public class GaugeLabel : GaugeItem
    {
        private string text = "";

        public Color BackGradientEndColor { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public FontUnit FontUnit { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.TopLeft;
        public Color TextColor { get; set; } = Color.Black;
        public string Text { get { return text; } set { text = value; Changed(); } }

        internal override void Paint(Graphics graphics, RectangleF bounds)
        {
            // ContentAlignment holds a bit for each of the nine places: three a row, four bits apart.
            int place = (int)TextAlignment;
            var format = new StringFormat
            {
                Alignment = (place & 0x111) != 0 ? StringAlignment.Near : (place & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far,
                LineAlignment = place < 0x10 ? StringAlignment.Near : place < 0x100 ? StringAlignment.Center : StringAlignment.Far
            };
            using (var brush = new SolidBrush(TextColor))
                graphics.DrawString(Text, Font, brush, bounds, format);
        }
    }

    public class NumericIndicator : GaugeItem
    {
        private int digits;
        private int decimals;
        private double value;

        public GradientType BackGradientType { get; set; }
        public int BorderWidth { get; set; }
        public Color DecimalColor { get; set; }
        public Color DigitColor { get; set; }
        public Color LedDimColor { get; set; }
        public float RefreshRate { get; set; }
        public bool ShowDecimalPoint { get; set; }
        public bool ShowLeadingZeros { get; set; }
        public NumericIndicatorStyle Style { get; set; }
        public int Digits { get { return digits; } set { digits = value; Changed(); } }
        public int Decimals { get { return decimals; } set { decimals = value; Changed(); } }
        public double Value { get { return value; } set { this.value = value; Changed(); } }

        internal override void Paint(Graphics graphics, RectangleF bounds)
        {
            var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            using (var font = new Font(FontFamily.GenericMonospace, Math.Max(1f, bounds.Height * 0.6f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(DigitColor))
                graphics.DrawString(Value.ToString("F" + Decimals), font, brush, bounds, format);
        }
    }
}
