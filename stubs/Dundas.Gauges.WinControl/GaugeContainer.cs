// A stand-in for the Dundas Gauge control library for Windows Forms (Dundas.Gauges.WinControl),
// which no registry serves: only the members that the monitor calls. It paints what the form sets.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Dundas.Gauges.WinControl
{
    /// <summary>
    /// Paints a vertical gradient between the back frame's two colors over the client area, then
    /// each visible label and then each visible numeric indicator, placed by percent of the
    /// control's size. Adding an item or calling EndInit invalidates the control so it repaints.
    /// </summary>
    public class GaugeContainer : Control, ISupportInitialize
    {
        public GaugeContainer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Labels = new GaugeCollection<GaugeLabel>(this);
            NumericIndicators = new GaugeCollection<NumericIndicator>(this);
        }

        public BackFrame BackFrame { get; } = new BackFrame();
        public GaugeCollection<GaugeLabel> Labels { get; }
        public GaugeCollection<NumericIndicator> NumericIndicators { get; }
        public List<InputValue> Values { get; } = new List<InputValue>();
        public double RefreshRate { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle frame = ClientRectangle;
            if (frame.Width <= 0 || frame.Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(frame, BackFrame.BackColor, BackFrame.BackGradientEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, frame);
            foreach (GaugeItem item in Labels.Concat<GaugeItem>(NumericIndicators).Where(item => item.Visible))
            {
                // Location and Size are in percent of the container.
                var bounds = new RectangleF(frame.Width * item.Location.X / 100, frame.Height * item.Location.Y / 100,
                    frame.Width * item.Size.Width / 100, frame.Height * item.Size.Height / 100);
                if (item.BackColor.A > 0)
                    using (var brush = new SolidBrush(item.BackColor))
                        e.Graphics.FillRectangle(brush, bounds);
                item.Paint(e.Graphics, bounds);
            }
        }
    }

    /// <summary>The labels or numeric indicators of a container, found by their Name.</summary>
    public class GaugeCollection<T> : Collection<T> where T : GaugeItem
    {
        private readonly GaugeContainer owner;

        internal GaugeCollection(GaugeContainer owner) { this.owner = owner; }

        public T this[string name] { get { return this.First(item => item.Name == name); } }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }
}
