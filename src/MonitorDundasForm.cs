/*
 * Shows one live reading in a large seven-segment readout, with the lowest and highest readings
 * seen so far in two smaller readouts beneath it, or shows error text in place of the readout.
 * Readings arrive either as text through Update or as a float through Update1, and both methods
 * share the same running minimum and maximum. SetHeader fills the caption label at the top. The
 * constructor fixes the thread culture before the layout is built, and closing the form asks its
 * MDI parent to retile the remaining windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using System.Threading;

namespace WindowsApplication1
{
    public class MonitorDundasForm : Form
    {
        private IContainer components;
        private GaugeContainer gaugeContainer1;
        private string m_strHead;
        /// <summary>
        /// Public flag that is set to true once the constructor has finished building the layout.
        /// </summary>
        public bool m_bCreated;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Label2 and Indicator4 cover the same area (Y 50, 100 by 50), so the code shows only one
        /// of them at a time. Indicator4 starts hidden until the first numeric reading arrives.
        /// Label3 and Label4 sit directly above the min and max readouts, which are at X 0 and X
        /// 55.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MonitorDundasForm));
            GaugeLabel label = new GaugeLabel();
            GaugeLabel label2 = new GaugeLabel();
            GaugeLabel label3 = new GaugeLabel();
            GaugeLabel label4 = new GaugeLabel();
            NumericIndicator indicator = new NumericIndicator();
            NumericIndicator indicator2 = new NumericIndicator();
            NumericIndicator indicator3 = new NumericIndicator();
            InputValue inputValue = new InputValue();
            gaugeContainer1 = new GaugeContainer();
            ((ISupportInitialize)this.gaugeContainer1).BeginInit();
            base.SuspendLayout();
            this.gaugeContainer1.BackColor = Color.Gray;
            this.gaugeContainer1.BackFrame.BackColor = Color.FromArgb(5, 100, 146);
            this.gaugeContainer1.BackFrame.BackGradientEndColor = Color.FromArgb(26, 59, 105);
            this.gaugeContainer1.BackFrame.BorderWidth = 2;
            this.gaugeContainer1.BackFrame.FrameWidth = 0f;
            this.gaugeContainer1.BackFrame.GlassEffect = GlassEffect.Simple;
            this.gaugeContainer1.BackFrame.Shape = BackFrameShape.Rectangular;
            this.gaugeContainer1.BackFrame.Style = BackFrameStyle.Simple;
            manager.ApplyResources(this.gaugeContainer1, "gaugeContainer1");
            label.BackColor = Color.Transparent;
            label.BackGradientEndColor = Color.Empty;
            label.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
            label.FontUnit = Dundas.Gauges.WinControl.FontUnit.Percent;
            label.Location.X = 0f;
            label.Location.Y = 0f;
            label.Name = "Label1";
            label.Parent = "";
            label.Size.Height = 20f;
            label.Size.Width = 100f;
            label.TextAlignment = ContentAlignment.MiddleLeft;
            label.TextColor = Color.White;
            label2.BackColor = Color.Transparent;
            label2.BackGradientEndColor = Color.FromArgb(26, 59, 105);
            label2.Font = new Font("Verdana", 20.25f, FontStyle.Bold);
            label2.FontUnit = Dundas.Gauges.WinControl.FontUnit.Percent;
            label2.Location.X = 0f;
            label2.Location.Y = 50f;
            label2.Name = "Label2";
            label2.Parent = "";
            label2.Size.Height = 50f;
            label2.Size.Width = 100f;
            label2.TextAlignment = ContentAlignment.MiddleRight;
            label2.TextColor = Color.Gold;
            label3.BackColor = Color.Empty;
            label3.BackGradientEndColor = Color.Empty;
            label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Italic);
            label3.Location.X = 0f;
            label3.Location.Y = 25f;
            label3.Name = "Label3";
            label3.Parent = "";
            label3.Size.Height = 10f;
            label3.Size.Width = 40f;
            manager.ApplyResources(label3, "gaugeLabel3");
            label3.TextColor = Color.White;
            label4.BackColor = Color.Empty;
            label4.BackGradientEndColor = Color.Empty;
            label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Italic);
            label4.Location.X = 55f;
            label4.Location.Y = 25f;
            label4.Name = "Label4";
            label4.Parent = "";
            label4.Size.Height = 10f;
            label4.Size.Width = 40f;
            manager.ApplyResources(label4, "gaugeLabel4");
            label4.TextColor = Color.White;
            this.gaugeContainer1.Labels.Add(label);
            this.gaugeContainer1.Labels.Add(label2);
            this.gaugeContainer1.Labels.Add(label3);
            this.gaugeContainer1.Labels.Add(label4);
            this.gaugeContainer1.Name = "gaugeContainer1";
            indicator.BackColor = Color.Transparent;
            indicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicator.BorderWidth = 0;
            indicator.DecimalColor = Color.White;
            indicator.DigitColor = Color.White;
            indicator.Digits = 5;
            indicator.LedDimColor = Color.FromArgb(30, 0, 0, 0);
            indicator.Location.X = 0f;
            indicator.Location.Y = 50f;
            indicator.Name = "Indicator4";
            indicator.Parent = "";
            indicator.RefreshRate = 0f;
            indicator.ShowDecimalPoint = true;
            indicator.ShowLeadingZeros = false;
            indicator.Size.Height = 50f;
            indicator.Size.Width = 100f;
            indicator.Style = NumericIndicatorStyle.Digital7Segment;
            indicator.Value = 100.0;
            indicator.Visible = false;
            indicator2.BackColor = Color.Transparent;
            indicator2.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicator2.BorderWidth = 0;
            indicator2.DecimalColor = Color.White;
            indicator2.DigitColor = Color.White;
            indicator2.Digits = 5;
            indicator2.LedDimColor = Color.FromArgb(30, 0, 0, 0);
            indicator2.Location.X = 0f;
            indicator2.Location.Y = 30f;
            indicator2.Name = "NumericIndicator1";
            indicator2.Parent = "";
            indicator2.ShowDecimalPoint = true;
            indicator2.ShowLeadingZeros = false;
            indicator2.Size.Height = 30f;
            indicator2.Size.Width = 45f;
            indicator2.Style = NumericIndicatorStyle.Digital7Segment;
            indicator3.BackColor = Color.Transparent;
            indicator3.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            indicator3.BorderWidth = 0;
            indicator3.DecimalColor = Color.White;
            indicator3.DigitColor = Color.White;
            indicator3.Digits = 5;
            indicator3.LedDimColor = Color.FromArgb(30, 0, 0, 0);
            indicator3.Location.X = 55f;
            indicator3.Location.Y = 30f;
            indicator3.Name = "NumericIndicator2";
            indicator3.Parent = "";
            indicator3.ShowDecimalPoint = true;
            indicator3.ShowLeadingZeros = false;
            indicator3.Size.Height = 30f;
            indicator3.Size.Width = 45f;
            indicator3.Style = NumericIndicatorStyle.Digital7Segment;
            this.gaugeContainer1.NumericIndicators.Add(indicator);
            this.gaugeContainer1.NumericIndicators.Add(indicator2);
            this.gaugeContainer1.NumericIndicators.Add(indicator3);
            this.gaugeContainer1.RefreshRate = 0.0;
            inputValue.Name = "Default";
            this.gaugeContainer1.Values.Add(inputValue);
            this.gaugeContainer1.Click += new EventHandler(this.gaugeContainer1_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.gaugeContainer1);
            base.Name = "MonitorDundasForm";
            base.SizeGripStyle = SizeGripStyle.Show;
            base.Load += new EventHandler(this.MonitorDundasForm_Load);
            base.FormClosed += new FormClosedEventHandler(this.MonitorDundasForm_FormClosed);
            ((ISupportInitialize)this.gaugeContainer1).EndInit();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// NaN marks "no reading yet"; the first reading replaces it in both Update and Update1,
        /// which share these extremes.
        /// </summary>
        float m_fMin = float.NaN;
        float m_fMax = float.NaN;


        /// <summary>
        /// Setting the culture here changes the whole calling thread, not just this form. Doing it
        /// before InitializeComponent means the resources are looked up for en-GB, and
        /// Convert.ToSingle in Update expects '.' as the decimal separator.
        /// </summary>
        public MonitorDundasForm(int nLanguage)
        {
            CultureInfo cultInfo = new CultureInfo("en-GB");
            Thread.CurrentThread.CurrentCulture = cultInfo;
            Thread.CurrentThread.CurrentUICulture = cultInfo;

            this.InitializeComponent();
            m_bCreated = true;
        }
        /// <summary>
        /// Clears the window title, so the header text is shown only inside the gauge. Hides the
        /// error label as well.
        /// </summary>
        public void SetHeader(string strHeader)
        {
            this.gaugeContainer1.Labels["Label1"].Text = strHeader;
            this.Text = "";
            this.gaugeContainer1.Labels["Label1"].Visible = true;
            this.gaugeContainer1.Labels["Label2"].Visible = false;
        }

        public void Update(string strData)
        {
            try
            {

                // The match is case-sensitive: "Error" is caught through "Err", but "err" is not.
                // An empty string matches neither branch, so the display stays as it was.
                if (strData.Contains("Err") || strData.Contains("error") || strData.Contains("ERROR"))
                {
                    this.gaugeContainer1.NumericIndicators["Indicator4"].Visible = false;
                    this.gaugeContainer1.Labels["Label2"].Visible = true;
                    this.gaugeContainer1.Labels["Label2"].Text = strData;
                }
                else if (strData != "")
                {
                    // Text that is not a number throws here and is caught below, before the
                    // readout or the error label is touched.
                    float fData = Convert.ToSingle(strData);
                    this.gaugeContainer1.NumericIndicators["Indicator4"].Visible = true;
                    this.gaugeContainer1.Labels["Label2"].Visible = false;


                    // The number of decimals is counted from the text itself. For "12.345", n is 6
                    // and m is 2, so k is 6 - 3 = 3. For "42", k is 0.
                    int n = strData.Length;
                    int m = strData.IndexOf('.');
                    int k = 1;
                    if (m == -1)
                    {
                        k = 0;
                    }
                    else
                    {
                        k = n - (m + 1);
                    }
                    // Digits is set to the full text length, which includes the point and any
                    // sign, so "12.345" gives 6 digits.
                    this.gaugeContainer1.NumericIndicators["Indicator4"].Digits = strData.Length;
                    this.gaugeContainer1.NumericIndicators["Indicator4"].Decimals = k;
                    this.gaugeContainer1.NumericIndicators["Indicator4"].Value = fData;

                    this.gaugeContainer1.Labels["Label3"].Text = "Min";
                    // The min and max readouts take the digit count and decimals of the latest
                    // reading. An older extreme is therefore drawn with the current reading's
                    // format.
                    this.gaugeContainer1.NumericIndicators["NumericIndicator1"].Digits = strData.Length;
                    this.gaugeContainer1.NumericIndicators["NumericIndicator1"].Decimals = k;
                    // If a reading is not a number, it is never counted as a new extreme, because
                    // comparisons with NaN are false. The NaN check here seeds the extreme
                    // directly instead.
                    if (float.IsNaN(m_fMin))
                    {
                        m_fMin = fData;
                    }
                    if (fData < m_fMin)
                    {
                        m_fMin = fData;
                    }
                    this.gaugeContainer1.NumericIndicators["NumericIndicator2"].Digits = strData.Length;
                    this.gaugeContainer1.NumericIndicators["NumericIndicator2"].Decimals = k;
                    this.gaugeContainer1.NumericIndicators["NumericIndicator1"].Value = m_fMin;
                    if (float.IsNaN(m_fMax))
                    {
                        m_fMax = fData;
                    }
                    if (fData > m_fMax)
                    {
                        m_fMax = fData;
                    }
                    this.gaugeContainer1.Labels["Label4"].Text = "Max";
                    this.gaugeContainer1.NumericIndicators["NumericIndicator2"].Value = m_fMax;
                }
            }
            catch (Exception ex)
            {
                // The exception only goes to the console, so the readouts keep whatever they
                // showed before.
                Console.WriteLine("{0} First exception caught.", ex);
            }
        }


        /// <summary>
        /// Update1 always uses one decimal place. It leaves Digits as they were last set, either 5
        /// from the layout or the length from the last Update call. Because it shares the extremes
        /// with Update, calls to both methods feed a single min and max.
        /// </summary>
        public void Update1(float fData)
        {
         
            this.gaugeContainer1.NumericIndicators["Indicator4"].Visible = true;
            this.gaugeContainer1.Labels["Label2"].Visible = false;
         
            this.gaugeContainer1.NumericIndicators["Indicator4"].Decimals = 1;
            this.gaugeContainer1.NumericIndicators["Indicator4"].Value = fData;

            this.gaugeContainer1.Labels["Label3"].Text = "Min";
            this.gaugeContainer1.NumericIndicators["NumericIndicator1"].Decimals = 1;
            if (float.IsNaN(m_fMin))
            {
                m_fMin = fData;
            }
            if (fData < m_fMin)
            {
                m_fMin = fData;
            }
            this.gaugeContainer1.NumericIndicators["NumericIndicator1"].Value = m_fMin;
            this.gaugeContainer1.NumericIndicators["NumericIndicator2"].Decimals = 1;
            if (float.IsNaN(m_fMax))
            {
                m_fMax = fData;
            }
            if (fData > m_fMax)
            {
                m_fMax = fData;
            }
            this.gaugeContainer1.Labels["Label4"].Text = "Max";
            this.gaugeContainer1.NumericIndicators["NumericIndicator2"].Value = m_fMax;
        }




        private void gaugeContainer1_Click(object sender, EventArgs e)
        {
        }
        private void MonitorDundasForm_Load(object sender, EventArgs e)
        {
            ResourceManager manager = new ResourceManager("WindowsApplication1.Resources", this.GetType().Assembly);
        }

        private void MonitorDundasForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This line expects the form to have been shown as an MDI child. Tiling horizontally
            // lays out the remaining child windows on the parent.
            MdiParent.LayoutMdi(MdiLayout.TileHorizontal);
        }
    }
}
