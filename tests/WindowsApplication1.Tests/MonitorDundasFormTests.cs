/*
 * Drives a MonitorDundasForm through its public calls and checks the gauge container it holds as
 * its first control, looking up items by name: a header label, the readout, an error label and two
 * indicators that keep the lowest and highest reading so far. Each test gets a fresh monitor from
 * the field, because xUnit builds a new instance of the class for each test. The last test also
 * shows forms in an MDI parent to check their layout after one is closed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using Xunit;

// The tests make forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication1.Tests
{
    public class MonitorDundasFormTests
    {
        private readonly MonitorDundasForm monitor = new MonitorDundasForm(0);

        /// <summary>
        /// The cast throws if the form's first control is not a GaugeContainer, which fails every
        /// test here.
        /// </summary>
        private GaugeContainer Gauge => (GaugeContainer)monitor.Controls[0];
        /// <summary>
        /// The name indexers use First, so a missing or renamed item fails the test with an
        /// exception, not with an assertion.
        /// </summary>
        private NumericIndicator Readout => Gauge.NumericIndicators["Indicator4"];
        private GaugeLabel ErrorLabel => Gauge.Labels["Label2"];
        private double Min => Gauge.NumericIndicators["NumericIndicator1"].Value;
        private double Max => Gauge.NumericIndicators["NumericIndicator2"].Value;

        [Fact]
        public void SetHeaderShowsTheHeaderInPlaceOfTheTitle()
        {
            monitor.SetHeader("Boiler temperature");

            Assert.Equal("Boiler temperature", Gauge.Labels["Label1"].Text);
            Assert.True(Gauge.Labels["Label1"].Visible);
            Assert.False(ErrorLabel.Visible);
            // The header goes to the label, so the form's own caption is expected to stay empty.
            Assert.Equal("", monitor.Text);
        }

        [Fact]
        public void UpdateShowsAReadingWithTheDecimalsOfItsTextAndKeepsMinAndMax()
        {
            monitor.Update("10000.25");
            Assert.True(Readout.Visible);
            Assert.False(ErrorLabel.Visible);
            Assert.Equal(10000.25, Readout.Value);
            // The text "10000.25" has seven digits and eight characters. Digits is expected to be
            // 8, and Decimals the two digits after the point.
            Assert.Equal(8, Readout.Digits);
            Assert.Equal(2, Readout.Decimals);
            // The first reading replaces the no-reading marker in both.
            Assert.Equal(10000.25, Min);
            Assert.Equal(10000.25, Max);

            monitor.Update("9000");
            // A reading with no point gives no decimals. 9000 is below the earlier 10000.25, so
            // only Min moves.
            Assert.Equal(0, Readout.Decimals);
            Assert.Equal(9000, Min);
            Assert.Equal(10000.25, Max);

            monitor.Update("11000");
            Assert.Equal(9000, Min);
            Assert.Equal(11000, Max);
        }

        [Fact]
        public void UpdateShowsErrorTextInItsLabelMatchedCaseSensitively()
        {
            foreach (string error in new[] { "Err 3", "an error", "ERROR" })
            {
                // Each error follows a valid reading, so the readout is visible before the error
                // has to hide it.
                monitor.Update("5");
                monitor.Update(error);
                Assert.False(Readout.Visible);
                Assert.True(ErrorLabel.Visible);
                Assert.Equal(error, ErrorLabel.Text);
            }

            // After "eRROR" the label still holds "ERROR" from the loop's last pass, so text that
            // differs from an error word only in case does not replace it.
            monitor.Update("eRROR");
            Assert.Equal("ERROR", ErrorLabel.Text);
        }

        [Fact]
        public void UpdateIgnoresEmptyTextAndCatchesANonNumber()
        {
            monitor.Update("5");
            monitor.Update("ERROR 1");
            // Empty text changes nothing: the readout stays hidden and the label keeps "ERROR 1".
            monitor.Update("");
            Assert.False(Readout.Visible);
            Assert.Equal("ERROR 1", ErrorLabel.Text);

            // Neither non-numeric text nor null may throw, and neither may move the Min and Max of
            // 5 set by the first reading.
            Assert.Null(Record.Exception(() => monitor.Update("abc")));
            Assert.Null(Record.Exception(() => monitor.Update(null)));
            Assert.Equal(5, Min);
            Assert.Equal(5, Max);
        }

        [Fact]
        public void Update1ShowsANumberWithOneDecimalAndSharesMinAndMaxWithUpdate()
        {
            // 10000.5 is exact as a float, so Value compares equal to the double 10000.5.
            monitor.Update1(10000.5f);
            Assert.True(Readout.Visible);
            Assert.False(ErrorLabel.Visible);
            Assert.Equal(10000.5, Readout.Value);
            Assert.Equal(1, Readout.Decimals);
            Assert.Equal(10000.5, Min);
            Assert.Equal(10000.5, Max);

            // A text reading of 20 lowers the Min set by Update1, so both calls share one running
            // Min and Max.
            monitor.Update("20");
            Assert.Equal(20, Min);
            Assert.Equal(10000.5, Max);

            monitor.Update1(5f);
            monitor.Update1(20000f);
            Assert.Equal(5, Min);
            Assert.Equal(20000, Max);

            // A first reading replaces the marker as Max too.
            MonitorDundasForm other = new MonitorDundasForm(0);
            other.Update1(5f);
            Assert.Equal(5, ((GaugeContainer)other.Controls[0]).NumericIndicators["NumericIndicator2"].Value);
        }

        [Fact]
        public void ClosingAMonitorTilesTheOthersHorizontally()
        {
            // The parent is sized and shown so that its MDI client has a real width for the
            // children's layout.
            using (Form mainForm = new Form { IsMdiContainer = true, ClientSize = new Size(800, 600) })
            {
                mainForm.Show();
                MonitorDundasForm[] monitors = Enumerable.Range(0, 3)
                    .Select(i => new MonitorDundasForm(0) { MdiParent = mainForm }).ToArray();
                Array.ForEach(monitors, m => m.Show());

                // Closing the middle of three monitors leaves two. Each is expected to span the
                // MDI client's full width, one above the other with no overlap.
                monitors[1].Close();

                // The width is that of the MdiClient, the area inside the parent that holds the
                // child forms, not the parent's own width.
                int width = mainForm.Controls.OfType<MdiClient>().Single().ClientSize.Width;
                Rectangle first = monitors[0].Bounds, last = monitors[2].Bounds;
                Assert.Equal(width, first.Width);
                Assert.Equal(width, last.Width);
                Assert.True(first.Bottom <= last.Top || last.Bottom <= first.Top);
            }
        }
    }
}
