namespace Weldetec.Devices
{
    /// <summary>
    /// A field to read from the part, or, with a value, to write to it.
    /// </summary>
    public class DeviceLocation
    {
        public DeviceLocation(DeviceGroup group, DeviceField field)
        {
            Group = group;
            Field = field;
        }

        public DeviceLocation(DeviceGroup group, DeviceField field, uint value)
        {
            Group = group;
            Field = field;
            Value = value;
        }

        public DeviceGroup Group { get; private set; }
        public DeviceField Field { get; private set; }
        public uint Value { get; private set; }
    }
}
