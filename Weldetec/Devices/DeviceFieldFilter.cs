namespace Weldetec.Devices
{
    /// <summary>
    /// A field passes when (RequiredMask &amp; DisplayGroup) == RequiredFlags and it shares a bit
    /// with OptionalMask.
    /// </summary>
    public class DeviceFieldFilter
    {
        public string Name { get; set; }
        public int VisibilityLevel { get; set; }
        public int RequiredMask { get; set; }
        public int RequiredFlags { get; set; }
        public int OptionalMask { get; set; }
    }
}
