/*
 * Holds a communication device name, the supply values Vcc and Icc, and a set of name/value
 * attributes, and renders them as a "Communication Setup" text block. Attributes are added through
 * AddAttribute and printed by GetText in insertion order.
 */
using System.Collections.Generic;
using System.Text;

namespace Weldetec.Support
{
    [System.Serializable]
    public class ReportCommunicationSetup
    {
        public List<CommunicationAttribute> Attributes;

        public ReportCommunicationSetup()
        {
            Attributes = new List<CommunicationAttribute>();
        }

        public string CommunicationDevice { get; set; }
        public double Vcc { get; set; }
        public double Icc { get; set; }

        public void AddAttribute(string name, string value)
        {
            Attributes.Add(new CommunicationAttribute(name, value));
        }

        public string GetText()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Communication Setup");
            sb.AppendLine(string.Format("  Communication device: {0}", CommunicationDevice));
            // The attributes block and its trailing blank line appear only when attributes exist.
            // The Vcc and Icc lines are always written after it.
            if (Attributes.Count > 0)
            {
                sb.AppendLine("  Attributes");
                foreach (var attribute in Attributes)
                    sb.AppendLine(string.Format("    {0} = {1}", attribute.Name, attribute.Value));
                sb.AppendLine();
            }
            // The doubles are formatted with the current culture, so 3.3 may print as "3,3" under
            // some locales. The unit words are fixed text, and nothing converts the values.
            sb.AppendLine(string.Format("  Vcc: {0} Volts", Vcc));
            sb.AppendLine(string.Format("  Icc: {0} Milliamps", Icc));

            return sb.ToString();
        }

        [System.Serializable]
        public class CommunicationAttribute
        {
            public CommunicationAttribute()
            {
            }

            public CommunicationAttribute(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
