/*
 * Exposes a tool strip item to scripts, but only a ToolStripMenuItem responds: its Checked state
 * is the value written and read. Any other item type, or a null item, ignores writes and reads
 * back an empty string, 0 or false. String writes use the same true and false word lists as
 * ControlScriptDataSource, and any other word leaves Checked unchanged. Numeric writes treat
 * nonzero as checked. Each setter ends with Application.DoEvents, so menu changes are processed
 * before the script continues.
 */
using System;
using System.Windows.Forms;

namespace Weldetec.Script
{
    public class ToolStripItemScriptDataSource : ScriptDataSource
    {
        private ToolStripItem dataSource;

        public ToolStripItemScriptDataSource(ToolStripItem source)
        {
            dataSource = source;
        }

        // ScriptSink methods
        public override void SetString(string value)
        {
            if (dataSource is ToolStripMenuItem)
            {
                // Words match without regard to case, while "1" and "0" must match exactly; "on"
                // or an empty string changes nothing.
                if (string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "enable", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "select", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(value, "1"))
                    ((ToolStripMenuItem)dataSource).Checked = true;
                else if (string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "no", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disable", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "disabled", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "unselect", StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(value, "0"))
                    ((ToolStripMenuItem)dataSource).Checked = false;
            }
            Application.DoEvents();
        }

        public override void SetInteger(int value)
        {
            if (dataSource is ToolStripMenuItem)
            {
                if (value != 0)
                    ((ToolStripMenuItem)dataSource).Checked = true;
                else
                    ((ToolStripMenuItem)dataSource).Checked = false;
            }
            Application.DoEvents();
        }

        public override void SetDouble(double value)
        {
            if (dataSource is ToolStripMenuItem)
            {
                // The double is compared with zero directly, so 0.1 checks the item, and NaN
                // checks it too because NaN != 0 is true.
                if (value != 0)
                    ((ToolStripMenuItem)dataSource).Checked = true;
                else
                    ((ToolStripMenuItem)dataSource).Checked = false;
            }
            Application.DoEvents();
        }

        public override void SetBoolean(bool value)
        {
            if (dataSource is ToolStripMenuItem)
                ((ToolStripMenuItem)dataSource).Checked = value;
            Application.DoEvents();
        }

        // ScriptSource methods
        public override string GetString()
        {
            // The lowercase "true" and "false" returned here are both accepted back by SetString.
            if (dataSource is ToolStripMenuItem)
            {
                if (((ToolStripMenuItem)dataSource).Checked)
                    return "true";
                else
                    return "false";
            }
            return string.Empty;
        }
        public override double GetDouble()
        {
            // Returns 0 whatever the item's state; GetInteger gives 1 or 0 for a checked or
            // unchecked menu item instead.
            return 0;
        }
        public override int GetInteger()
        {
            if (dataSource is ToolStripMenuItem)
            {
                if (((ToolStripMenuItem)dataSource).Checked)
                    return 1;
                else
                    return 0;
            }
            return 0;
        }
        public override bool GetBoolean()
        {
            if (dataSource is ToolStripMenuItem)
            {
                if (((ToolStripMenuItem)dataSource).Checked)
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}
