using System;
using System.Collections.Generic;
using System.Text;

namespace Weldetec.Devices
{
    /// <summary>
    /// A field of a device group: where it lies (address and bits), its limits, how it is shown,
    /// and the text forms of its value. The code is the raw number ("0x" hex or decimal); the value
    /// is the choice's name for enumerated fields, false/true for true/false ones, and the decimal
    /// number otherwise.
    /// </summary>
    public class DeviceField
    {
        public DeviceField()
        {
            PossibleValues = new List<DeviceFieldEnumeration>();
        }

        public string Name { get; set; }
        public string LongName { get; set; }
        public string Description { get; set; }
        public string Units { get; set; }
        public string ValueDescription { get; set; }
        public uint Address { get; set; }
        public int StartBit { get; set; }
        public int StopBit { get; set; }
        public int MinimumValue { get; set; }
        public int MaximumValue { get; set; }
        public int DefaultValue { get; set; }
        /// <summary>
        /// A negative order sorts the field by its position in the group.
        /// </summary>
        public int DisplayOrder { get; set; }
        /// <summary>
        /// ARGB back colour of the row; 0 means none.
        /// </summary>
        public int DisplayColor { get; set; }
        /// <summary>
        /// Bit flags matched by the group's filters.
        /// </summary>
        public int DisplayGroup { get; set; }
        public int VisibilityLevel { get; set; }
        public int ReadOnlyLevel { get; set; }
        public DeviceFieldAccess Access { get; set; }
        public DeviceFieldType Type { get; set; }
        public DeviceFieldDescription FieldDescriptionType { get; set; }
        public List<DeviceFieldEnumeration> PossibleValues { get; private set; }

        public string ToCodeString(int value, int codeBase)
        {
            if (codeBase == 16)
                return "0x" + value.ToString("X");
            return value.ToString();
        }

        /// <summary>
        /// Reads "0x" hex or decimal; throws FormatException or OverflowException on other text.
        /// </summary>
        public int ParseCode(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToInt32(text.Substring(2), 16);
            return int.Parse(text);
        }

        public bool IsCodeValid(string text, ref string error)
        {
            return isValid(ParseCode, "code", text, ref error);
        }

        public string ToValueString(int value)
        {
            if (Type == DeviceFieldType.Enumerated && value >= 0 && value < PossibleValues.Count)
                return PossibleValues[value].Name;
            if (Type == DeviceFieldType.TrueFalse)
                return value != 0 ? "true" : "false";
            return value.ToString();
        }

        /// <summary>
        /// The inverse of ToValueString: a choice's name (any case) gives its index, "false" and
        /// "true" give 0 and 1, and anything else is read as a decimal number.
        /// </summary>
        public int ParseValue(string text)
        {
            text = text.Trim();
            if (Type == DeviceFieldType.Enumerated)
            {
                int index = PossibleValues.FindIndex(choice => String.Equals(choice.Name, text, StringComparison.OrdinalIgnoreCase));
                if (index >= 0) return index;
            }
            else if (Type == DeviceFieldType.TrueFalse)
            {
                if (String.Equals(text, "false", StringComparison.OrdinalIgnoreCase)) return 0;
                if (String.Equals(text, "true", StringComparison.OrdinalIgnoreCase)) return 1;
            }
            return int.Parse(text);
        }

        public bool IsValueValid(string text, ref string error)
        {
            return isValid(ParseValue, "value", text, ref error);
        }

        /// <summary>
        /// One "code = name" line per choice for enumerated and true/false fields; empty otherwise.
        /// </summary>
        public string GetCodeToolTips()
        {
            var sb = new StringBuilder();
            if (Type == DeviceFieldType.Enumerated || Type == DeviceFieldType.TrueFalse)
            {
                int count = Type == DeviceFieldType.TrueFalse ? 2 : PossibleValues.Count;
                for (int i = 0; i < count; i++)
                    sb.AppendLine(String.Format("{0} = {1}", i, ToValueString(i)));
            }
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// The allowed range with units for plain number fields; empty for fields with choices.
        /// </summary>
        public string GetValueToolTips()
        {
            if (Type == DeviceFieldType.Enumerated || Type == DeviceFieldType.TrueFalse)
                return String.Empty;
            return String.Format("Range: {0} to {1} {2}", MinimumValue, MaximumValue, Units).TrimEnd();
        }

        private bool isValid(Func<string, int> parse, string kind, string text, ref string error)
        {
            int value;
            try
            {
                value = parse(text);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                error = String.Format("\"{0}\" is not a valid {1} for {2}.", text, kind, Name);
                return false;
            }
            if (value < MinimumValue || value > MaximumValue)
            {
                error = String.Format("The {0} of {1} must lie between {2} and {3}.", kind, Name, MinimumValue, MaximumValue);
                return false;
            }
            return true;
        }
    }
}
