/*
 * Checks the memory-grid helpers and the field code rules against one small in-memory device.
 * makeDevice builds a fresh five-field group with two filters for each test. makeGrid loads that
 * group into a DataGridView laid out like a form's and applies a filter at user level 0, and
 * visibleNames reads back which field names are shown. The grid tests then drive filtering,
 * search, cell edits and bulk commands, and check both the grid cells and the device values. The
 * last two tests call the field parsing and formatting methods directly.
 */
using System.Linq;
using System.Windows.Forms;
using Weldetec.Devices;
using Weldetec.Support;
using Xunit;

namespace Tests
{
    public class DeviceGridTests
    {
        /// <summary>
        /// Group "Main": an enumerated, a true/false, a number and a read-only field (display group
        /// 4), and one whole location (display group 1). Level 0 users may edit all but STATUS.
        /// </summary>
        static Device makeDevice()
        {
            var group = new DeviceGroup("Main");
            // Fields become rows in the order they are added, so GAIN, ENABLE, OFFSET, STATUS and
            // REG0 sit in rows 0 to 4, and the tests index them by those numbers.
            var gain = new DeviceField { Name = "GAIN", Type = DeviceFieldType.Enumerated, MaximumValue = 2, DisplayGroup = 4, ReadOnlyLevel = 9 };
            gain.PossibleValues.AddRange(new[] { "x1", "x2", "x4" }.Select(n => new DeviceFieldEnumeration(n)));
            group.Fields.Add(gain);
            group.Fields.Add(new DeviceField { Name = "ENABLE", Type = DeviceFieldType.TrueFalse, MaximumValue = 1, DisplayGroup = 4, ReadOnlyLevel = 9, Address = 1 });
            group.Fields.Add(new DeviceField { Name = "OFFSET", Description = "Output offset", Units = "mV", MaximumValue = 255, DefaultValue = 7, DisplayGroup = 4, ReadOnlyLevel = 9, Address = 2 });
            group.Fields.Add(new DeviceField { Name = "STATUS", MaximumValue = 255, DisplayGroup = 4, ReadOnlyLevel = 9, Access = DeviceFieldAccess.ReadOnly, Address = 3 });
            group.Fields.Add(new DeviceField { Name = "REG0", FieldDescriptionType = DeviceFieldDescription.Value, MaximumValue = 255, DisplayGroup = 1, ReadOnlyLevel = 9 });
            // The tests expect Fields to show the four display-group-4 rows and Registers to show
            // only REG0.
            group.Filters.Add(new DeviceFieldFilter { Name = "Fields", OptionalMask = 4 });
            group.Filters.Add(new DeviceFieldFilter { Name = "Registers", RequiredMask = 1, RequiredFlags = 1, OptionalMask = 1 });
            var device = new Device();
            device.Groups.Add(group);
            return device;
        }

        /// <summary>
        /// A grid as a form's designer makes it, its columns named with the suffixes LoadDataGrid
        /// looks for.
        /// </summary>
        static DataGridView makeGrid(Device device, string filter)
        {
            // Without the extra row a user could add, the row count and row indices match the
            // fields exactly.
            var grid = new DataGridView { AllowUserToAddRows = false };
            // Column order fixes the cell indices used below: 0 select, 1 address, 2 name, 3 code,
            // 4 value, 5 units.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "dgvSelect" });
            foreach (string name in new[] { "dgvAddress", "dgvName", "dgvCode", "dgvValue", "dgvUnits" })
                grid.Columns.Add(name, name);
            MemoryGridSupport.LoadDataGrid(device, grid, "Main");
            MemoryGridSupport.UpdateDataGridVisibility(device, grid, filter, 0);
            return grid;
        }

        static string[] visibleNames(DataGridView grid)
        {
            // Cell 2 is the name column added in makeGrid.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[2].Value).ToArray();
        }

        [Fact]
        public void LoadFilterSearchAndEditCode()
        {
            var device = makeDevice();
            var filters = new ComboBox();
            MemoryGridSupport.UpdateGroupFilters(device, filters, "Main", 0);
            // The filters are listed in the order they were added to the group.
            Assert.Equal(new object[] { "Fields", "Registers" }, filters.Items.Cast<object>());

            var grid = makeGrid(device, "Fields");
            Assert.Equal(new[] { "GAIN", "ENABLE", "OFFSET", "STATUS" }, visibleNames(grid));
            MemoryGridSupport.UpdateDataGridVisibility(device, grid, "Registers", 0);
            Assert.Equal(new[] { "REG0" }, visibleNames(grid));
            // With DefaultFilter at -1, a name not in the list, such as None, is expected to show
            // the same four rows as Fields and not REG0.
            device.FindGroup("Main").DefaultFilter = -1;
            MemoryGridSupport.UpdateDataGridVisibility(device, grid, "None", 0);
            Assert.Equal(new[] { "GAIN", "ENABLE", "OFFSET", "STATUS" }, visibleNames(grid));

            // The lowercase text matches OFFSET only through its description, "Output offset", so
            // the search is expected to ignore case and look beyond the name.
            MemoryGridSupport.setSearchText(grid, "output");
            MemoryGridSupport.UpdateDataGridVisibility(device, grid, "Fields", 0);
            Assert.Equal(new[] { "OFFSET" }, visibleNames(grid));

            // Row 2 is OFFSET and cell 3 is its code; the handler gets column 3 and row 2, as if a
            // user had just typed 0x20 there.
            grid.Rows[2].Cells[3].Value = "0x20";
            MemoryGridSupport.DataGridValues_CellEndEdit(device, grid, new DataGridViewCellEventArgs(3, 2));

            int value;
            Assert.True(device.GetFieldValue(device.FindField(device.FindGroup("Main"), "OFFSET"), out value));
            // 0x20 is 32, and it must reach the device, show in decimal in the value cell and tick
            // the row's select box.
            Assert.Equal(32, value);
            Assert.Equal("32", grid.Rows[2].Cells[4].Value);
            Assert.Equal(true, grid.Rows[2].Cells[0].Value);
        }

        [Fact]
        public void ZeroDefaultAndClearSelected()
        {
            var device = makeDevice();
            var grid = makeGrid(device, "Fields");
            var offset = device.FindField(device.FindGroup("Main"), "OFFSET");
            var status = device.FindField(device.FindGroup("Main"), "STATUS");
            // Ticks every row so the bulk commands below have rows to act on.
            MemoryGridSupport.SelectAll(device, grid, true);

            MemoryGridSupport.DefaultSelected(device, grid);
            // OFFSET's default of 7 shows in the code column in hex as 0x7, while the read-only
            // STATUS keeps an empty code.
            Assert.Equal("0x7", grid.Rows[2].Cells[3].Value);
            Assert.Equal("", grid.Rows[3].Cells[3].Value);

            MemoryGridSupport.ZeroSelected(device, grid);
            Assert.Equal("0", grid.Rows[2].Cells[4].Value);

            // Clearing is expected to drop OFFSET's value yet leave the row selected, and STATUS
            // is left with no value.
            MemoryGridSupport.ClearSelected(device, grid);
            int value;
            bool selected = false;
            Assert.False(device.GetFieldValue(offset, out value));
            Assert.True(device.IsFieldSelected(offset, ref selected) && selected);
            Assert.False(device.GetFieldValue(status, out value));
        }

        [Fact]
        public void WriteListSkipsReadOnlyAndValuelessRows()
        {
            var device = makeDevice();
            var group = device.FindGroup("Main");
            // GAIN gets 2 and STATUS gets 5, while ENABLE and OFFSET have no value.
            device.SetFieldValue(device.FindField(group, "GAIN"), 2, true);
            device.SetFieldValue(device.FindField(group, "STATUS"), 5, true);
            var grid = makeGrid(device, "Fields");
            MemoryGridSupport.SelectAll(device, grid, true);

            var list = MemoryGridSupport.GetWriteSelectedList(device, grid);

            // Only GAIN is written: ENABLE and OFFSET have no value, and STATUS is read-only even
            // though it holds 5.
            Assert.Equal(new[] { "GAIN" }, list.Select(l => l.Field.Name));
            Assert.Equal(2u, list[0].Value);
            // The read list takes four fields, STATUS among them.
            Assert.Equal(4, MemoryGridSupport.GetReadSelectedList(device, grid).Count);
        }

        [Fact]
        public void CodeRules()
        {
            // Fields[2] is OFFSET, limited to 0 through 255, in mV.
            var offset = makeDevice().FindGroup("Main").Fields[2];
            string error = null;
            // Codes parse as hex with a 0x prefix and as decimal otherwise, ignoring the spaces
            // around them: 0x1f gives 31.
            Assert.Equal(31, offset.ParseCode("0x1f"));
            Assert.Equal(12, offset.ParseCode(" 12 "));
            Assert.Equal("0xFF", offset.ToCodeString(255, 16));
            Assert.Equal("255", offset.ToCodeString(255, 10));
            Assert.True(offset.IsCodeValid("0xFF", ref error));
            // 0x100 is 256, one past MaximumValue, so the error message names the range.
            Assert.False(offset.IsCodeValid("0x100", ref error));
            Assert.Contains("between 0 and 255", error);
            Assert.False(offset.IsCodeValid("0xZZ", ref error));
            Assert.Contains("not a valid code", error);
            // A value below zero is rejected as well.
            Assert.False(offset.IsValueValid("-1", ref error));
            // A plain number field gets a value tooltip with its range and units, and no code
            // tooltip.
            Assert.Equal("Range: 0 to 255 mV", offset.GetValueToolTips());
            Assert.Equal("", offset.GetCodeToolTips());
        }

        [Fact]
        public void EnumeratedAndTrueFalseValues()
        {
            var fields = makeDevice().FindGroup("Main").Fields;
            DeviceField gain = fields[0], enable = fields[1];
            string error = null;
            // An enumerated field maps a code to PossibleValues by index: 1 gives x2, and X4
            // parses to 2 regardless of case.
            Assert.Equal("x2", gain.ToValueString(1));
            Assert.Equal(2, gain.ParseValue("X4"));
            Assert.False(gain.IsValueValid("x8", ref error));
            // Neither x8, which is not in the list, nor the bare number 3 is accepted as a value.
            Assert.False(gain.IsValueValid("3", ref error));
            // The code tooltip lists each code with its name, one per line; Replace makes the
            // expected text use the platform's line break.
            Assert.Equal("0 = x1\r\n1 = x2\r\n2 = x4".Replace("\r\n", System.Environment.NewLine), gain.GetCodeToolTips());
            Assert.Equal("", gain.GetValueToolTips());
            // A true/false field shows lowercase false and true and parses them regardless of
            // case, while other words fail.
            Assert.Equal("false", enable.ToValueString(0));
            Assert.Equal(1, enable.ParseValue("TRUE"));
            Assert.True(enable.IsValueValid("false", ref error));
            Assert.False(enable.IsValueValid("maybe", ref error));
        }
    }
}
