/*
 * Binds the fields of one device group to a Windows Forms DataGridView and keeps the grid, the
 * device's stored field values and its per-field selection flags in step. LoadDataGrid must run
 * first. It replaces the grid's Tag with a dictionary holding the group, the display options and
 * the index of each recognized column, and every other method reads that dictionary back through
 * the private getters at the end. Each row is tied to its field by the text in its name column
 * rather than by its row index, so sorting the grid does not break the mapping. Edits flow from
 * the grid's event handlers into the device's SetFieldValue and RemoveFieldValue, while
 * UpdateDataGrid and the bulk Zero, Default and Clear actions carry device state back into the
 * cells. Filters, the user's level and the search text decide which rows are shown, which are
 * editable, and which the bulk and list methods act on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Weldetec.Devices;
using System.Linq;
using System.Drawing;

namespace Weldetec.Support
{
  public class MemoryGridSupport {
    /// <summary>
    /// Display mode chosen by UpdateDataGridVisibility. The fields mode shows the value and units
    /// columns. The locations mode shows the address column instead. The registers mode is treated
    /// the same as locations by that method's row test.
    /// </summary>
    public enum DeviceGridVisibility {
      fields,
      locations,
      registers,
    }

/// <summary>
/// This will load the data grid with group's values.  It sets up all of the
/// values in the data grid and stores references to the columns for various
/// pieces of data, storing the references in the data grid tag.
/// </summary>
/// <param name="device">Device containing groups to be displayed</param>
/// <param name="dataGridView">Data grid to be loaded</param>
/// <param name="groupName">Group to be loaded</param>
  public static void LoadDataGrid(Device device, DataGridView dataGridView, String groupName) {
      // Defaults: location names hidden, field names shown, the long-name column hidden, and value
      // cells left as plain text rather than drop-down lists.
      LoadDataGrid(device, dataGridView, groupName, false, true, false, false);
    }

  /// <summary>
  /// Builds every row from scratch for the named group. The display flags are stored in the Tag so
  /// that UpdateDataGridVisibility can later choose which columns to show. The grid must contain
  /// columns whose names end in Select, Address, Name, Code, Value and Units, because their cells
  /// are written without an index check; the DisplayOrder and LongName columns are optional. When
  /// the group is not found, the Tag holds a null group, and the group-based methods below then
  /// return without doing anything.
  /// </summary>
  public static void LoadDataGrid(Device device, DataGridView dataGridView, String groupName,
    bool showLocationName, bool showFieldName, bool showFieldDescription, bool valuesAsControls) {
    DeviceGroup group;
    int value;
    bool selected = false;
    // The default "X" means unpadded hex. It is kept only when the largest address is 2^28 or
    // more.
    String addressFormat = "X";
    uint largestAddress = 0;
    // Each column index stays -1 when no column has the matching name suffix.
    int displayOrderColumn = -1;
    int selectColumn = -1;
    int addressColumn = -1;
    int nameColumn = -1;
    int descriptionColumn = -1;
    int codeColumn = -1;
    int valueColumn = -1;
    int unitsColumn = -1;

    // A fresh dictionary discards all state from an earlier load, including any search text set
    // through setSearchText.
    dataGridView.Tag = new Dictionary<String, Object>();

      group = device.FindGroup(groupName);
      setGroup(dataGridView, group);
      setShowLocationName(dataGridView, showLocationName);
      setShowFieldName(dataGridView, showFieldName);
      setShowFieldDescription(dataGridView, showFieldDescription);
      setValuesAsControls(dataGridView, valuesAsControls);

      // Column roles are found by name suffix. LongName is tested before Name because a column
      // such as colLongName also ends in Name and would otherwise be taken as the name column. If
      // two columns share a suffix, the later one wins.
      for(int i = 0; i < dataGridView.Columns.Count; i++) {
        if(dataGridView.Columns[i].Name.EndsWith("DisplayOrder")) {
          setDisplayOrderIndex(dataGridView, i);
          displayOrderColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Select")) {
          setSelectIndex(dataGridView, i);
          selectColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Address")) {
          setAddressIndex(dataGridView, i);
          addressColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("LongName")) {
          setLongNameIndex(dataGridView, i);
          descriptionColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Name")) {
          setNameIndex(dataGridView, i);
          nameColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Code")) {
          setCodeIndex(dataGridView, i);
          codeColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Value")) {
          setValueIndex(dataGridView, i);
          valueColumn = i;
        } else if(dataGridView.Columns[i].Name.EndsWith("Units")) {
          setUnitsIndex(dataGridView, i);
          unitsColumn = i;
        }
      }


        // With no group found, existing rows are left as they were; only the Tag and the column
        // indices change.
        if(group != null) {
          // Determine addressing format, assuming largest address to be the least 4-bit multiple with only zeros above it.
          for(int i = 0; i < group.Fields.Count; i++) {
            if(group.Fields[i].Address > largestAddress) {
              largestAddress = group.Fields[i].Address;
            }
          }
          // Picks the fewest hex digits that can hold the largest address: the first shift i (4,
          // 8, ... 28) with largest < 2^i gives i/4 digits. Example: a largest address of 0x1F3
          // (499) fails at 16 and at 256, then passes at 4096 when i = 12. The format becomes X3,
          // so address 5 shows as 0x005. An empty group keeps largest at 0 and gets X1.
          for(int i = 4; i < 32; i = i + 4) {
            if(largestAddress < ((uint)1 << i)) {
              addressFormat = String.Format("X{0}", i/4);
              break;
            }
          }

          // Setting RowCount keeps any rows left over from an earlier load, which is why every
          // cell value and tooltip below is written or cleared explicitly. Rows are in field order
          // here. After a sort, only the name cell ties a row to its field.
          dataGridView.RowCount = group.Fields.Count;
          for(int i = 0; i < dataGridView.RowCount; i++) {
            // Every row starts hidden; UpdateDataGridVisibility decides which rows to show.
            dataGridView.Rows[i].Visible = false;

            // A DisplayColor of 0 means the field has no colour of its own, so the grid's default
            // row background is used instead.
            if(group.Fields[i].DisplayColor != 0) {
              dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(group.Fields[i].DisplayColor);
            } else {
              dataGridView.Rows[i].DefaultCellStyle.BackColor = dataGridView.RowsDefaultCellStyle.BackColor;
            }

            if(displayOrderColumn >= 0) {
              // Six-digit zero padding makes the text sort numerically in SortToDisplayOrder:
              // 000009 comes before 000010, whereas plain 9 would sort after 10. A negative
              // DisplayOrder falls back to the field's position i in the group.
              if(group.Fields[i].DisplayOrder >= 0) {
                dataGridView.Rows[i].Cells[displayOrderColumn].Value = group.Fields[i].DisplayOrder.ToString("D6");
              } else {
                dataGridView.Rows[i].Cells[displayOrderColumn].Value = i.ToString("D6");
              }
            }

            // When the device reports no selection state, the box is left unchecked. The variable
            // selected is shared across iterations and is read only after a true return.
            if(device.IsFieldSelected(group.Fields[i], ref selected)) {
              dataGridView.Rows[i].Cells[selectColumn].Value = selected;
            } else {
              dataGridView.Rows[i].Cells[selectColumn].Value = false;
            }

            // The address is shown as 0x followed by the padded hex chosen above; for example, 26
            // with format X3 shows as 0x01A.
            dataGridView.Rows[i].Cells[addressColumn].Value = "0x" + group.Fields[i].Address.ToString(addressFormat);
            dataGridView.Rows[i].Cells[nameColumn].Value = group.Fields[i].Name;
            if(descriptionColumn >= 0) {
              dataGridView.Rows[i].Cells[descriptionColumn].Value = group.Fields[i].LongName;
            }
            // Only writable enumerated and true/false fields get a drop-down. The item order
            // matters because DataGridValues_ComboboxSelectionChangeCommitted stores the chosen
            // item's index as the raw value. So false is 0, true is 1, and an enumeration's value
            // is its position in PossibleValues.
            if(valuesAsControls) {
            //Set Value to be TrueFalse control if boolean type.
            //Also, if enumerated type, set combo box for that too
            if(group.Fields[i].Access != DeviceFieldAccess.ReadOnly) {
              if(group.Fields[i].Type == DeviceFieldType.Enumerated) {
                DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                List<String> choiceList = new List<String>();
                foreach(DeviceFieldEnumeration choice in group.Fields[i].PossibleValues) {
                  choiceList.Add(choice.Name);
                }
                comboCell.Items.AddRange(choiceList.ToArray());
                dataGridView.Rows[i].Cells[valueColumn] = comboCell;
              } else if(group.Fields[i].Type == DeviceFieldType.TrueFalse) {
                DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                comboCell.Items.AddRange(new String[] { "false", "true" });
                comboCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                dataGridView.Rows[i].Cells[valueColumn] = comboCell;
              }
            }
            } // Values as Controls
            // The code cell shows the raw value in the device's code display base, and the value
            // cell shows its converted text. A field with no stored value gets two empty cells.
            if(device.GetFieldValue(group.Fields[i], out value)) {
              dataGridView.Rows[i].Cells[codeColumn].Value = group.Fields[i].ToCodeString(value, device.GetCodeDisplayBase());
              dataGridView.Rows[i].Cells[valueColumn].Value = group.Fields[i].ToValueString(value);
            } else {
              dataGridView.Rows[i].Cells[codeColumn].Value = String.Empty;
              dataGridView.Rows[i].Cells[valueColumn].Value = String.Empty;
            }
            dataGridView.Rows[i].Cells[unitsColumn].Value = group.Fields[i].Units;

            // Tooltips are cleared first so that a reused row does not keep text from a previously
            // loaded group.
            dataGridView.Rows[i].Cells[addressColumn].ToolTipText = String.Empty;
            dataGridView.Rows[i].Cells[nameColumn].ToolTipText = String.Empty;
            if(descriptionColumn >= 0) {
              dataGridView.Rows[i].Cells[descriptionColumn].ToolTipText = String.Empty;
            }
            dataGridView.Rows[i].Cells[codeColumn].ToolTipText = String.Empty;
            dataGridView.Rows[i].Cells[valueColumn].ToolTipText = String.Empty;
            // When a long name exists, the address and name cells show the long name and the
            // long-name cell shows the short name. Hovering therefore reveals whichever form is
            // not on screen.
            if(!String.IsNullOrEmpty(group.Fields[i].LongName)) {
              dataGridView.Rows[i].Cells[addressColumn].ToolTipText = group.Fields[i].LongName;
              dataGridView.Rows[i].Cells[nameColumn].ToolTipText = group.Fields[i].LongName;
              if(descriptionColumn >= 0) {
                dataGridView.Rows[i].Cells[descriptionColumn].ToolTipText = group.Fields[i].Name;
              }
              if(group.Fields[i].FieldDescriptionType == DeviceFieldDescription.Bitfield) {
                String extra;
                // Bit ranges are written high bit first. A field at address 0x10 with StartBit 4
                // and StopBit 7 reads (Address: 0x10, bits 7:4). A one-bit field reads bit 3
                // instead.
                if(group.Fields[i].StopBit == group.Fields[i].StartBit) {
                  extra = String.Format("\n(Address: 0x{0}, bit {1})", group.Fields[i].Address.ToString(addressFormat), group.Fields[i].StopBit);
                } else {
                  extra = String.Format("\n(Address: 0x{0}, bits {1}:{2})", group.Fields[i].Address.ToString(addressFormat), group.Fields[i].StopBit, group.Fields[i].StartBit);
                }
                dataGridView.Rows[i].Cells[nameColumn].ToolTipText += extra;
                if(descriptionColumn >= 0) {
                  dataGridView.Rows[i].Cells[descriptionColumn].ToolTipText += extra;
                }
              }
            }
            else {
              // Without a long name, only the bit location is shown, and it replaces the cleared
              // tooltip rather than being appended.
              if(group.Fields[i].FieldDescriptionType == DeviceFieldDescription.Bitfield) {
                String extra;
                if(group.Fields[i].StopBit == group.Fields[i].StartBit) {
                  extra = String.Format("\n(Address: 0x{0}, bit {1})", group.Fields[i].Address.ToString(addressFormat), group.Fields[i].StopBit);
                } else {
                  extra = String.Format("\n(Address: 0x{0}, bits {1}:{2})", group.Fields[i].Address.ToString(addressFormat), group.Fields[i].StopBit, group.Fields[i].StartBit);
                }
                if(nameColumn >= 0) {
                  dataGridView.Rows[i].Cells[nameColumn].ToolTipText = extra;
                }
                if(descriptionColumn >= 0) {
                  dataGridView.Rows[i].Cells[descriptionColumn].ToolTipText = extra;
                }
              }
            }
            // For a Value-type field, the value description goes on the code cell. For other
            // fields, the code cell gets the field's generated code tooltips when non-empty, and
            // the value cell gets the description. With no description, both cells take the
            // field's generated tooltips when those are non-empty.
            if(!String.IsNullOrEmpty(group.Fields[i].ValueDescription)) {
              if(group.Fields[i].FieldDescriptionType == DeviceFieldDescription.Value) {
                dataGridView.Rows[i].Cells[codeColumn].ToolTipText = group.Fields[i].ValueDescription;
              }
              else {
                String tooltips = group.Fields[i].GetCodeToolTips();
                if(!String.IsNullOrEmpty(tooltips)) {
                  dataGridView.Rows[i].Cells[codeColumn].ToolTipText = tooltips;
                }
                dataGridView.Rows[i].Cells[valueColumn].ToolTipText = group.Fields[i].ValueDescription;
              }
            }
            else {
              String tooltips = group.Fields[i].GetCodeToolTips();
              if(!String.IsNullOrEmpty(tooltips)) {
                dataGridView.Rows[i].Cells[codeColumn].ToolTipText = tooltips;
              }
              tooltips = group.Fields[i].GetValueToolTips();
              if(!String.IsNullOrEmpty(tooltips)) {
                dataGridView.Rows[i].Cells[valueColumn].ToolTipText = tooltips;
              }
            }
          }
        }
    }

/// <summary>
/// This updates the available filters in the device group.
/// Note: This may be a bit slow - loading the filter list could already be a slow operation.
/// Another option would be to save the subset of filters in an array that is loaded each time this method
/// is called.  The intent is for this control to be infrequently called, thus each time is slightly slower.
/// </summary>
/// <param name="device">device containing this group</param>
/// <param name="filterSelector">Combo box with filters</param>
/// <param name="groupName">Group to be loaded</param>
/// <param name="visibilityLevel">security level of user</param>
  public static void UpdateGroupFilters(Device device, ComboBox filterSelector, String groupName, int visibilityLevel) {
    DeviceGroup group;
    group = device.FindGroup(groupName);

    // The list is rebuilt from scratch and offers only filters whose VisibilityLevel is at least
    // the user's level. As a result, positions in the combo box need not match positions in
    // group.Filters.
    filterSelector.Items.Clear();
    if(group != null) {
      foreach (DeviceFieldFilter nextFilter in group.Filters) {
        if(nextFilter.VisibilityLevel >= visibilityLevel) {
          filterSelector.Items.Add(nextFilter.Name);
        }
      }
      // The default filter is therefore found by name. If the level check hid that filter, IndexOf
      // gives -1 and the combo box ends with nothing selected.
      if (group.DefaultFilter >= 0 && group.DefaultFilter < group.Filters.Count)
        filterSelector.SelectedIndex = filterSelector.Items.IndexOf(group.Filters[group.DefaultFilter].Name);
    }
  }

  /// <summary>
  /// Rewrites the bit range and limits of every Value-type field in the group to the current width:
  /// ActualWidth at level 0 and DisplayWidth otherwise. The change is made on the group's own field
  /// objects, so every grid showing that group sees it. Bitfield fields are untouched. Nothing
  /// happens when the group is missing or either width is 0.
  /// </summary>
  public static void UpdateGroupLocationWidth(Device device, String groupName, int visibilityLevel)
  {
    DeviceGroup group = device.FindGroup(groupName);
    if (group != null && group.ActualWidth != 0 && group.DisplayWidth != 0)
    {
      int width;

      if (visibilityLevel == 0)
        width = group.ActualWidth;
      else
        width = group.DisplayWidth;
      // The mask is built in 64 bits so the shift does not wrap for large widths. For example,
      // width 8 gives 255 and width 16 gives 65535.
      int maxVal = (int)((1L << width) - 1L);

      for (int i = 0; i < group.Fields.Count; i++)
      {
        if (group.Fields[i].FieldDescriptionType == DeviceFieldDescription.Value)
        {
          group.Fields[i].StopBit = width - 1;
          group.Fields[i].StartBit = 0;
          group.Fields[i].MaximumValue = maxVal;
          group.Fields[i].MinimumValue = 0;
        }
      }
    }
 
  }
  /// <summary>
  /// Ending the edit as soon as the mouse is released on a Select cell commits the checkbox
  /// immediately. The grid then raises CellValueChanged at once, without waiting for the user to
  /// leave the cell. Clicks on the header (row -1) are ignored.
  /// </summary>
  public static void CellMouseUp(DataGridView dataGridView, DataGridViewCellMouseEventArgs e)
  {
    DeviceGroup group;

      group = getGroup(dataGridView);

      if (group != null)
      {
        int selectIndex = getSelectIndex(dataGridView);

        if (e.ColumnIndex == selectIndex && e.RowIndex != -1)
          dataGridView.EndEdit();
      }
  }

  /// <summary>
  /// Copies one checkbox change into the device selection. Rows with an empty name cell are
  /// skipped.
  /// </summary>
  public static void CellValueChanged(Device device, DataGridView dataGridView, DataGridViewCellEventArgs e)
  {
    DeviceGroup group;

      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

        if (e.ColumnIndex == selectIndex && e.RowIndex != -1 && dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value != null)
        {
          DeviceField field = device.FindField(group, dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value.ToString());
          // A hidden row is always deselected, whatever its box shows, so fields filtered out of
          // view never stay selected in the device.
          if (dataGridView.Rows[e.RowIndex].Visible)
          {
            // A null checkbox value counts as unchecked.
            if (dataGridView.Rows[e.RowIndex].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[e.RowIndex].Cells[selectIndex].Value)
              device.SelectField(field, true);
            else
              device.SelectField(field, false);
          } else
            device.SelectField(field, false);
        }
      }
  }

  /// <summary>
  /// Refreshes the Select, Code and Value cells of every row from the device without rebuilding
  /// rows, so sort order, visibility and tooltips are kept. Each row is matched through its name
  /// cell, which still works after SortToDisplayOrder has reordered the rows.
  /// </summary>
  public static void UpdateDataGrid (Device device, DataGridView dataGridView)
  {
    DeviceGroup group;

      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);

          if(group != null) {
            // Restore selected state to match device
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());

              bool selected = false;
              if(device.IsFieldSelected(field, ref selected)) {
                 dataGridView.Rows[i].Cells[selectIndex].Value = selected;
              } else {
                  dataGridView.Rows[i].Cells[selectIndex].Value = false;
              }

              if(device.GetFieldValue(field, out int value)) {
                dataGridView.Rows[i].Cells[codeIndex].Value = field.ToCodeString(value, device.GetCodeDisplayBase());
                dataGridView.Rows[i].Cells[valueIndex].Value = field.ToValueString(value);
              } else {
                dataGridView.Rows[i].Cells[codeIndex].Value = String.Empty;
                dataGridView.Rows[i].Cells[valueIndex].Value = String.Empty;
              }
            } // for loop
          } // If group exists
      } // If data grid found
  }

  /// <summary>
  /// Applies the named filter, the user's level and the stored search text to columns and rows, and
  /// sets each row's read-only state. If no filter has that name, the group's DefaultFilter is used
  /// instead. If that index is also out of range, no filter applies.
  /// </summary>
  public static void UpdateDataGridVisibility(Device device, DataGridView dataGridView, String filterName, int visibilityLevel) {
      DeviceFieldFilter filter = null;
      DeviceGroup group;
      DeviceField field;

      group = getGroup(dataGridView);
      if (group != null) {
        int nameIndex = getNameIndex(dataGridView);
        int descriptionIndex = getLongNameIndex(dataGridView);
        int addressIndex = getAddressIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);
        int unitsIndex = getUnitsIndex(dataGridView);
        String searchText = getSearchText(dataGridView);

        DeviceGridVisibility gridVisibilityType;
        int filterNum = group.DefaultFilter ;
        for (int i = 0; i < group.Filters.Count; i++)
        {
          if (String.Equals(group.Filters[i].Name, filterName))
          {
            filterNum = i;
            break;
          }
        }

        if (filterNum >= 0 && filterNum < group.Filters.Count)
        {
          filter = group.Filters[filterNum];
          // If either of the two low bits is set in RequiredFlags, this becomes a location view;
          // otherwise it is a field view. For example, RequiredFlags 0x2 gives locations and 0x4
          // gives fields.
          if ((filter.RequiredFlags & 3) == 0)
            gridVisibilityType = DeviceGridVisibility.fields;
          else
            gridVisibilityType = DeviceGridVisibility.locations;

        }
        else
          gridVisibilityType = DeviceGridVisibility.fields;

        // Highlights are dropped before rows change visibility, so none carries over from the
        // previous view into the highlight-based actions.
        dataGridView.ClearSelection();
        // The field view hides addresses and shows value and units, with the name and long-name
        // columns following the flags given to LoadDataGrid. The location view shows addresses and
        // hides value, units and long name. In that view, names appear only when location names
        // were requested.
        if(gridVisibilityType == DeviceGridVisibility.fields) {
          dataGridView.Columns[addressIndex].Visible = false;
          dataGridView.Columns[nameIndex].Visible = getShowFieldName(dataGridView);
          if(descriptionIndex >= 0) {
            dataGridView.Columns[descriptionIndex].Visible = getShowFieldDescription(dataGridView);
          }
          dataGridView.Columns[valueIndex].Visible = true;
          dataGridView.Columns[unitsIndex].Visible = true;
        } else {
          dataGridView.Columns[addressIndex].Visible = true;
          dataGridView.Columns[nameIndex].Visible = getShowLocationName(dataGridView);
          if(descriptionIndex >= 0) {
            dataGridView.Columns[descriptionIndex].Visible = false;
          }
          dataGridView.Columns[valueIndex].Visible = false;
          dataGridView.Columns[unitsIndex].Visible = false;
        }

        for(int i = 0; i < dataGridView.RowCount; i++) {
          field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
          // Without a filter, the field view keeps Bitfield fields and the location view keeps
          // Value fields. With a filter, the field's DisplayGroup bits under RequiredMask must
          // equal RequiredFlags and must share at least one bit with OptionalMask. Example: with
          // RequiredMask 0x3, RequiredFlags 0x1 and OptionalMask 0xF0, DisplayGroup 0x21 passes.
          // DisplayGroup 0x23 fails the required test, and 0x01 fails the optional test. An
          // OptionalMask of 0 hides every row.
          if ((filter == null &&
            ((gridVisibilityType == DeviceGridVisibility.fields && field.FieldDescriptionType == DeviceFieldDescription.Bitfield)
            || ((gridVisibilityType == DeviceGridVisibility.locations || gridVisibilityType == DeviceGridVisibility.registers) && field.FieldDescriptionType == DeviceFieldDescription.Value)
            )) || (filter != null &&
            ((filter.RequiredMask & field.DisplayGroup) == filter.RequiredFlags) && 
            ((filter.OptionalMask & field.DisplayGroup) != 0)
            ))
            {
            // A field is shown only when its VisibilityLevel is at least the user's level. A
            // higher field level therefore reaches more users.
            if (field.VisibilityLevel >= visibilityLevel)
            {
              if(String.IsNullOrWhiteSpace(searchText)) {
                dataGridView.Rows[i].Visible = true;
              } else {
                  // The search is a case-insensitive substring match against the name, long name
                  // or description. A row that fails it stays hidden even though it passed the
                  // filter.
                  dataGridView.Rows[i].Visible = (!String.IsNullOrWhiteSpace(field.Name) && 
                    field.Name.IndexOf(searchText,StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!String.IsNullOrWhiteSpace(field.LongName) && 
                      field.LongName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!String.IsNullOrWhiteSpace(field.Description) && 
                      field.Description.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
              }
            }
            else {
              dataGridView.Rows[i].Visible = false;
            }
          } else {
            dataGridView.Rows[i].Visible = false;
          }

          // A field whose ReadOnlyLevel is at or below the user's level is locked for that user;
          // otherwise it is editable unless its access is ReadOnly. ZeroSelected, DefaultSelected
          // and GetWriteSelectedList read this code-cell flag to skip locked fields.
          if(field.ReadOnlyLevel <= visibilityLevel) {
            dataGridView.Rows[i].Cells[codeIndex].ReadOnly = true;
            dataGridView.Rows[i].Cells[valueIndex].ReadOnly = true;
          } else {
            dataGridView.Rows[i].Cells[codeIndex].ReadOnly = field.Access == DeviceFieldAccess.ReadOnly;
            dataGridView.Rows[i].Cells[valueIndex].ReadOnly = field.Access == DeviceFieldAccess.ReadOnly;
          }
        }
        // Scrolls to the first visible row so that the view does not stay on a region that is now
        // hidden.
        for (int i = 0; i < dataGridView.RowCount; i++)
        {
          if (dataGridView.Rows[i].Visible)
          {
            dataGridView.FirstDisplayedScrollingRowIndex = i;
            break;
          }
        }
      }
    }

  /// <summary>
  /// Commits an edited Code or Value cell to the device. A blank or null cell removes the stored
  /// value and blanks the other cell. Otherwise the text is parsed and the field is selected if its
  /// value is new or different, while an unchanged value keeps the existing selection. The opposite
  /// cell and the Select box are then refreshed. Example: an unselected field holding 5 and edited
  /// to 5 stays unselected, but edited to 6 it becomes selected.
  /// </summary>
  public static void DataGridValues_CellEndEdit(Device device, DataGridView dataGridView, DataGridViewCellEventArgs e) {
    DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);

          if(group != null) {
            // The row is tied to its field through the name cell rather than the row index,
            // because sorting may have moved rows.
            DeviceField field = device.FindField(group, dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value.ToString());

            if(e.ColumnIndex == codeIndex) {
              if (dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value != null)
              {
                var text = dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value.ToString();
                if (text.Trim().Length == 0)
                {
                  device.RemoveFieldValue(field);
                  dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value = "";
                }
                else
                {
                  // The code cell's own text is not rewritten here, because
                  // DataGridValues_CellValidating has already replaced the editor text with its
                  // normalized form.
                  int value = field.ParseCode(text);
                  bool wasSpecified = device.GetFieldValue(field, out int checkValue);
                  bool wasSelected = false;
                  device.IsFieldSelected(field, ref wasSelected);
                  if (!wasSpecified || checkValue != value)
                  {
                    // Value change = select field
                    wasSelected = true;
                  }
                  device.SetFieldValue(field, value, wasSelected);
                  dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value = field.ToValueString(value);
                  dataGridView.Rows[e.RowIndex].Cells[selectIndex].Value = wasSelected;
                }
              } else {
                device.RemoveFieldValue(field);
                dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value = "";
              }
            } else if(e.ColumnIndex == valueIndex) {
              if (dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value != null)
              {
                var text = dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value.ToString();
                if (text.Trim().Length == 0)
                {
                  device.RemoveFieldValue(field);
                  dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value = "";
                }
                else
                {
                  int value = field.ParseValue(text);
                  bool wasSpecified = device.GetFieldValue(field, out int checkValue);
                  bool wasSelected = false;
                  device.IsFieldSelected(field, ref wasSelected);
                  if (!wasSpecified || checkValue != value)
                  {
                    // Value change = select field
                    wasSelected = true;
                  }
                  device.SetFieldValue(field, value, wasSelected);
                  dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value = field.ToCodeString(value, device.GetCodeDisplayBase());
                  // Unlike the code path, the value cell is rewritten with the field's own
                  // formatting, because validation does not normalize value text.
                  dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value = field.ToValueString(value);
                  dataGridView.Rows[e.RowIndex].Cells[selectIndex].Value = wasSelected;
                }
              } else {
                device.RemoveFieldValue(field);
                dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value = "";
              }
            }
          }
      }
    }

  /// <summary>
  /// Handles an immediate choice in one of the value drop-downs created by LoadDataGrid. The chosen
  /// item's index is taken as the raw field value, matching the item order built there. It is
  /// stored using the same select-on-change rule as CellEndEdit. Senders other than a grid combo
  /// box editor are ignored.
  /// </summary>
  public static void DataGridValues_ComboboxSelectionChangeCommitted(Device device, Object sender, EventArgs e) {
    if(sender is DataGridViewComboBoxEditingControl) {
      DataGridViewComboBoxEditingControl senderControl = (DataGridViewComboBoxEditingControl)sender;
      // The grid and row come from the editing control, because this handler receives only the
      // combo box as its sender.
      DataGridView dataGridView = senderControl.EditingControlDataGridView;
      int rowIndex = senderControl.EditingControlRowIndex;

      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);

          if(group != null) {
            DeviceField field = device.FindField(group, dataGridView.Rows[rowIndex].Cells[nameIndex].Value.ToString());
            int value = senderControl.SelectedIndex;
            bool wasSpecified = device.GetFieldValue(field, out int checkValue);
            bool wasSelected = false;
            device.IsFieldSelected(field, ref wasSelected);
            if (!wasSpecified || checkValue != value)
            {
              // Value change = select field
              wasSelected = true;
            }
            device.SetFieldValue(field, value, wasSelected);

            dataGridView.Rows[rowIndex].Cells[codeIndex].Value = field.ToCodeString(value, device.GetCodeDisplayBase());
            dataGridView.Rows[rowIndex].Cells[valueIndex].Value = field.ToValueString(value);
            dataGridView.Rows[rowIndex].Cells[selectIndex].Value = wasSelected;
          }
      }
    }
  }

  /// <summary>
  /// Returns an error message for the caller to show, or an empty string when the text is accepted.
  /// Checks run only while an editor is open and its text is non-empty. Empty text passes so that
  /// CellEndEdit can remove the value.
  /// </summary>
  public static String DataGridValues_CellValidating(Device device, DataGridView dataGridView, DataGridViewCellValidatingEventArgs e) {
    DeviceGroup group;
      String retVal = String.Empty;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);


          if(group != null) {
            DeviceField field = device.FindField(group, dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value.ToString());


            // EditingControl is null when no editor is open, for example when the user moves off a
            // cell without editing it; nothing is checked in that case.
            if(dataGridView.EditingControl != null) {
              if(e.FormattedValue != null && !String.IsNullOrEmpty(e.FormattedValue.ToString())) {
                if(e.ColumnIndex == codeIndex) {
                  String errorMessage = null;
                  // An invalid code cancels the commit, restores the editor to the cell's previous
                  // text and beeps. The returned message comes from IsCodeValid.
                  if(!field.IsCodeValid(e.FormattedValue.ToString(), ref errorMessage)) {
                    e.Cancel = true;
                    if(dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value != null) {
                      dataGridView.EditingControl.Text = dataGridView.Rows[e.RowIndex].Cells[codeIndex].Value.ToString();
                    } else {
                      dataGridView.EditingControl.Text = "";
                    }
                    retVal = errorMessage;
                    System.Media.SystemSounds.Beep.Play();
                  } else {
                    // A valid code is rewritten in the device's code display base, so the text
                    // committed to the cell is already normalized.
                    int value = field.ParseCode(e.FormattedValue.ToString());
                    dataGridView.EditingControl.Text = field.ToCodeString(value, device.GetCodeDisplayBase());
                  }
                } else if(e.ColumnIndex == valueIndex) {
                  String errorMessage = null;
                  // Invalid value text is rejected the same way as an invalid code. Valid value
                  // text is left as typed and is formatted later in CellEndEdit.
                  if(!field.IsValueValid(e.FormattedValue.ToString(), ref errorMessage)) {
                    e.Cancel = true;
                    if(dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value != null) {
                      dataGridView.EditingControl.Text = dataGridView.Rows[e.RowIndex].Cells[valueIndex].Value.ToString();
                    } else {
                      dataGridView.EditingControl.Text = "";
                    }
                    retVal = errorMessage;
                    System.Media.SystemSounds.Beep.Play();
                  }
                }
              }
            }
          }
      }
      return retVal;
    }


    /// <summary>
    /// Shows the row's Description only when one of the row's known cells is highlighted. A row
    /// index outside the grid, a null Description or no highlighted cell clears the box. A null
    /// text box is ignored.
    /// </summary>
    public static void UpdateDescription(Device device, DataGridView dataGridView, TextBox descriptionTextBox, int rowIndex)
    {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null) {
        int nameIndex = getNameIndex(dataGridView);
        int descriptionIndex = getLongNameIndex(dataGridView);
        int addressIndex = getAddressIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
        int valueIndex = getValueIndex(dataGridView);
        int unitsIndex = getUnitsIndex(dataGridView);

        if (descriptionTextBox != null)
        {
          if (group != null && rowIndex >= 0 && rowIndex < dataGridView.RowCount)
          {
            DeviceField field = device.FindField(group, dataGridView.Rows[rowIndex].Cells[nameIndex].Value.ToString());
            // Each index is checked against -1 so that optional columns such as LongName can be
            // absent.
            if (field.Description != null && 
              ( (selectIndex > -1 && dataGridView.Rows[rowIndex].Cells[selectIndex].Selected) ||
                (addressIndex > -1 && dataGridView.Rows[rowIndex].Cells[addressIndex].Selected) ||
                (nameIndex > -1 && dataGridView.Rows[rowIndex].Cells[nameIndex].Selected) ||
                (descriptionIndex > -1 && dataGridView.Rows[rowIndex].Cells[descriptionIndex].Selected) ||
                (codeIndex > -1 && dataGridView.Rows[rowIndex].Cells[codeIndex].Selected) ||
                (valueIndex > -1 && dataGridView.Rows[rowIndex].Cells[valueIndex].Selected) ||
                (unitsIndex > -1 && dataGridView.Rows[rowIndex].Cells[unitsIndex].Selected)
              ))
            {
              descriptionTextBox.Text = field.Description;
            } else {
              descriptionTextBox.Text = "";
            }
          } else
          {
            descriptionTextBox.Text = "";
          }
        }
      }
    }

    /// <summary>
    /// Pushes every row's checkbox state into the device selection, deselecting hidden rows
    /// regardless of their box. The bulk actions call it first so the device matches the grid
    /// before they act.
    /// </summary>
    public static void UpdateSelection(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;


      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
              if (dataGridView.Rows[i].Visible)
              {
                if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                  device.SelectField(field, true);
                else
                  device.SelectField(field, false);
              }
              else
                device.SelectField(field, false);
            }
          }
      }
    }

    /// <summary>
    /// Returns true when any visible row has a highlighted cell; highlights in hidden rows are
    /// ignored.
    /// </summary>
    public static bool AreCellsHighlighted(DataGridView dataGridView)
    {
      bool retVal = false;
      for(int i = 0; i < dataGridView.RowCount; i++) {
        if(dataGridView.Rows[i].Visible) {
          for(int j = 0; j < dataGridView.Rows[i].Cells.Count; j++) {
            if(dataGridView.Rows[i].Cells[j].Selected) {
              retVal = true;
              break;
            }
          }
        }
      }
      return retVal;
    }

    /// <summary>
    /// This selects all rows in a data grid
    /// </summary>
    /// <param name="device">Device being edited</param>
    /// <param name="dataGridView">Data Grid View with the selections</param>
    /// <param name="select">Set as selected or unselected?</param>
    public static void SelectAll(Device device, DataGridView dataGridView, Boolean select)
    {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              // Only visible rows change; hidden rows keep both their device state and their
              // checkbox. UpdateCellValue repaints the changed cell immediately.
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                device.SelectField(field, select);
                dataGridView.Rows[i].Cells[selectIndex].Value = select;
                dataGridView.UpdateCellValue(selectIndex, i);
              }
            }
          }
      }
    }

    /// <summary>
    /// Select the highlighted cells in the data grid.
    /// </summary>
    /// <param name="device">Device being edited</param>
    /// <param name="dataGridView">Data grid view with the selections</param>
    /// <param name="select">Select or unselected?</param>
    public static void SelectHighlited(Device device, DataGridView dataGridView, Boolean select) {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if(group != null) {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

        if(group != null) {
          // A row is handled once however many of its cells are highlighted, because the break
          // stops at the first highlighted cell. Hidden rows are skipped.
          for(int i = 0; i < dataGridView.RowCount; i++) {
            if(dataGridView.Rows[i].Visible) {
              for(int j = 0; j < dataGridView.Rows[i].Cells.Count; j++) {
                if(dataGridView.Rows[i].Cells[j].Selected) {
                  DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                  device.SelectField(field, select);
                  dataGridView.Rows[i].Cells[selectIndex].Value = select;
                  break;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// This will set the selected memory locations value to zero
    /// </summary>
    /// <param name="device">Device being edited</param>
    /// <param name="dataGridView">Group being edited</param>
    public static void ZeroSelected(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);

          // Catch loose ends
          UpdateSelection(device, dataGridView);

          // The device is changed field by field first, and the cells are then refreshed from it
          // once by UpdateDataGrid.
          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              // Checked visible rows whose code cell is editable get the value 0 and stay
              // selected. Checked rows locked by UpdateDataGridVisibility are skipped. Unchecked
              // visible rows are deselected, and hidden rows were already deselected by
              // UpdateSelection.
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                {
                  if(!dataGridView.Rows[i].Cells[codeIndex].ReadOnly) {
                    device.SetFieldValue(field, 0, true);
                  }
                }
                else
                  device.SelectField(field, false);
              }
            }
            // Make sure all changes are made before updating the display again
            UpdateDataGrid(device, dataGridView);
          }
      }
    }

    public static void DefaultSelected(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);

          // Catch loose ends
          UpdateSelection(device, dataGridView);

          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                // Follows the same rule as ZeroSelected, but each field gets its own DefaultValue;
                // a field with DefaultValue 3 becomes 3 rather than 0.
                if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                {
                  if(!dataGridView.Rows[i].Cells[codeIndex].ReadOnly) {
                    device.SetFieldValue(field, field.DefaultValue, true);
                  }
                }
                else
                  device.SelectField(field, false);
              }
            }
            // Make sure all changes are made before updating the display again
            UpdateDataGrid(device, dataGridView);
          }
      }
    }

    /// <summary>
    /// This will clear the selected memory locations values
    /// </summary>
    /// <param name="device">Device being edited</param>
    /// <param name="dataGridView">Group being edited</param>
    public static void ClearSelected(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

          // Catch loose ends
          UpdateSelection(device, dataGridView);

          if(group != null) {
          for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                  // Checked visible rows lose their stored value through ClearFieldValue. Unlike
                  // ZeroSelected and DefaultSelected, this path has no read-only check.
                  if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
              {
                  device.ClearFieldValue(field);
              }
                  else
                  device.SelectField(field, false);
              }
            }
          // Make sure all changes are made before updating the display again
          UpdateDataGrid(device, dataGridView);
        }
      }
    }

    /// <summary>
    /// This function formats the highlighted fields in a text format that may be
    /// pasted back into the configuration editor (treated all lines as being with the same
    /// device group).
    /// String is format is: [RegisterName]\t[Code]\t[Value]\n (for all lines)
    /// </summary>
    /// <returns>Selected string</returns>
    public static String GetHighlightedString(Device device, DataGridView dataGridView)
    {
      StringBuilder copyText = new StringBuilder();
      DeviceGroup group;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

          if(group != null) {
            // Builds one line for each visible row that has a highlighted cell and a stored value:
            // the name, a tab, the raw value in decimal, a tab, then the value text. Rows with no
            // stored value add nothing.
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                for (int j = 0; j < dataGridView.Rows[i].Cells.Count; j++)
                {
                  if (dataGridView.Rows[i].Cells[j].Selected)
                  {
                    DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                  if(device.GetFieldValue(field, out int value)) {
                    var valueString = field.ToValueString(value);
                    // Value text that contains a comma is wrapped in double quotes, so 1,5 becomes
                    // "1,5".
                    if (valueString.Contains(','))
                      valueString = "\"" + valueString + "\"";
                    // AppendLine ends each line with Environment.NewLine, so on Windows the lines
                    // are separated by CR LF.
                    copyText.AppendLine(String.Format("{0}\t{1}\t{2}", field.Name, value, valueString));
                  }
                  break;
                  }
                }
              }
            }
          }
      }
      return copyText.ToString();
    }

    public static List<DeviceLocation> GetReadSelectedList(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      List<DeviceLocation> lst = new List<DeviceLocation>();
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);

          if(group != null) {
            // Collects a DeviceLocation for each checked visible row. As a side effect, it sets
            // the device selection to match: checked rows are selected and unchecked visible rows
            // are deselected. Hidden rows are neither listed nor changed.
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                  if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                {
                  DeviceLocation newLoc = new DeviceLocation(group, field);
                  device.SelectField(field, true);
                  lst.Add(newLoc);
                }
                else
                  device.SelectField(field, false);
              }
            }
          }
      }
      return lst;
    }

    public static List<DeviceLocation> GetWriteSelectedList(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      List<DeviceLocation> lst = new List<DeviceLocation>();
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);
        int selectIndex = getSelectIndex(dataGridView);
        int codeIndex = getCodeIndex(dataGridView);
          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                DeviceField field = device.FindField(group, dataGridView.Rows[i].Cells[nameIndex].Value.ToString());
                  if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                  {
                    // A checked row is listed only if it holds a value and its code cell is not
                    // locked. A checked row that fails either test is left out but keeps its
                    // device selection. The int value is cast to uint bit for bit, so -1 becomes
                    // 4294967295.
                    if (device.GetFieldValue(field, out int value) && !dataGridView.Rows[i].Cells[codeIndex].ReadOnly)
                      {
                        DeviceLocation newLoc = new DeviceLocation(group, field, (uint)value);
                        device.SelectField(field, true);
                        lst.Add(newLoc);
                      }
                  } else
                    device.SelectField(field, false);
              }
            }
          }
      }
      return lst;
    }

    /// <summary>
    /// This returns the number of items selected in the device group.
    /// Note: Currently, this is O(n) to the size of the group.
    /// An alternative algorithm would be faster when the number selected is fewer than
    /// the group size, but there is a tradeoff of the overhead if the group size is small.
    /// </summary>
    /// <param name="device">Current device being used (provides access to all groups)</param>
    /// <param name="dataGridView">Datagrid with the selected groups</param>
    /// <returns>Number of groups with the selected status set to true.</returns>
    public static int GetSelectedCount(Device device, DataGridView dataGridView)
    {
      DeviceGroup group;
      int retVal = 0;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int selectIndex = getSelectIndex(dataGridView);

          if(group != null) {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
              if (dataGridView.Rows[i].Visible)
              {
                  // The count reflects the grid's visible checkboxes, not the device's selection
                  // flags. Hidden rows are never counted even if their box is checked.
                  if (dataGridView.Rows[i].Cells[selectIndex].Value != null && (bool)dataGridView.Rows[i].Cells[selectIndex].Value)
                  retVal++;
              }
            }
          }
      }
      return retVal;
    }

    /// <summary>
    /// This gets the edited field type.  Used when driving device write methods, so a default
    /// value will be returned in invalid circumstances.
    /// </summary>
    /// <param name="device"></param>
    /// <param name="dataGridView"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public static DeviceLocation GetEditedField(Device device, DataGridView dataGridView, DataGridViewCellEventArgs e)
    {
      DeviceGroup group;
      DeviceLocation retVal = null;
      group = getGroup(dataGridView);

      if (group != null)
      {
        int nameIndex = getNameIndex(dataGridView);

          if(group != null) {
            // Returns null when the group is missing or the edited field has no stored value.
            // Otherwise it returns a location carrying the value cast to uint, with the field
            // found through the row's name cell.
            if(device.GetFieldValue(device.FindField(group, dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value.ToString()), out int value)) {
              retVal = new DeviceLocation(group, device.FindField(group, dataGridView.Rows[e.RowIndex].Cells[nameIndex].Value.ToString()), (uint)value);
            }
          }
      }
        return retVal;
    }

    /// <summary>
    /// Sorts rows ascending by the zero-padded display-order text written in LoadDataGrid, then
    /// scrolls to the first visible row. Grids without a DisplayOrder column are left as they are.
    /// </summary>
    public static void SortToDisplayOrder(DataGridView dataGridView)
    {
      int displayOrderIndex = getDisplayOrderIndex(dataGridView);

      if (displayOrderIndex >= 0)
      {
        dataGridView.Sort(dataGridView.Columns[displayOrderIndex], System.ComponentModel.ListSortDirection.Ascending);
        for (int i = 0; i < dataGridView.Rows.Count; i++)
        {
          if (dataGridView.Rows[i].Visible)
          {
            dataGridView.FirstDisplayedScrollingRowIndex = i;
            break;
          }
        }
      }
    }
    //
    // Getters and setters for storage values
    //
    public static DeviceGroup getGroup (DataGridView dataGridView)
    {
      // Returns null when the Tag is null or no group was stored; the group-based methods above
      // treat null as a signal to do nothing.
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = null;
      if (dictionary != null)
        dictionary.TryGetValue("DeviceGroup", out retValue);
      return (DeviceGroup)retValue;
    }
    /// <summary>
    /// Stores into the dictionary that LoadDataGrid creates. This setter and the others below do
    /// nothing while the Tag is null.
    /// </summary>
    private static void setGroup(DataGridView dataGridView, DeviceGroup group)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if(dictionary != null)
        dictionary["DeviceGroup"] = group;
    }
    /// <summary>
    /// The -1 start value is replaced by TryGetValue's out argument, so this getter relies on
    /// LoadDataGrid having stored a SelectColumn entry; the other required-column getters work the
    /// same way.
    /// </summary>
    private static int getSelectIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
        dictionary.TryGetValue("SelectColumn", out retValue);
      return (int)retValue;
    }
    private static void setSelectIndex(DataGridView dataGridView, int selectColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["SelectColumn"] = selectColumn ;
    }
    private static int getAddressIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
      dictionary.TryGetValue("AddressColumn", out retValue);
      return (int)retValue;
    }
    private static void setAddressIndex(DataGridView dataGridView, int addressColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["AddressColumn"] = addressColumn;
    }
    private static int getNameIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
        dictionary.TryGetValue("NameColumn", out retValue);
      return (int)retValue;
    }
    private static void setNameIndex(DataGridView dataGridView, int nameColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["NameColumn"] = nameColumn;
    }
    /// <summary>
    /// Unlike the required-column getters, this returns -1 when no LongName column was found.
    /// Callers test for -1 before using the index.
    /// </summary>
    private static int getLongNameIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue;
      int intValue = -1;
      if (dictionary != null) {
        if(dictionary.TryGetValue("LongNameColumn", out retValue)) {
          intValue = (int)retValue;
        }
      }
      return intValue;
    }
    private static void setLongNameIndex(DataGridView dataGridView, int descriptionColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["LongNameColumn"] = descriptionColumn;
    }
    private static int getCodeIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
        dictionary.TryGetValue("CodeColumn", out retValue);
      return (int)retValue;
    }
    private static void setCodeIndex(DataGridView dataGridView, int codeColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["CodeColumn"] = codeColumn;
    }
    private static int getValueIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
        dictionary.TryGetValue("ValueColumn", out retValue);
      return (int)retValue;
    }
    private static void setValueIndex(DataGridView dataGridView, int valueColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["ValueColumn"] = valueColumn;
    }
    private static int getUnitsIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = -1;
      if (dictionary != null)
        dictionary.TryGetValue("UnitsColumn", out retValue);
      return (int)retValue;
    }
    private static void setUnitsIndex(DataGridView dataGridView, int unitsColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["UnitsColumn"] = unitsColumn;
    }
    /// <summary>
    /// Returns -1 when the grid has no DisplayOrder column, which SortToDisplayOrder checks before
    /// sorting.
    /// </summary>
    private static int getDisplayOrderIndex(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue;
      int intValue = -1;
      if (dictionary != null) {
        if(dictionary.TryGetValue("DisplayOrderColumn", out retValue)) {
          intValue = (int)retValue;
        }
      }
      return intValue;
    }
    private static void setDisplayOrderIndex(DataGridView dataGridView, int displayOrderColumn)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["DisplayOrderColumn"] = displayOrderColumn;
    }
    /// <summary>
    /// This flag and the other display flags below are stored by LoadDataGrid and read by
    /// UpdateDataGridVisibility to choose visible columns.
    /// </summary>
    private static bool getShowLocationName(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = false;
      if (dictionary != null)
        dictionary.TryGetValue("ShowLocationName", out retValue);
      return (bool)retValue;
    }
    private static void setShowLocationName(DataGridView dataGridView, bool value)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["ShowLocationName"] = value;
    }
    private static bool getShowFieldName(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = false;
      if (dictionary != null)
        dictionary.TryGetValue("ShowFieldName", out retValue);
      return (bool)retValue;
    }
    private static void setShowFieldName(DataGridView dataGridView, bool value)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["ShowFieldName"] = value;
    }
    private static bool getShowFieldDescription(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = false;
      if (dictionary != null)
        dictionary.TryGetValue("ShowFieldDescription", out retValue);
      return (bool)retValue;
    }
    private static void setShowFieldDescription(DataGridView dataGridView, bool value)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["ShowFieldDescription"] = value;
    }
    private static bool getValuesAsControls(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = false;
      if (dictionary != null)
        dictionary.TryGetValue("ValuesAsControls", out retValue);
      return (bool)retValue;
    }
    private static void setValuesAsControls(DataGridView dataGridView, bool value)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["ValuesAsControls"] = value;
    }
    /// <summary>
    /// Public so that the form can set the search text before calling UpdateDataGridVisibility.
    /// With no SearchText entry, TryGetValue yields null, which the visibility test treats like
    /// blank text, so no rows are hidden by search.
    /// </summary>
    public static String getSearchText(DataGridView dataGridView)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      Object retValue = String.Empty;
      if (dictionary != null)
        dictionary.TryGetValue("SearchText", out retValue);
      return (String)retValue;
    }
    /// <summary>
    /// Only stores the text; rows change only when UpdateDataGridVisibility next runs.
    /// </summary>
    public static void setSearchText(DataGridView dataGridView, String value)
    {
      var dictionary = (Dictionary<String, Object>)dataGridView.Tag;
      if (dictionary != null)
        dictionary["SearchText"] = value;
    }
  }
}
