namespace Weldetec.Devices
{
    /// <summary>
    /// One choice of an enumerated field; its index in PossibleValues is its value.
    /// </summary>
    public class DeviceFieldEnumeration
    {
        public DeviceFieldEnumeration(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
