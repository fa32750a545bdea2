/*
 * Shows one tag's numeric value on a LiveCharts solid gauge hosted in WinForms. Most settings
 * forward straight to SolidGauge properties. Setting Driver hooks ConstructionCompleted. That
 * handler applies FontLabelColor to the labels, looks up TagName, subscribes UpdateDisplay to the
 * tag's value changes and draws the current value once. The tag field is filled only by that
 * handler and read by UpdateDisplay, so UpdateDisplay needs the handler to have found the tag
 * first.
 */
using System;
using System.Windows.Media;

using System.Windows;
using System.ComponentModel;
using LiveCharts.WinForms;
using LiveCharts.Wpf;
using System.Drawing.Design;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;


namespace QUADANIX.iGaugeTool
{
    public class iGauge180 : LiveCharts.WinForms.SolidGauge
    {

        System.Drawing.Color _fontLabelColor = System.Drawing.Color.Red;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The defaults give a 0 to 100 range showing 50, inner radius 70, red label text, a
        /// transparent background and font sizes of 15.
        /// </summary>
        public iGauge180()
        {
            InitializeComponent();

            From = 0;
            To = 100;
            Value = 50;
            Base.Foreground = System.Windows.Media.Brushes.Red;
            Size = new System.Drawing.Size(200, 137);
            BackColor = System.Drawing.Color.Transparent;

            InnerRadius = 70;
            Base.LabelsVisibility = System.Windows.Visibility.Visible;

            FontSize = 15;
            HighFontSize = 15;
            

        }

        /// <summary>
        /// This overload registers the gauge with the container and creates components, but applies
        /// none of the defaults set by the parameterless constructor.
        /// </summary>
        public iGauge180(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until Driver_ConstructionCompleted finds a tag by TagName.
        /// </summary>
        ITag tag;
        iDriver driver;
              

        [Category("QUADANIX Settings"), Description("Select driver object.")]
        public iDriver Driver
        {
            get => driver;
            // Unhooks the previous driver before storing the new one, so only one driver can
            // trigger the handler.
            set
            {
                if (driver != null)
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;

                driver = value;

                if (driver != null)
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }

        [Category("QUADANIX Settings"), Description("Select tag for QUADANIX control.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string TagName { get; set; }

        /// <summary>
        /// Reads and writes the gauge's HighFontSize, passing null through unchanged.
        /// </summary>
        [Category("QUADANIX Settings"), Description("Min value")]
        public Nullable<double> FontSizeValue
        {
            get
            {
                return HighFontSize;
            }
            set
            {
                HighFontSize = value;
            }
        }

        [Category("QUADANIX Settings"), Description("Min value")]
        public double MinValue
        {
            get
            {
                return this.From ;              
            }
            set
            {
                this.From = value;                
            }
        }

        [Category("QUADANIX Settings"), Description("Max value")]
        public double MaxValue
        {
            get
            {
                return this.To;
            }
            set
            {
                this.To = value;               
            }
        }


        /// <summary>
        /// Forwards to Uses360Mode. False draws the half-circle gauge.
        /// </summary>
        [Category("QUADANIX Settings"), Description("If true, 360 mode else 180 mode")]
        public bool Use360
        {
            get
            {
                return Uses360Mode;
            }
            set
            {
                Uses360Mode = value;
            }
        }
        /// <summary>
        /// The getter reports FromColor only. The setter writes the same colour to FromColor and
        /// ToColor, so the fill has one colour across the range.
        /// </summary>
        [Category("QUADANIX Settings"), Description("Gauge Stroke Color")]
        public System.Windows.Media.Color FontColorGauge
        {
            get
            {
                return this.FromColor ;
            }
            set
            {
                this.FromColor = value;
                this.ToColor = value;               
            }
        }
        /// <summary>
        /// Only stored here. It is applied to Base.Foreground when Driver_ConstructionCompleted
        /// runs, so later changes wait for the next run.
        /// </summary>
        [Category("QUADANIX Settings"), Description("Color Labels")]
        public System.Drawing.Color FontLabelColor
        {
             get
            {
                return _fontLabelColor;
            }
            set
            {
                _fontLabelColor = value;
            }
        }
        [Category("QUADANIX Settings"), Description("Inner Radius")]
        public Nullable<double>  RadiusGauge
        {
            get
            {
                return this.InnerRadius;
            }
            set
            {
                this.InnerRadius = value;
            }
        }

        [Category("QUADANIX Settings"), Description("Font size")]
        public double FontLabel
        {
            get
            {
                return this.FontSize;
            }
            set
            {
                this.FontSize = value;
            }
        }

        /// <summary>
        /// Writes the gauge's Value directly. The next parsed tag value overwrites it.
        /// </summary>
        [Category("QUADANIX Settings"), Description("Value")]
        public double  GaugleValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }


        /// <summary>
        /// Any exception from licensing, the driver or the tag is swallowed. If no tag has TagName,
        /// the label colour is still applied but nothing is subscribed.
        /// </summary>
        void Driver_ConstructionCompleted()
        {
         
            try
            {    LicenseManagement.Instance.Start();

                this.SynchronizedInvokeAction(() =>
                {
                    System.Windows.Media.Brush foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(FontLabelColor.A, FontLabelColor.R, FontLabelColor.G, FontLabelColor.B));
                    this.Base.Foreground = foreground;
                });

            tag = driver.GetTagByName(TagName);
                 if (tag == null)
                return;

            // The immediate call shows the current value without waiting for the first change.
            // Every later change calls UpdateDisplay again.
            tag.TagValueChanged += (sender, e) =>   UpdateDisplay();
            UpdateDisplay();

            }
            catch
            {
            }            

        }




        private void UpdateDisplay()
        {  
            // tag.Value is read inside the action, so each update uses the value current when the
            // action runs.
            this.SynchronizedInvokeAction(() =>
            {
                // A value that does not parse leaves the needle where it is.
                if (double.TryParse(tag.Value, out double value))
                    this.Value = value;
            });
        }

        /// <summary>
        /// Disposes the container made in InitializeComponent before the base gauge's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
