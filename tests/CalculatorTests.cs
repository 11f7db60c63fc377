/*
 * xUnit tests that drive PCBCalculatorForm through its controls, found by name, and check StackUp
 * and PCBData directly. Each form test writes a generated table to a temporary file, shows the
 * form on it, sets control values or clicks buttons, and compares grid cells or text boxes; a
 * Dialogs object records the messages shown in Messages. The table is built so every expected
 * value follows from Cf = 3000 − CAG/2 plus a fixed offset per parameter. Parallel execution is
 * turned off for the whole assembly, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelmeDor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// A complete table, two values a parameter, CAG columns 400 to 3400 µm. Cf falls by
        /// 0.5 mG/A a µm, so interpolation along CAG is exact; at the smallest values of the other
        /// parameters Cf = 3000 − CAG/2.
        /// </summary>
        static string writeTable()
        {
            // Five parameter columns, then one Cf column for each CAG value.
            var sb = new StringBuilder("copper_weight,notch_angle,notch_length,notch_width,trace_width,400,1400,2400,3400\n");
            // Two values each for five parameters give 2⁵ = 32 rows.
            foreach (int cw in new[] { 1, 2 })
                foreach (int na in new[] { 45, 90 })
                    foreach (int nl in new[] { 1, 2 })
                        foreach (double nw in new[] { 0.5, 1 })
                            foreach (int tw in new[] { 5, 10 })
                            {
                                // Zero at the smallest values, and each parameter adds its own
                                // step: copper_weight 1→2 adds 100, notch_angle 45→90 adds 45,
                                // notch_length adds 10, notch_width 0.5→1 adds 5, trace_width 5→10
                                // adds 5; for example 2, 90, 1, 0.5, 5 gives 145.
                                double offset = 100 * (cw - 1) + (na - 45) + 10 * (nl - 1) + 10 * (nw - 0.5) + (tw - 5);
                                sb.AppendFormat("{0},{1},{2},{3},{4}", cw, na, nl, nw, tw);
                                foreach (int cag in new[] { 400, 1400, 2400, 3400 })
                                    sb.AppendFormat(",{0}", 3000 - cag / 2.0 + offset);
                                sb.AppendLine();
                            }
            string file = Path.GetTempFileName();
            File.WriteAllText(file, sb.ToString());
            return file;
        }

        /// <summary>
        /// Creates the main window as Program does, on a table of the test's, and shows it.
        /// </summary>
        static PCBCalculatorForm start()
        {
            var form = new PCBCalculatorForm(new[] { writeTable() });
            form.Show();
            return form;
        }

        static T find<T>(Form form, string name) where T : Control
        {
            // Find searches nested controls; Single throws when the name is missing or found
            // twice, failing the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        static string[] names(DataGridView grid)
        {
            // Column 1 holds the layer name and column 0 its type.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
        }

        static void click(Form form, string button)
        {
            find<Button>(form, button).PerformClick();
        }

        [Fact]
        public void StartAndRaiseLayerCount()
        {
            using (var form = start())
            {
                var grid = find<DataGridView>(form, "dataGridViewStackup");
                Assert.Equal(new[] { "L1", "D1", "L2" }, names(grid));

                // Going from 2 to 4 layers adds D2, L3 and D3, keeping 2n − 1 rows that alternate
                // copper and dielectric.
                find<NumericUpDown>(form, "numericUpDownLayers").Value = 4;

                Assert.Equal(new[] { "L1", "D1", "L2", "D2", "L3", "D3", "L4" }, names(grid));
                Assert.Equal(new[] { "Copper", "Dielectric", "Copper", "Dielectric", "Copper", "Dielectric", "Copper" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            }
        }

        [Fact]
        public void LayerCountRefusedPastMaximumThickness()
        {
            using (var form = start())
            using (var dialogs = new Dialogs())
            {
                // 35 + 1530 + 35 µm, and 470 µm for each two layers more: 8 layers reach 3010 µm
                // of the 2760 µm the table covers.
                var layers = find<NumericUpDown>(form, "numericUpDownLayers");
                // 6 layers reach 2540 µm, inside the table, so the refused step is the single
                // change from 6 to 8.
                layers.Value = 6;
                layers.Value = 8;

                Assert.Equal(6, layers.Value);
                // 11 = 2 · 6 − 1 rows, so the stackup is unchanged after the refusal.
                Assert.Equal(11, find<DataGridView>(form, "dataGridViewStackup").Rows.Count);
                Assert.Contains("thicker", dialogs.Messages.Single());

                // Lowering the count is allowed and restores the starting three rows.
                layers.Value = 2;
                Assert.Equal(new[] { "L1", "D1", "L2" }, names(find<DataGridView>(form, "dataGridViewStackup")));
            }
        }

        [Fact]
        public void GridEditRefusedPastMaximumThickness()
        {
            using (var form = start())
            using (var dialogs = new Dialogs())
            {
                var grid = find<DataGridView>(form, "dataGridViewStackup");
                // 35 + 2700 + 35 = 2770 µm exceeds 2760, so the cell returns to 1530.
                grid.Rows[1].Cells[3].Value = "2700";
                Assert.Equal("1530", grid.Rows[1].Cells[3].Value);
                // Weight 3 is refused and the cell keeps 1; weight 2 is accepted and L2 becomes 70
                // µm thick, twice the 35 µm of weight 1.
                grid.Rows[2].Cells[2].Value = "3";
                Assert.Equal("1", grid.Rows[2].Cells[2].Value);
                grid.Rows[2].Cells[2].Value = "2";
                Assert.Equal("70", grid.Rows[2].Cells[3].Value);
                // One message for each of the two refused edits.
                Assert.Equal(2, dialogs.Messages.Count);

                // Setting the check column on row 0 (L1) brings a message about the top layer.
                grid.Rows[0].Cells[4].Value = true;
                Assert.Contains("top layer", dialogs.Messages.Last());
            }
        }

        [Fact]
        public void Calculate()
        {
            using (var form = start())
            {
                click(form, "buttonCalculate");

                // L2 lies at 640 + 35 + 1530 µm: Cf = 3000 − 2205 / 2. Variant A: 2.5 mV/G, ±800 G.
                Assert.Equal("1897.50", find<TextBox>(form, "textBoxCfTyp").Text);
                // Sensitivity is 2.5 · Cf / 1000 and the maximum current 800 · 1000 / Cf, both
                // formatted to two decimals.
                Assert.Equal((2.5 * 1897.5 / 1000).ToString("0.00"), find<TextBox>(form, "textBoxSensTyp").Text);
                Assert.Equal((800 * 1000 / 1897.5).ToString("0.00"), find<TextBox>(form, "textBoxImaxTyp").Text);
                // 10% thicker and 50 µm further: L2 at 690 + 1.1 · 1565 µm.
                Assert.Equal((3000 - (690 + 1.1 * 1565) / 2).ToString("0.00"), find<TextBox>(form, "textBoxCfMin").Text);
                // The smallest Cf gives the largest current, so both come from the thicker,
                // farther case.
                Assert.Equal((800 * 1000 / (3000 - (690 + 1.1 * 1565) / 2)).ToString("0.00"), find<TextBox>(form, "textBoxImaxMax").Text);

                // 2670 µm fits the table's 2760, but not once 10% thicker.
                find<DataGridView>(form, "dataGridViewStackup").Rows[1].Cells[3].Value = "2600";
                click(form, "buttonCalculate");

                // L2 would sit at 690 + 1.1 · 2635 = 3588.5 µm, beyond the table's last CAG column
                // of 3400.
                Assert.Equal("Out of range", find<TextBox>(form, "textBoxCfMin").Text);
                Assert.Equal("Out of range", find<TextBox>(form, "textBoxImaxMax").Text);
                Assert.Equal("Out of range", find<TextBox>(form, "textBoxSensMin").Text);
                // The typical case still fits: L2 at 640 + 35 + 2600 = 3275 µm gives Cf = 3000 −
                // 1637.5.
                Assert.Equal("1362.50", find<TextBox>(form, "textBoxCfTyp").Text);
            }
        }

        [Fact]
        public void SaveAndOpenStackup()
        {
            // A unique name under the temp folder, the same path that Dialogs is given.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (var form = start())
            using (var dialogs = new Dialogs(file))
            {
                var grid = find<DataGridView>(form, "dataGridViewStackup");
                var layers = find<NumericUpDown>(form, "numericUpDownLayers");
                layers.Value = 4;
                grid.Rows[3].Cells[3].Value = "300";
                grid.Rows[4].Cells[4].Value = false;
                // Every cell is compared as text via Convert.ToString, so checkbox and empty cells
                // compare like the others.
                string[][] saved = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
                click(form, "buttonSaveStackup");
                // Going back to 2 layers means that opening the file has to restore both the rows
                // and the layer count.
                layers.Value = 2;

                click(form, "buttonOpenStackup");

                Assert.Equal(saved, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());
                Assert.Equal(4, layers.Value);
            }
        }

        [Fact]
        public void ExportPdf()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var form = start())
            using (var dialogs = new Dialogs(file))
            {
                click(form, "buttonCalculate");
                click(form, "buttonExportPdf");

                Assert.Equal("Data Exported Successfully !!!", dialogs.Messages.Single());
                // A PDF file begins with the %PDF header.
                Assert.StartsWith("%PDF", File.ReadAllText(file));

                // An empty grid with blank and zero arguments gives the no-record message instead
                // of a file.
                Export.ToPDF(new DataGridView(), "", "", 0, 0, 0, 0, "", 0, "", "", "", "", "", 0, 0, "", "", "", "", "", "", "", "", "");
                Assert.Equal("No Record To Export !!!", dialogs.Messages.Last());
            }
        }

        [Fact]
        public void StackUpRefusesPastMaximumThickness()
        {
            // L1 is 35 µm and D1 900 µm, 935 in all: adding a 70 µm L2 would make 1005, and D1 at
            // 966 would make 1001, both above the 1000 passed last.
            var stack = new StackUp(5, 1, 0.5, 45, 1000);
            Assert.True(stack.AddLayer("Copper", "L1", 1, 0, false));
            Assert.True(stack.AddLayer("Dielectric", "D1", 0, 900, false));
            Assert.False(stack.AddLayer("Copper", "L2", 2, 0, true));
            Assert.False(stack.ChangeLayer(1, 0, 966, true));
            Assert.Equal(900, stack.GetThickness(1));
            Assert.Equal(935, stack.GetTotalThickness());
            Assert.Equal(2, stack.GetLayerCount());
        }

        [Fact]
        public void StackUpRemove4LayersRenames()
        {
            var stack = new StackUp(5, 1, 0.5, 45, 10000);
            stack.AddLayer("Copper", "L1", 1, 0, false);
            stack.AddLayer("Dielectric", "D1", 0, 100, false);
            stack.AddLayer("Copper", "L2", 2, 0, true);
            // The 200 µm dielectric and the weight-1 copper inserted here remain after the
            // removal, since D1 ends up 200 µm thick.
            Assert.True(stack.Insert4Layers(2, 1, 200));
            Assert.True(stack.Remove4Layers(0));

            // No blank new-row line, and five text columns for FillGrid to write into.
            var grid = new DataGridView { AllowUserToAddRows = false };
            for (int i = 0; i < 5; i++) grid.Columns.Add("c" + i, "c" + i);
            stack.FillGrid(grid);
            // Names are renumbered after the removal, and the last copper keeps weight 2, so the
            // total is 35 + 200 + 70 µm.
            Assert.Equal(new[] { "L1", "D1", "L2" }, names(grid));
            Assert.Equal(2, stack.GetWeight(2));
            Assert.Equal(35 + 200 + 70, stack.GetTotalThickness());
        }

        [Fact]
        public void InterpolatedValue()
        {
            var pcb = new PCBData(writeTable());
            // An exact table row at a CAG column: 3000 − 700 + 145.
            Assert.Equal(3000 - 1400 / 2.0 + 100 + 45, pcb.GetInterpolatedValue(2, 90, 1, 0.5, 5, 1400));
            // CAG 1900 lies halfway between the 1400 and 2400 columns (2300 and 1800), giving 2050
            // = 3000 − 1900/2.
            Assert.Equal(3000 - 1900 / 2.0, pcb.GetInterpolatedValue(1, 45, 1, 0.5, 5, 1900), 6);
            Assert.Equal(3400, pcb.GetMaxCAG());

            // The table has dot decimals whatever the culture the calculator runs under.
            string table = writeTable();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // notch_width 0.75 lies halfway between 0.5 and 1, adding 2.5; under de-DE, where
                // the comma is the decimal separator, this holds only if "0.5" in the table is
                // read with a dot.
                Assert.Equal(3000 - 1900 / 2.0 + 2.5, new PCBData(table).GetInterpolatedValue(1, 45, 1, 0.75, 5, 1900), 6);
            }
            finally
            {
                // Restored in finally so the later tests, which run one at a time, see the
                // original culture even when the assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
