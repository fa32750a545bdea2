using System;
using System.Drawing;
using System.Windows.Forms;
using QUADANIX;
using QUADANIX.iGaugeTool;

namespace Example
{
    /// <summary>
    /// The host's part: a driver with two tags, a gauge and a column chart bound to it, construction
    /// completed once the form is shown, and a timer that sets a tag's value as a device would.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var driver = new iDriver();
            driver.AddTag("T1", "40");
            driver.AddTag("T2", "70");

            var form = new Form { Text = "iGaugeTool example", ClientSize = new Size(540, 420) };
            form.Controls.Add(new iGauge180 { Driver = driver, TagName = "T1", Location = new Point(10, 10) });
            form.Controls.Add(new iColumnChart
            {
                Driver = driver,
                Collection = "|T1&Pump&Blue&None|T2&Fan&Red&Circle",
                Location = new Point(230, 10)
            });
            form.Shown += (sender, e) => driver.CompleteConstruction();

            var random = new Random();
            var timer = new Timer { Interval = 1000, Enabled = true };
            timer.Tick += (sender, e) => driver.GetTagByName("T1").Value = random.Next(0, 100).ToString();

            Application.Run(form);
        }
    }
}
