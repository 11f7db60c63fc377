/*
 * Lets scripts read and write a Windows Forms control as a string, integer, double or boolean. For
 * each call it picks the property that fits the control's runtime type: Value for NumericUpDown,
 * Checked for CheckBox and RadioButton, the selection for ComboBox and TabControl, and Text for
 * TextBox and any other control. Types are tested in a fixed order that ends with the generic
 * Control branch, so a new specific type has to be inserted before that branch. Every setter ends
 * with Application.DoEvents, so the control's events and repaint are processed before the script
 * continues. With a null control, setters change nothing and getters return an empty string, 0 or
 * false.
 */
using System;
using System.Windows.Forms;

namespace Weldetec.Script
{
    public class ControlScriptDataSource : ScriptDataSource
    {
        private Control dataSource;

        public ControlScriptDataSource(Control source)
        {
            dataSource = source;
        }

        // ScriptSink methods
        public override void SetString(string value)
        {
            // Convert.ToDecimal parses with the current culture and throws FormatException for
            // non-numeric text. The NumericUpDown rejects a value outside Minimum to Maximum with
            // ArgumentOutOfRangeException. Neither exception is caught here.
            if (dataSource is NumericUpDown)
                ((NumericUpDown)dataSource).Value = Convert.ToDecimal(value);
            else if (dataSource is CheckBox)
            {
                // Words match without regard to case, but "1" and "0" must match exactly; a value
                // in neither list, such as "on" or an empty string, leaves Checked as it was.
                if (string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "enable", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "select", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "1"))
                    ((CheckBox)dataSource).Checked = true;
                else if (string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "no", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disable", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disabled", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "unselect", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "0"))
                    ((CheckBox)dataSource).Checked = false;
            }
            else if (dataSource is RadioButton)
            {
                // Setting Checked to true on an auto-check radio button makes Windows Forms clear
                // the other radio buttons in its container, so one script write can change several
                // controls.
                if (string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "enable", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "select", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "1"))
                    ((RadioButton)dataSource).Checked = true;
                else if (string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "no", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disable", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disabled", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "unselect", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "0"))
                    ((RadioButton)dataSource).Checked = false;
            }
            else if (dataSource is ComboBox)
                ((ComboBox)dataSource).SelectedItem = value;
            else if (dataSource is TabControl)
            {
                // Selects the first page whose caption matches value, ignoring case; with no match
                // the current tab stays selected.
                TabControl tabs = (TabControl)dataSource;
                for (int i = 0; i < tabs.TabPages.Count; i++)
                    if (string.Equals(tabs.TabPages[i].Text, value, StringComparison.OrdinalIgnoreCase))
                    {
                        tabs.SelectedIndex = i;
                        break;
                    }
            }
            else if (dataSource is TextBox)
            {
                // A read-only text box is left untouched; the generic branch below has no such
                // check.
                if (!((TextBox)dataSource).ReadOnly)
                    ((TextBox)dataSource).Text = value;
            }
            else if (dataSource != null)
                dataSource.Text = value;
            Application.DoEvents();
        }
        public override void SetInteger(int value)
        {
            if (dataSource is NumericUpDown)
                ((NumericUpDown)dataSource).Value = Convert.ToDecimal(value);
            else if (dataSource is CheckBox)
            {
                // Any nonzero value checks the box, e.g. 5 or -1, and only 0 unchecks it.
                if (value != 0)
                    ((CheckBox)dataSource).Checked = true;
                else
                    ((CheckBox)dataSource).Checked = false;
            }
            else if (dataSource is RadioButton)
            {
                if (value != 0)
                    ((RadioButton)dataSource).Checked = true;
                else
                    ((RadioButton)dataSource).Checked = false;
            }
            else if (dataSource is ComboBox)
            {
                // An index out of range is ignored: with three items, 3 or -1 changes nothing,
                // while 2 selects the last item.
                if ((value >= 0) && (value < ((ComboBox)dataSource).Items.Count))
                    ((ComboBox)dataSource).SelectedIndex = value;
            }
            else if (dataSource is TabControl)
            {
                TabControl tabs = (TabControl)dataSource;
                if ((value >= 0) && (value < tabs.TabPages.Count))
                    tabs.SelectedIndex = value;
            }
            else if (dataSource is TextBox)
            {
                if (!((TextBox)dataSource).ReadOnly)
                    ((TextBox)dataSource).Text = value.ToString();
            }
            else if (dataSource != null)
                dataSource.Text = value.ToString();
            Application.DoEvents();
        }

        public override void SetDouble(double value)
        {
            // Convert.ToDecimal throws OverflowException for NaN, infinities or magnitudes beyond
            // the range of decimal.
            if (dataSource is NumericUpDown)
                ((NumericUpDown)dataSource).Value = Convert.ToDecimal(value);
            else if (dataSource is CheckBox)
            {
                if (value != 0)
                    ((CheckBox)dataSource).Checked = true;
                else
                    ((CheckBox)dataSource).Checked = false;
            }
            else if (dataSource is RadioButton)
            {
                if (value != 0)
                    ((RadioButton)dataSource).Checked = true;
                else
                    ((RadioButton)dataSource).Checked = false;
            }
            else if (dataSource is ComboBox)
            {
                // The range test runs on the double before the cast truncates it, so with three
                // items 2.9 selects index 2 and -0.5 is ignored; NaN fails both comparisons and is
                // ignored too.
                if ((value >= 0) && (value < ((ComboBox)dataSource).Items.Count))
                    ((ComboBox)dataSource).SelectedIndex = (int)value;
            }
            else if (dataSource is TabControl)
            {
                TabControl tabs = (TabControl)dataSource;
                if ((value >= 0) && (value < tabs.TabPages.Count))
                    tabs.SelectedIndex = (int)value;
            }
            else if (dataSource is TextBox)
            {
                if (!((TextBox)dataSource).ReadOnly)
                    ((TextBox)dataSource).Text = value.ToString();
            }
            else if (dataSource != null)
                dataSource.Text = value.ToString();
            Application.DoEvents();
        }

        public override void SetBoolean(bool value)
        {
            // true sets the value to 1 and false sets it to 0; ComboBox, TabControl, TextBox and
            // other controls are not changed by a boolean write.
            if (dataSource is NumericUpDown)
                ((NumericUpDown)dataSource).Value = Convert.ToDecimal(value);
            else if (dataSource is CheckBox)
                ((CheckBox)dataSource).Checked = value;
            else if (dataSource is RadioButton)
                ((RadioButton)dataSource).Checked = value;
            Application.DoEvents();
        }

        // ScriptSource methods
        public override string GetString()
        {
            // The decimal value is formatted with the current culture.
            if (dataSource is NumericUpDown)
                return ((NumericUpDown)dataSource).Value.ToString();
            else if (dataSource is CheckBox)
            {
                // The lowercase "true" and "false" returned here are both accepted back by
                // SetString.
                if (((CheckBox)dataSource).Checked)
                    return "true";
                else
                    return "false";
            }
            else if (dataSource is RadioButton)
            {
                if (((RadioButton)dataSource).Checked)
                    return "true";
                else
                    return "false";
            }
            else if (dataSource is ComboBox)
                return (string)((ComboBox)dataSource).SelectedItem;
            else if (dataSource is TabControl)
                return ((TabControl)dataSource).SelectedTab.Text;
            else if (dataSource is TextBox)
                return ((TextBox)dataSource).Text;
            else if (dataSource != null)
                return dataSource.Text;
            // Reached only when the control is null.
            return string.Empty;
        }

        public override double GetDouble()
        {
            // Only NumericUpDown is read as a number directly. A check box, combo box or tab
            // control falls through to the generic branch, which parses its caption or text and
            // yields NaN unless that text is a number.
            if (dataSource is NumericUpDown)
                return (double)((NumericUpDown)dataSource).Value;
            else if (dataSource is TextBox)
            {
                double value;
                // Text that cannot be parsed gives NaN here, whereas GetInteger gives 0; TryParse
                // uses the current culture.
                if (double.TryParse(((TextBox)dataSource).Text, out value) == false)
                    return double.NaN;
                else
                    return value;
            }
            else if (dataSource != null)
            {
                double value;
                if (double.TryParse(dataSource.Text, out value) == false)
                    return double.NaN;
                else
                    return value;
            }
            // Reached only when the control is null.
            return 0;
        }
        public override int GetInteger()
        {
            // The decimal-to-int cast truncates toward zero, so 2.7 reads as 2 and -2.7 as -2; a
            // combo box with nothing selected reads as -1.
            if (dataSource is NumericUpDown)
                return (int)((NumericUpDown)dataSource).Value;
            else if (dataSource is CheckBox)
            {
                if (((CheckBox)dataSource).Checked)
                    return 1;
                else
                    return 0;
            }
            else if (dataSource is RadioButton)
            {
                if (((RadioButton)dataSource).Checked)
                    return 1;
                else
                    return 0;
            }
            else if (dataSource is ComboBox)
                return ((ComboBox)dataSource).SelectedIndex;
            else if (dataSource is TabControl)
                return ((TabControl)dataSource).SelectedIndex;
            else if (dataSource is TextBox)
            {
                int value;
                // int.TryParse rejects decimals, so the text "12.5" reads as 0, the same as empty
                // or invalid text.
                if (int.TryParse(((TextBox)dataSource).Text, out value) == false)
                    return 0;
                else
                    return value;
            }
            else if (dataSource != null)
            {
                int value;
                if (int.TryParse(dataSource.Text, out value) == false)
                    return 0;
                else
                    return value;
            }
            return 0;
        }
        public override bool GetBoolean()
        {
            // The value is truncated before the test, so 0.4 reads as false while 1.2 reads as
            // true.
            if (dataSource is NumericUpDown)
                return (((int)((NumericUpDown)dataSource).Value) != 0);
            else if (dataSource is CheckBox)
            {
                if (((CheckBox)dataSource).Checked)
                    return true;
                else
                    return false;
            }
            else if (dataSource is RadioButton)
            {
                if (((RadioButton)dataSource).Checked)
                    return true;
                else
                    return false;
            }
            else if (dataSource is TextBox)
            {
                // Only the five true words are recognised; any other text, including an empty
                // string, "false" or "on", reads as false.
                if (string.Equals(((TextBox)dataSource).Text, "true", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(((TextBox)dataSource).Text, "yes", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(((TextBox)dataSource).Text, "enable", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(((TextBox)dataSource).Text, "select", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(((TextBox)dataSource).Text, "1"))
                    return true;
                else
                    return false;
            }
            else if (dataSource != null)
            {
                if (string.Equals(dataSource.Text, "true", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(dataSource.Text, "yes", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(dataSource.Text, "enable", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(dataSource.Text, "select", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(dataSource.Text, "1"))
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}
