/*
 * Checks on Linux that the About box's detail button opens a detail form whose single text box
 * reports memory and display adapter, working out the expected values itself from /proc/meminfo,
 * the PCI devices in /sys and DISPLAY.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using Xunit;

namespace Leaflet.Tests
{
    public class AboutDetailTests
    {
        [Fact]
        public void DetailButtonListsTheMachinesMemoryAndDisplayAdapter()
        {
            string text = null;
            using (var about = new AboutForm())
            {
                about.Show();
                Application.DoEvents();
                var timer = new Timer { Interval = 200 };
                // Every 200 ms the tick looks for the detail form and, once found, copies its text
                // and closes it, so the click below can finish.
                timer.Tick += (_, __) =>
                {
                    var detail = Application.OpenForms.OfType<AboutDetailForm>().FirstOrDefault();
                    if (detail != null) { timer.Stop(); text = detail.Controls.OfType<TextBox>().Single().Text; detail.Close(); }
                };
                timer.Start();
                about.Controls.OfType<Button>().Single(b => b.Name == "detailButton").PerformClick();
                timer.Dispose();
            }

            string memTotal = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            ulong kb = ulong.Parse(memTotal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
            // Kilobytes round up to whole megabytes: 2048001 kB gives (2048001 + 1023) / 1024 =
            // 2001.
            Assert.Contains("搭載メモリー\r\n\u3000" + (kb + 1023) / 1024 + "MB\r\n", text);
            bool pciDisplay = Directory.GetDirectories("/sys/bus/pci/devices").Any(d => File.ReadAllText(d + "/class").StartsWith("0x03"));
            // A PCI display's name depends on the machine, so only the heading is matched; without
            // one, the X display line is expected.
            string adapter = pciDisplay ? "" : "X display " + Environment.GetEnvironmentVariable("DISPLAY") + "\r\n";
            Assert.Contains("ディスプレイアダプター\r\n\u3000" + adapter, text);
        }
    }
}
