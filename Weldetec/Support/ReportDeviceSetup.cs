/*
 * Collects device setup settings as name/value pairs and renders them under a "Device Setup:"
 * heading, one indented "name = value" line each.
 */
using System.Collections.Generic;
using System.Text;

namespace Weldetec.Support
{
    [System.Serializable]
    public class ReportDeviceSetup
    {
        public List<DeviceSetupAttribute> Attributes;

        public ReportDeviceSetup()
        {
            Attributes = new List<DeviceSetupAttribute>();
        }

        /// <summary>
        /// Entries keep the order they were added, and duplicate names stay as separate lines.
        /// </summary>
        public void AddAttribute(string name, string value)
        {
            Attributes.Add(new DeviceSetupAttribute(name, value));
        }

        public string GetText()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Device Setup:");
            // No count check guards this loop, so with no attributes the result is only the
            // heading line.
            foreach (var attribute in Attributes)
                sb.AppendLine(string.Format("  {0} = {1}", attribute.Name, attribute.Value));

            return sb.ToString();
        }

        [System.Serializable]
        public class DeviceSetupAttribute
        {
            public DeviceSetupAttribute()
            {
            }

            public DeviceSetupAttribute(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
