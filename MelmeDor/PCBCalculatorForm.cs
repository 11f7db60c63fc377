using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MelmeDor.Properties;

namespace MelmeDor
{
    /// <summary>
    /// Main window. It loads the coupling table, lets the user lay out the stack-up under the
    /// sensor, and turns the geometry, the device variant and the tolerances into the coupling
    /// factor, the maximum measurable current and the full-system sensitivity (min/typ/max).
    /// </summary>
    public partial class PCBCalculatorForm : Form
    {
        /// <summary>
        /// Micrometres of copper per ounce of copper weight.
        /// </summary>
        public const double oz2um = 35;
        /// <summary>
        /// Most copper layers a stack-up can have; the layer pictures go up to 12.
        /// </summary>
        public const int MAX_layers = 12;

        const string deviceFamily = "Coreless Current Sensor";
        /// <summary>
        /// Micrometres of each dielectric layer, at start (D1) and when layers are added.
        /// </summary>
        const double startDielectric = 1530;
        const double insertedDielectric = 200;

        /// <summary>
        /// Made-up device variants: name, sensitivity (mV/G), supply voltage, output
        /// directionality, differential magnetic input range (G), output voltage range and
        /// quiescent output voltage.
        /// </summary>
        static readonly string[][] deviceVariants =
        {
            new[] { "Variant A", "2.5", "5 V", "Bidirectional", "800", "0.5 V to 4.5 V", "2.5 V" },
            new[] { "Variant B", "5.0", "5 V", "Bidirectional", "400", "0.5 V to 4.5 V", "2.5 V" },
            new[] { "Variant C", "10.0", "3.3 V", "Unidirectional", "200", "0.33 V to 2.33 V", "0.33 V" },
        };

        PCBData pcb;
        StackUp stackUp;
        /// <summary>
        /// Set while the window itself writes the grid or the layer count, so that the change
        /// handlers leave those writes alone.
        /// </summary>
        bool updating;

        public PCBCalculatorForm(string[] args)
        {
            InitializeComponent();
            Text = deviceFamily + " PCB Calculator";

            // The first command-line argument names the coupling table; else the one beside the
            // exe is used.
            pcb = new PCBData(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CouplingFactors.csv"));

            setRange(numericUpDownNotchWidth, pcb.GetMinNotchWidth(), pcb.GetMaxNotchWidth());
            setRange(numericUpDownNotchLength, pcb.GetMinNotchLength(), pcb.GetMaxNotchLength());
            setRange(numericUpDownTraceWidth, pcb.GetMinTraceWidth(), pcb.GetMaxTraceWidth());
            foreach (int weight in pcb.GetCopperWeightValues())
                comboBoxCopperWeight.Items.Add(weight);
            comboBoxCopperWeight.SelectedIndex = 0;
            comboBoxNotchAngle.SelectedIndex = 0;
            foreach (string[] variant in deviceVariants)
                comboBoxDevice.Items.Add(variant[0]);
            comboBoxDevice.SelectedIndex = 0;

            stackUp = new StackUp((double)numericUpDownTraceWidth.Value, (double)numericUpDownNotchLength.Value,
                (double)numericUpDownNotchWidth.Value, notchAngle, maxThickness);
            stackUp.AddLayer("Copper", "L1", copperWeight, 0, false);
            stackUp.AddLayer("Dielectric", "D1", 0, startDielectric, false);
            stackUp.AddLayer("Copper", "L2", copperWeight, 0, true);
            showStackup();
        }

        /// <summary>
        /// Copper layers in the stack: the even entries, L1 to Ln.
        /// </summary>
        int layerCount
        {
            get { return (stackUp.GetLayerCount() + 1) / 2; }
        }

        /// <summary>
        /// Micrometres of stack that the coupling table reaches below the first layer.
        /// </summary>
        double maxThickness
        {
            get { return pcb.GetMaxCAG() - StackUp.Halltolayer1; }
        }

        int notchAngle
        {
            get { return Convert.ToInt32(comboBoxNotchAngle.SelectedItem); }
        }

        int copperWeight
        {
            get { return (int)comboBoxCopperWeight.SelectedItem; }
        }

        string[] deviceVariant
        {
            get { return deviceVariants[comboBoxDevice.SelectedIndex]; }
        }

        static void setRange(NumericUpDown control, double minimum, double maximum)
        {
            control.Maximum = (decimal)maximum;
            control.Minimum = (decimal)minimum;
            control.Value = control.Minimum;
        }

        /// <summary>
        /// Shows the stack in the grid, the layer count and its picture.
        /// </summary>
        void showStackup()
        {
            updating = true;
            numericUpDownLayers.Value = layerCount;
            pictureBoxStackup.Image = (Bitmap)Resources.ResourceManager.GetObject("pcb_" + layerCount + "layer", Resources.Culture);
            dataGridViewStackup.Rows.Clear();
            stackUp.FillGrid(dataGridViewStackup);
            // Copper layers take a weight, from which their thickness follows; dielectric layers
            // take a thickness and are never used by the calculation.
            foreach (DataGridViewRow row in dataGridViewStackup.Rows)
            {
                bool copper = (string)row.Cells[0].Value == "Copper";
                // FillGrid writes Used as text; the check box column shows a bool.
                row.Cells[4].Value = Convert.ToBoolean(row.Cells[4].Value);
                row.Cells[2].ReadOnly = !copper;
                row.Cells[3].ReadOnly = copper;
                row.Cells[4].ReadOnly = !copper;
            }
            updating = false;
        }

        private void numericUpDownLayers_ValueChanged(object sender, EventArgs e)
        {
            if (updating) return;
            int wanted = (int)numericUpDownLayers.Value;
            bool inserted = true;
            // Four layers go in above the bottom copper layer, or the four above it come out.
            while (inserted && layerCount < wanted)
                inserted = stackUp.Insert4Layers(stackUp.GetLayerCount() - 1, copperWeight, insertedDielectric);
            while (layerCount > wanted)
                stackUp.Remove4Layers(stackUp.GetLayerCount() - 5);
            showStackup();
            if (!inserted)
                MessageBox.Show(this, String.Format("Two more copper layers would make the stack-up thicker than the {0} µm that the coupling table covers.",
                    maxThickness), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void dataGridViewStackup_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A tick in the Used column counts at once, not when the cell is left.
            if (dataGridViewStackup.CurrentCell is DataGridViewCheckBoxCell)
                dataGridViewStackup.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewStackup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (updating || e.RowIndex < 0) return;
            DataGridViewRow row = dataGridViewStackup.Rows[e.RowIndex];
            bool copper = (string)row.Cells[0].Value == "Copper";
            bool used = Convert.ToBoolean(row.Cells[4].Value);
            int weight;
            double thickness;
            string error = null;

            if (!int.TryParse(Convert.ToString(row.Cells[2].Value), out weight) ||
                !double.TryParse(Convert.ToString(row.Cells[3].Value), out thickness))
                error = "Weight and thickness must be numbers.";
            else if (copper && !pcb.GetCopperWeightValues().Contains(weight))
                error = "The coupling table has copper weights of " + String.Join(", ", pcb.GetCopperWeightValues()) + " oz only.";
            else if (!stackUp.ChangeLayer(e.RowIndex, weight, copper ? weight * oz2um : thickness, used))
                error = String.Format("This change would make the stack-up thicker than the {0} µm that the coupling table covers.",
                    maxThickness);

            // The row shows what the stack holds: the old values after a refusal, and a copper
            // layer's new thickness after a change of weight.
            updating = true;
            row.Cells[2].Value = String.Format("{0:0}", stackUp.GetWeight(e.RowIndex));
            row.Cells[3].Value = String.Format("{0:0}", stackUp.GetThickness(e.RowIndex));
            updating = false;

            if (error != null)
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (e.RowIndex == 0 && e.ColumnIndex == 4 && used)
                MessageBox.Show(this, Resources.TopLayerUsedWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void comboBoxNotchAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            pictureBoxTrace.Image = notchAngle == 45 ? Resources.pcb_trace45 : Resources.pcb_trace90;
        }

        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxSensitivity.Text = deviceVariant[1];
            textBoxSupplyVoltage.Text = deviceVariant[2];
            textBoxOutputDirectionality.Text = deviceVariant[3];
            textBoxInputRange.Text = "±" + deviceVariant[4] + " G";
            textBoxOutputRange.Text = deviceVariant[5];
            textBoxQuiescentVoltage.Text = deviceVariant[6];
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            stackUp.trace_width = (double)numericUpDownTraceWidth.Value;
            stackUp.notch_length = (double)numericUpDownNotchLength.Value;
            stackUp.notch_width = (double)numericUpDownNotchWidth.Value;
            stackUp.notch_angle = notchAngle;
            double thicknessTolerance = (double)numericUpDownPcbTolerance.Value / 100;
            double packageTolerance = (double)numericUpDownPackageTolerance.Value;
            double sensitivity = double.Parse(deviceVariant[1], CultureInfo.InvariantCulture);
            double inputRange = double.Parse(deviceVariant[4], CultureInfo.InvariantCulture);

            // A thicker board and a package further away give the least coupling.
            double cfTyp = stackUp.CalculateCf(pcb, 1, 0);
            double cfMin = stackUp.CalculateCf(pcb, 1 + thicknessTolerance, packageTolerance);
            double cfMax = stackUp.CalculateCf(pcb, 1 - thicknessTolerance, -packageTolerance);

            textBoxCfMin.Text = resultText(cfMin);
            textBoxCfTyp.Text = resultText(cfTyp);
            textBoxCfMax.Text = resultText(cfMax);
            textBoxImaxMin.Text = resultText(inputRange * 1000 / cfMax);
            textBoxImaxTyp.Text = resultText(inputRange * 1000 / cfTyp);
            textBoxImaxMax.Text = resultText(inputRange * 1000 / cfMin);
            textBoxSensMin.Text = resultText(sensitivity * cfMin / 1000);
            textBoxSensTyp.Text = resultText(sensitivity * cfTyp / 1000);
            textBoxSensMax.Text = resultText(sensitivity * cfMax / 1000);
        }

        /// <summary>
        /// CalculateCf gives NaN for a stack that reaches past the coupling table, and no used
        /// copper gives a current without bound: neither is a number to show.
        /// </summary>
        static string resultText(double value)
        {
            return Double.IsNaN(value) || Double.IsInfinity(value) ? "Out of range" : value.ToString("0.00");
        }

        private void buttonSaveStackup_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Stack-up files (*.csv)|*.csv";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                stackUp.ExportStackup(dialog.FileName);
        }

        private void buttonOpenStackup_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Stack-up files (*.csv)|*.csv|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                stackUp.ImportStackup(dialog.FileName);
                showStackup();
            }
        }

        private void buttonExportPdf_Click(object sender, EventArgs e)
        {
            Export.ToPDF(dataGridViewStackup, deviceFamily, layerCount.ToString(),
                numericUpDownNotchWidth.Value, numericUpDownNotchLength.Value, numericUpDownTraceWidth.Value, notchAngle,
                comboBoxDevice.Text, decimal.Parse(deviceVariant[1], CultureInfo.InvariantCulture),
                textBoxSupplyVoltage.Text, textBoxOutputDirectionality.Text,
                textBoxInputRange.Text, textBoxOutputRange.Text,
                textBoxQuiescentVoltage.Text, numericUpDownPcbTolerance.Value, numericUpDownPackageTolerance.Value,
                textBoxCfMin.Text, textBoxCfTyp.Text, textBoxCfMax.Text,
                textBoxImaxMin.Text, textBoxImaxTyp.Text, textBoxImaxMax.Text,
                textBoxSensMin.Text, textBoxSensTyp.Text, textBoxSensMax.Text);
        }
    }
}
