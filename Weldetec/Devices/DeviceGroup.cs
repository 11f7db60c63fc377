using System.Collections.Generic;

namespace Weldetec.Devices
{
    /// <summary>
    /// A named set of fields with the filters that pick which of them a grid shows.
    /// </summary>
    public class DeviceGroup
    {
        public DeviceGroup(string name)
        {
            Name = name;
            Fields = new List<DeviceField>();
            Filters = new List<DeviceFieldFilter>();
        }

        public string Name { get; set; }
        public List<DeviceField> Fields { get; private set; }
        public List<DeviceFieldFilter> Filters { get; private set; }
        /// <summary>
        /// Index into Filters used when no filter is named; an index past the list means none.
        /// </summary>
        public int DefaultFilter { get; set; }
        /// <summary>
        /// Bits in a location as the part holds it, and as a user below level 0 is shown it.
        /// </summary>
        public int ActualWidth { get; set; }
        public int DisplayWidth { get; set; }
    }
}
