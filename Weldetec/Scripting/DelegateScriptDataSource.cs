using System;
using Weldetec.Script;

namespace Weldetec.Scripting
{
    public delegate int GetIntegerValueDelegate();
    public delegate void SetIntegerValueDelegate(int value);
    public delegate bool GetBooleanValueDelegate();
    public delegate void SetBooleanValueDelegate(bool value);
    public delegate double GetDoubleValueDelegate();
    public delegate void SetDoubleValueDelegate(double value);
    public delegate string GetStringValueDelegate();
    public delegate void SetStringValueDelegate(string value);

    /// <summary>
    /// Exposes a getter and/or a setter of integers to scripts, converted the way
    /// ControlScriptDataSource converts a NumericUpDown. Without a getter it reads as 0; without a
    /// setter writes are ignored.
    /// </summary>
    public class IntegerDelegateScriptDataSource : ScriptDataSource
    {
        private GetIntegerValueDelegate getter;
        private SetIntegerValueDelegate setter;

        public IntegerDelegateScriptDataSource(GetIntegerValueDelegate source) : this(source, null) { }
        public IntegerDelegateScriptDataSource(SetIntegerValueDelegate sink) : this(null, sink) { }
        public IntegerDelegateScriptDataSource(GetIntegerValueDelegate source, SetIntegerValueDelegate sink)
        {
            getter = source;
            setter = sink;
        }

        public override void SetString(string value) { SetInteger(Convert.ToInt32(value)); }
        public override void SetInteger(int value) { if (setter != null) setter(value); }
        public override void SetDouble(double value) { SetInteger(Convert.ToInt32(value)); }
        public override void SetBoolean(bool value) { SetInteger(Convert.ToInt32(value)); }

        public override string GetString() { return GetInteger().ToString(); }
        public override double GetDouble() { return GetInteger(); }
        public override int GetInteger() { return getter != null ? getter() : 0; }
        public override bool GetBoolean() { return GetInteger() != 0; }
    }

    /// <summary>
    /// Exposes a getter and/or a setter of booleans to scripts, converted the way
    /// ControlScriptDataSource converts a CheckBox. Without a getter it reads as false; without a
    /// setter writes are ignored.
    /// </summary>
    public class BooleanDelegateScriptDataSource : ScriptDataSource
    {
        private GetBooleanValueDelegate getter;
        private SetBooleanValueDelegate setter;

        public BooleanDelegateScriptDataSource(GetBooleanValueDelegate source) : this(source, null) { }
        public BooleanDelegateScriptDataSource(SetBooleanValueDelegate sink) : this(null, sink) { }
        public BooleanDelegateScriptDataSource(GetBooleanValueDelegate source, SetBooleanValueDelegate sink)
        {
            getter = source;
            setter = sink;
        }

        /// <summary>
        /// Only the words a CheckBox takes change the value; any other text is ignored.
        /// </summary>
        public override void SetString(string value)
        {
            if (IsWordFor(value, true))
                SetBoolean(true);
            else if (IsWordFor(value, false))
                SetBoolean(false);
        }
        public override void SetInteger(int value) { SetBoolean(value != 0); }
        public override void SetDouble(double value) { SetBoolean(value != 0); }
        public override void SetBoolean(bool value) { if (setter != null) setter(value); }

        public override string GetString() { return GetBoolean() ? "true" : "false"; }
        public override double GetDouble() { return GetInteger(); }
        public override int GetInteger() { return GetBoolean() ? 1 : 0; }
        public override bool GetBoolean() { return getter != null && getter(); }

        /// <summary>
        /// The words ControlScriptDataSource takes for a check state: true, yes, enable, select or
        /// 1; false, no, disable, disabled, unselect or 0. Case is ignored but for the digits.
        /// </summary>
        internal static bool IsWordFor(string value, bool state)
        {
            string[] words = state ? new[] { "true", "yes", "enable", "select" } : new[] { "false", "no", "disable", "disabled", "unselect" };
            if (string.Equals(value, state ? "1" : "0")) return true;
            foreach (string word in words)
                if (string.Equals(value, word, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
    }

    /// <summary>
    /// Exposes a getter and/or a setter of doubles to scripts. Without a getter it reads as 0;
    /// without a setter writes are ignored.
    /// </summary>
    public class DoubleDelegateScriptDataSource : ScriptDataSource
    {
        private GetDoubleValueDelegate getter;
        private SetDoubleValueDelegate setter;

        public DoubleDelegateScriptDataSource(GetDoubleValueDelegate source) : this(source, null) { }
        public DoubleDelegateScriptDataSource(SetDoubleValueDelegate sink) : this(null, sink) { }
        public DoubleDelegateScriptDataSource(GetDoubleValueDelegate source, SetDoubleValueDelegate sink)
        {
            getter = source;
            setter = sink;
        }

        public override void SetString(string value) { SetDouble(Convert.ToDouble(value)); }
        public override void SetInteger(int value) { SetDouble(value); }
        public override void SetDouble(double value) { if (setter != null) setter(value); }
        public override void SetBoolean(bool value) { SetDouble(value ? 1 : 0); }

        public override string GetString() { return GetDouble().ToString(); }
        public override double GetDouble() { return getter != null ? getter() : 0; }
        /// <summary>
        /// Truncates toward zero, so 2.9 reads as 2.
        /// </summary>
        public override int GetInteger() { return (int)GetDouble(); }
        public override bool GetBoolean() { return GetInteger() != 0; }
    }

    /// <summary>
    /// Exposes a getter and/or a setter of text to scripts, converted the way
    /// ControlScriptDataSource converts a TextBox. Without a getter it reads as empty; without a
    /// setter writes are ignored.
    /// </summary>
    public class StringDelegateScriptDataSource : ScriptDataSource
    {
        private GetStringValueDelegate getter;
        private SetStringValueDelegate setter;

        public StringDelegateScriptDataSource(GetStringValueDelegate source) : this(source, null) { }
        public StringDelegateScriptDataSource(SetStringValueDelegate sink) : this(null, sink) { }
        public StringDelegateScriptDataSource(GetStringValueDelegate source, SetStringValueDelegate sink)
        {
            getter = source;
            setter = sink;
        }

        public override void SetString(string value) { if (setter != null) setter(value); }
        public override void SetInteger(int value) { SetString(value.ToString()); }
        public override void SetDouble(double value) { SetString(value.ToString()); }
        public override void SetBoolean(bool value) { SetString(value ? "true" : "false"); }

        public override string GetString() { return getter != null ? getter() : string.Empty; }
        /// <summary>
        /// Unparsable text reads as NaN here and as 0 in GetInteger, as for a TextBox.
        /// </summary>
        public override double GetDouble()
        {
            double value;
            return double.TryParse(GetString(), out value) ? value : double.NaN;
        }
        public override int GetInteger()
        {
            int value;
            return int.TryParse(GetString(), out value) ? value : 0;
        }
        public override bool GetBoolean() { return BooleanDelegateScriptDataSource.IsWordFor(GetString(), true); }
    }
}
