using System;
using System.Collections.Generic;

namespace Weldetec.Devices
{
    /// <summary>
    /// A device's register map as groups of fields, with the value and selection state of each
    /// field kept in memory. Reading and writing the part itself is left to the caller, through the
    /// DeviceLocation lists that MemoryGridSupport builds.
    /// </summary>
    public class Device
    {
        private Dictionary<DeviceField, int> values = new Dictionary<DeviceField, int>();
        private Dictionary<DeviceField, bool> selections = new Dictionary<DeviceField, bool>();

        public Device()
        {
            Groups = new List<DeviceGroup>();
            CodeDisplayBase = 16;
        }

        public List<DeviceGroup> Groups { get; private set; }

        /// <summary>
        /// The base codes are shown in: 16 for "0x" hex, 10 for decimal.
        /// </summary>
        public int CodeDisplayBase { get; set; }

        public int GetCodeDisplayBase()
        {
            return CodeDisplayBase;
        }

        public DeviceGroup FindGroup(string name)
        {
            return Groups.Find(group => String.Equals(group.Name, name));
        }

        public DeviceField FindField(DeviceGroup group, string name)
        {
            return group.Fields.Find(field => String.Equals(field.Name, name));
        }

        /// <summary>
        /// Returns false when no value is stored for the field.
        /// </summary>
        public bool GetFieldValue(DeviceField field, out int value)
        {
            return values.TryGetValue(field, out value);
        }

        public void SetFieldValue(DeviceField field, int value, bool select)
        {
            values[field] = value;
            selections[field] = select;
        }

        /// <summary>
        /// Forgets both the value and the selection state.
        /// </summary>
        public void RemoveFieldValue(DeviceField field)
        {
            values.Remove(field);
            selections.Remove(field);
        }

        /// <summary>
        /// Forgets the value but keeps the selection state.
        /// </summary>
        public void ClearFieldValue(DeviceField field)
        {
            values.Remove(field);
        }

        /// <summary>
        /// Returns false when the field has no selection state; selected is then left as it was.
        /// </summary>
        public bool IsFieldSelected(DeviceField field, ref bool selected)
        {
            bool state;
            if (!selections.TryGetValue(field, out state)) return false;
            selected = state;
            return true;
        }

        public void SelectField(DeviceField field, bool select)
        {
            selections[field] = select;
        }
    }
}
