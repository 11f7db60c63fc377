/*
 * Exercises several library pieces, one test each: the search box's icon swap and clear, linear
 * interpolation in one, three and six dimensions, the text layout of report sections and exception
 * chains, and a motion stage driven over a link to a separate process. The interpolation grids
 * hold values that are linear in their indices, so each expected result can be worked out by hand.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Interpolations.Linear;
using Weldetec.Controls;
using Weldetec.Support;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SearchTextBoxIconAndClear()
        {
            var resources = new ResourceManager("Weldetec.Properties.Resources", typeof(SearchTextBox).Assembly);
            // Bitmaps compare by reference, so each icon is identified by its top-left pixel.
            Color glass = ((Bitmap)resources.GetObject("MagnifyingGlass")).GetPixel(0, 0);
            Color cross = ((Bitmap)resources.GetObject("BlackX")).GetPixel(0, 0);
            var box = new SearchTextBox();
            Assert.Equal(glass, ((Bitmap)box.Label.Image).GetPixel(0, 0));

            box.Text = "gain";
            Assert.Equal(cross, ((Bitmap)box.Label.Image).GetPixel(0, 0));
            // The two icons must differ at that pixel, or the checks before and after would prove
            // nothing.
            Assert.NotEqual(glass, cross);

            // OnClick is protected, so it is called through reflection to act as a click on the
            // label.
            box.Label.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(box.Label, new object[] { EventArgs.Empty });
            Assert.Equal("", box.Text);
            Assert.Equal(glass, ((Bitmap)box.Label.Image).GetPixel(0, 0));
        }

        [Fact]
        public void Interpolate()
        {
            // 2 + 0.25 × (6 − 2) = 3.
            Assert.Equal(3, Interpolation.Interpolate1D(2, 6, 0.25));

            var cube = new double[2, 2, 2];
            // The bits of i give the corner a, b, c, and each corner holds 100a + 10b + c, so
            // corner 1,1,1 holds 111.
            for (int i = 0; i < 8; i++) cube[i >> 2, (i >> 1) & 1, i & 1] = 100 * (i >> 2) + 10 * ((i >> 1) & 1) + (i & 1);
            Assert.Equal(111, Interpolation.Interpolate3D(cube, new double[] { 1, 1, 1 }));
            // The centre weighs all eight corners equally: 444 / 8 = 55.5.
            Assert.Equal(55.5, Interpolation.Interpolate3D(cube, new double[] { 0.5, 0.5, 0.5 }), 9);
            // 1.5 lies past index 1, the last index of a size-2 axis.
            Assert.Throws<IndexOutOfRangeException>(() => Interpolation.Interpolate3D(cube, new double[] { 1.5, 0, 0 }));

            var grid = new double[2, 2, 2, 2, 2, 3];
            for (int i = 0; i < 96; i++)
            {
                // i is split into indices from the last axis, of size 3, up to the first, so all
                // 96 cells get the sum of their indices weighted 32, 16, 8, 4, 2 and 1.
                int[] x = { i / 48, i / 24 % 2, i / 12 % 2, i / 6 % 2, i / 3 % 2, i % 3 };
                grid[x[0], x[1], x[2], x[3], x[4], x[5]] = 32 * x[0] + 16 * x[1] + 8 * x[2] + 4 * x[3] + 2 * x[4] + x[5];
            }
            // At that grid point the value is 32 + 2 = 34.
            Assert.Equal(34, Interpolation.Interpolate6D(grid, new double[] { 1, 0, 0, 0, 1, 0 }));
            // Between grid points the result stays linear: 16 + 4 + 1.5 = 21.5.
            Assert.Equal(32 * 0.5 + 16 * 0.25 + 1.5, Interpolation.Interpolate6D(grid, new double[] { 0.5, 0.25, 0, 0, 0, 1.5 }), 9);
            // 2.5 lies past index 2, the last index of the size-3 axis.
            Assert.Throws<IndexOutOfRangeException>(() => Interpolation.Interpolate6D(grid, new double[] { 0, 0, 0, 0, 0, 2.5 }));
        }

        [Fact]
        public void ReportHeadingsOnlyWithEntries()
        {
            var application = new ReportApplicationInformation("Example", "1.0");
            // Headings such as DLLs and Attributes appear only once an entry exists; the heading
            // is indented two spaces and each entry four.
            Assert.DoesNotContain("DLLs", application.GetText());
            application.AddDLL("Weldetec", "2.0");
            Assert.Contains("  DLLs" + Environment.NewLine + "    Weldetec - 2.0", application.GetText());

            var communication = new ReportCommunicationSetup { CommunicationDevice = "USB" };
            Assert.DoesNotContain("Attributes", communication.GetText());
            communication.AddAttribute("Baud", "57600");
            Assert.Contains("    Baud = 57600", communication.GetText());

            var device = new ReportDeviceSetup();
            // An empty device setup is only its heading line.
            Assert.Equal("Device Setup:" + Environment.NewLine, device.GetText());
        }

        [Fact]
        public void ReportExceptionChain()
        {
            Exception caught = null;
            // Throwing and catching the exception gives it a stack trace to report.
            try
            {
                throw new InvalidOperationException("outer", new ArgumentException("inner"));
            }
            catch (Exception ex)
            {
                caught = ex;
            }
            caught.Data["Device"] = "A";

            string text = new ReportExceptionInformation(caught).GetText();

            Assert.Contains("  Message: outer", text);
            Assert.Contains("    Device = A", text);
            Assert.Contains("  Stack Trace:", text);
            // The inner exception follows the outer one, and each has its own Exception
            // Information heading.
            Assert.True(text.IndexOf("  Message: inner") > text.IndexOf("  Message: outer"));
            Assert.Equal(2, text.Split(new[] { "Exception Information" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void MotionStageOnStandIn()
        {
            // A fresh temporary name keeps separate runs from sharing a link.
            string link = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stage-" + Guid.NewGuid().ToString("N"));
            string script = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stage.py");
            // stage.py runs from the test output folder and takes the link path as its argument.
            var standIn = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", "\"" + script + "\" \"" + link + "\"") { UseShellExecute = false });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Waits up to 100 × 50 ms, or five seconds, for the process to create the link.
                for (int i = 0; i < 100 && !System.IO.File.Exists(link); i++) System.Threading.Thread.Sleep(50);
                var stage = new TestSMCSupport();
                stage.Open(link);
                stage.Home(1);
                Assert.Equal(50, stage.Status(1));
                // The position goes to 1.5, then 4, then 4 − 1 = 3.
                stage.MoveRelative(1, 1.5);
                stage.MoveAbs(1, 4);
                stage.MoveRelative(1, -1);
                Assert.Equal(3, stage.GetPosition(1));
                // The controller takes and gives dot decimals whatever the culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                stage.MoveRelative(1, 0.5);
                Assert.Equal(3.5, stage.GetPosition(1));
                stage.Home(1);
                Assert.Equal(0, stage.GetPosition(1));
                // After the second Home the status reads 51, where the first Home gave 50.
                Assert.Equal(51, stage.Status(1));
                stage.Shutdown();
                Assert.False(stage.IsOpen());
                // Once the stage is shut down, both Send and Query are expected to throw instead
                // of using the closed port.
                Assert.StartsWith("COM port not open", Assert.Throws<Exception>(() => stage.Send(1, "TS")).Message);
                Assert.StartsWith("COM port not open", Assert.Throws<Exception>(() => stage.Query(1, "TP")).Message);
            }
            finally
            {
                // The culture belongs to the thread, so it is restored, and the process and link
                // are removed even when an assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                standIn.Kill();
                System.IO.File.Delete(link);
            }
        }
    }
}
