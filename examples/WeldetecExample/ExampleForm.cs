/*
 * Builds a small device in memory (one group of bit fields plus four whole-byte locations), loads
 * it into the register grid through MemoryGridSupport, and routes every grid edit, selection and
 * menu event back to that helper with the same device instance. The filter combo and the search
 * box both re-run updateVisibility, so the visible rows follow both controls at once. The
 * constructor also registers the search and filter controls, four of the grid menu handlers and a
 * selected-count delegate with an ApplicationScriptPerformer, so scripts from the given folder
 * reach the same code as the menus. Stage items go through useStage, which opens the serial stage
 * only when a port was given, and the Report item gathers application, port, field-value and
 * exception sections into one message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldetec.Devices;
using Weldetec.Script;
using Weldetec.Support;

namespace WeldetecExample
{
    /// <summary>
    /// A register grid for a small device built in code, driven by MemoryGridSupport, with a
    /// Scripts menu, a Stage menu for a serial motion stage and a report of the example's setup.
    /// </summary>
    public partial class ExampleForm : Form
    {
        /// <summary>
        /// Shared by makeDevice, LoadDataGrid, UpdateGroupFilters and the report's FindGroup, so
        /// the group is found under the same name everywhere.
        /// </summary>
        const string groupName = "Sensor";
        /// <summary>
        /// Passed to the filter and visibility calls; every field built by field() gets
        /// ReadOnlyLevel one above it, that is 1.
        /// </summary>
        const int visibilityLevel = 0;

        /// <summary>
        /// Field initializers run before the constructor body, so the device exists when
        /// LoadDataGrid is called; makeDevice has to be static because an instance field
        /// initializer cannot call instance methods.
        /// </summary>
        Device device = makeDevice();
        ApplicationScriptPerformer performer = new ApplicationScriptPerformer();
        /// <summary>
        /// Every Home, MoveRelative and GetPosition call passes this address.
        /// </summary>
        const int stageAddress = 1;
        TestSMCSupport stage = new TestSMCSupport();
        /// <summary>
        /// Null when Program got no second argument; useStage then never calls Open.
        /// </summary>
        string stagePort;

        public ExampleForm(string scriptsFolder, string stagePort)
        {
            // Must come first: dataGridViewRegisters, comboBoxFilter, searchTextBox and the menu
            // items used below are created here.
            InitializeComponent();
            this.stagePort = stagePort;

            // The grid is loaded and the filter list set up before updateVisibility, which reads
            // comboBoxFilter.SelectedItem and works on the grid rows.
            MemoryGridSupport.LoadDataGrid(device, dataGridViewRegisters, groupName, false, true, false, true);
            MemoryGridSupport.UpdateGroupFilters(device, comboBoxFilter, groupName, visibilityLevel);
            updateVisibility();

            // The sample DefaultFields script uses these same names: it sets "search" to empty and
            // "filter" to "Fields", performs grid selectall and default, then reads "selected".
            performer.AddScriptingDataSource("search", searchTextBox);
            performer.AddScriptingDataSource("filter", comboBoxFilter);
            // The menu Click handlers are reused directly as script actions; none of them reads
            // sender or the event arguments.
            performer.AddScriptingAction("grid.selectall", selectAllToolStripMenuItem_Click);
            performer.AddScriptingAction("grid.zero", zeroSelectedToolStripMenuItem_Click);
            performer.AddScriptingAction("grid.default", defaultSelectedToolStripMenuItem_Click);
            performer.AddScriptingAction("grid.clear", clearSelectedToolStripMenuItem_Click);
            // Evaluated each time a script reads "selected", so the count reflects the ticks made
            // by earlier actions in the same script.
            performer.AddScriptingDelegate("selected", () => MemoryGridSupport.GetSelectedCount(device, dataGridViewRegisters));
            performer.SetRefreshDisplay(dataGridViewRegisters.Refresh);
            performer.AddScriptsToMenu(scriptsToolStripMenuItem, new[] { scriptsFolder });
        }

        /// <summary>
        /// Two enumerated, two true/false and three number fields in one location each, and the
        /// four locations themselves. STATUS is read-only.
        /// </summary>
        static Device makeDevice()
        {
            var group = new DeviceGroup(groupName) { ActualWidth = 8, DisplayWidth = 8 };
            // GAIN sits in bits 0–1 of location 0: two bits hold 0 to 3, matching maximum 3 and
            // the four names added next.
            var gain = field("GAIN", "Amplifier gain", 0, 0, 1, 3, 1, DeviceFieldType.Enumerated);
            gain.PossibleValues.AddRange(new[] { "x1", "x2", "x4", "x8" }.Select(name => new DeviceFieldEnumeration(name)));
            // FILTER takes bits 2–3 with maximum 2 and three names, so the raw bit value 3 lies
            // above the field's maximum.
            var filter = field("FILTER", "Output filter", 0, 2, 3, 2, 0, DeviceFieldType.Enumerated);
            filter.PossibleValues.AddRange(new[] { "off", "1 kHz", "10 kHz" }.Select(name => new DeviceFieldEnumeration(name)));
            group.Fields.Add(gain);
            group.Fields.Add(filter);
            // ENABLE is bit 4 and INVERT bit 5, so location 0 uses bits 0–5 across four fields.
            group.Fields.Add(field("ENABLE", "Output enable", 0, 4, 4, 1, 1, DeviceFieldType.TrueFalse));
            group.Fields.Add(field("INVERT", "Output polarity inverted", 0, 5, 5, 1, 0, DeviceFieldType.TrueFalse));
            // OFFSET spans all 8 bits of location 1 (0–255, default 128); TRIM uses bits 0–5 of
            // location 2, where 63 = 2⁶ − 1 is the largest six-bit value.
            group.Fields.Add(field("OFFSET", "Output offset", 1, 0, 7, 255, 128, DeviceFieldType.Number, "mV"));
            group.Fields.Add(field("TRIM", "Sensitivity trim", 2, 0, 5, 63, 32, DeviceFieldType.Number, "LSB"));
            var status = field("STATUS", "Status flags", 3, 0, 7, 255, 0, DeviceFieldType.Number);
            // Set after construction because field() leaves Access unset.
            status.Access = DeviceFieldAccess.ReadOnly;
            group.Fields.Add(status);
            // REG0 to REG3 cover bits 0–7 of addresses 0 to 3, so each location shows once split
            // into the named fields above and once as a plain byte.
            for (uint address = 0; address < 4; address++)
            {
                var location = field("REG" + address, "Register " + address, address, 0, 7, 255, 0, DeviceFieldType.Number);
                location.FieldDescriptionType = DeviceFieldDescription.Value;
                // Overrides the DisplayGroup 4 that field() gives the named fields.
                location.DisplayGroup = 1;
                group.Fields.Add(location);
            }
            // OptionalMask 4 equals the named fields' DisplayGroup, and the Registers masks and
            // flags of 1 equal the REG rows' DisplayGroup; the sample script selects the first
            // filter by its name "Fields".
            group.Filters.Add(new DeviceFieldFilter { Name = "Fields", OptionalMask = 4 });
            group.Filters.Add(new DeviceFieldFilter { Name = "Registers", RequiredMask = 1, RequiredFlags = 1, OptionalMask = 1 });

            var device = new Device();
            device.Groups.Add(group);
            return device;
        }

        /// <summary>
        /// Common constructor for every field: all get DisplayGroup 4 and ReadOnlyLevel
        /// visibilityLevel + 1, and units default to empty for the unitless fields.
        /// </summary>
        static DeviceField field(string name, string description, uint address, int startBit, int stopBit,
            int maximum, int defaultValue, DeviceFieldType type, string units = "")
        {
            return new DeviceField
            {
                Name = name, Description = description, Address = address, StartBit = startBit, StopBit = stopBit,
                MaximumValue = maximum, DefaultValue = defaultValue, Type = type, Units = units,
                DisplayGroup = 4, ReadOnlyLevel = visibilityLevel + 1,
            };
        }

        void updateVisibility()
        {
            // The search text is handed over before visibility is recomputed; the (string) cast
            // passes null through when the combo has no selection.
            MemoryGridSupport.setSearchText(dataGridViewRegisters, searchTextBox.Text);
            MemoryGridSupport.UpdateDataGridVisibility(device, dataGridViewRegisters, (string)comboBoxFilter.SelectedItem, visibilityLevel);
        }

        private void comboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateVisibility();
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            updateVisibility();
        }

        private void dataGridViewRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            MemoryGridSupport.DataGridValues_CellEndEdit(device, dataGridViewRegisters, e);
        }

        private void dataGridViewRegisters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The string returned by validation replaces the description text on each validation.
            textBoxDescription.Text = MemoryGridSupport.DataGridValues_CellValidating(device, dataGridViewRegisters, e);
        }

        private void dataGridViewRegisters_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            MemoryGridSupport.CellMouseUp(dataGridViewRegisters, e);
        }

        private void dataGridViewRegisters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            MemoryGridSupport.CellValueChanged(device, dataGridViewRegisters, e);
        }

        private void dataGridViewRegisters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo-box editors get the handler; the grid can show the same editing control
            // again, so removing first keeps one subscription instead of one more per edit, and
            // removing a handler that was never added does nothing.
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
            {
                combo.SelectionChangeCommitted -= combo_SelectionChangeCommitted;
                combo.SelectionChangeCommitted += combo_SelectionChangeCommitted;
            }
        }

        private void combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MemoryGridSupport.DataGridValues_ComboboxSelectionChangeCommitted(device, sender, e);
        }

        private void dataGridViewRegisters_SelectionChanged(object sender, EventArgs e)
        {
            // With no current cell, -1 is passed as the row.
            int row = dataGridViewRegisters.CurrentCell != null ? dataGridViewRegisters.CurrentCell.RowIndex : -1;
            MemoryGridSupport.UpdateDescription(device, dataGridViewRegisters, textBoxDescription, row);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryGridSupport.SelectAll(device, dataGridViewRegisters, true);
        }

        private void selectHighlightedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryGridSupport.SelectHighlited(device, dataGridViewRegisters, true);
        }

        private void zeroSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryGridSupport.ZeroSelected(device, dataGridViewRegisters);
        }

        private void defaultSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryGridSupport.DefaultSelected(device, dataGridViewRegisters);
        }

        private void clearSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryGridSupport.ClearSelected(device, dataGridViewRegisters);
        }

        private void copyHighlightedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = MemoryGridSupport.GetHighlightedString(device, dataGridViewRegisters);
            // Clipboard.SetText throws on an empty string, so the clipboard is touched only when
            // something is highlighted; the description box shows the text either way.
            if (text.Length > 0)
                Clipboard.SetText(text);
            textBoxDescription.Text = text;
        }

        private void openAndRunScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            performer.OpenAndRunScript();
        }

        /// <summary>
        /// Opens the stage on the port given on the command line at first use, then runs the
        /// action; the stage's errors show in a message box.
        /// </summary>
        void useStage(Action action)
        {
            try
            {
                // IsOpen keeps the port from being opened again on later clicks; with no port, the
                // action runs on the stage as it is, and any exception it raises reaches the
                // message box below.
                if (stagePort != null && !stage.IsOpen())
                    stage.Open(stagePort);
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Stage", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void homeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            useStage(() => stage.Home(stageAddress));
        }

        private void moveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moves by 1 from the current position at the same address.
            useStage(() => stage.MoveRelative(stageAddress, 1));
        }

        private void positionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The message box sits inside the action, so an exception from GetPosition is caught
            // by useStage.
            useStage(() => MessageBox.Show(this, "Position: " + stage.GetPosition(stageAddress) + " mm", "Stage"));
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var application = new ReportApplicationInformation(Application.ProductName, Application.ProductVersion);
            // Reports the version of the assembly that contains MemoryGridSupport.
            application.AddDLL("Weldetec", typeof(MemoryGridSupport).Assembly.GetName().Version.ToString());

            var communication = new ReportCommunicationSetup { CommunicationDevice = "Serial motion stage" };
            // The port list is joined with commas and is empty when there are no ports.
            communication.AddAttribute("Ports", String.Join(", ", TestSMCSupport.GetPortNames()));

            var setup = new ReportDeviceSetup();
            // Only fields whose value GetFieldValue can supply are added, each formatted by the
            // field itself.
            foreach (DeviceField field in device.FindGroup(groupName).Fields)
            {
                int value;
                if (device.GetFieldValue(field, out value))
                    setup.AddAttribute(field.Name, field.ToValueString(value));
            }

            // The example has no stage connected, so asking it for its state fails.
            ReportExceptionInformation exception = null;
            try
            {
                // A fresh instance that was never opened, queried at address 1.
                new TestSMCSupport().Query(1, "TS");
            }
            catch (Exception ex)
            {
                exception = new ReportExceptionInformation(ex);
            }

            MessageBox.Show(this, application.GetText() + Environment.NewLine + communication.GetText() + Environment.NewLine +
                setup.GetText() + Environment.NewLine + exception.GetText(), "Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
