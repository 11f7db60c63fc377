/*
 * Connects the script engine to a Windows Forms application. Script files found in the given
 * folders become menu items, and a script picked from the menu or from a file dialog runs through
 * RunScript. RunScript turns compile errors and other exceptions into dialogs and returns an empty
 * result instead. The AddScripting overloads wrap controls, menu items, event handlers and getter
 * or setter delegates in adapter objects and register each one under a name for scripts to use.
 * The action and parameter overrides here end with Application.DoEvents, so the form handles
 * pending messages before the script continues. A parameter write also calls the optional refresh
 * delegate first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldetec.Scripting;

namespace Weldetec.Script
{
    public class ApplicationScriptPerformer : ScriptPerformer
    {
        // the refreshDisplay routine used by this class
        private RefreshDisplay refreshDisplay = null;

        /// <summary>
        /// Scans each folder in scriptPaths that exists for .cs and .vb files and adds one menu
        /// item per script name, after a separator, in the sorted key order of the dictionary;
        /// folders that do not exist are skipped, and when nothing is found the menu is left
        /// unchanged.
        /// </summary>
        public void AddScriptsToMenu(ToolStripMenuItem menu, string[] scriptPaths)
        {
            // collect the list of available scripts
            SortedDictionary<string, string> scripts = new SortedDictionary<string, string>();
            foreach (string path in scriptPaths)
                if (Directory.Exists(path))
                {
                    // The .vb pass runs after the .cs pass, so when Weld.cs and Weld.vb share a
                    // folder, the .vb path replaces the entry under key Weld; a later folder in
                    // scriptPaths likewise replaces an earlier folder's script of the same name.
                    AddFilesToScriptList(scripts, path, "*.cs");
                    AddFilesToScriptList(scripts, path, "*.vb");
                }

            // if any scripts were found then add a line separator
            if (scripts.Count > 0)
                menu.DropDownItems.Add(new ToolStripSeparator());

            // add the new script items after the separator
            foreach (KeyValuePair<string, string> script in scripts)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(script.Key, null, new EventHandler(scriptToolStripMenuItem_Click));
                // The full file path travels in Tag and the click handler reads it back to know
                // which script to run; the visible text is only the name.
                item.Tag = script.Value;
                menu.DropDownItems.Add(item);
            }
        }
        private void scriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The direct cast holds because this private handler is attached only to the items
            // built in AddScriptsToMenu.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // RunScript reports its own errors and returns an empty string after a failure, so the
            // results box appears only for a run that produced non-blank output.
            string result = RunScript((string)item.Tag);
            if (!string.IsNullOrWhiteSpace(result))
            {
                string file = Path.GetFileNameWithoutExtension((string)item.Tag);
                MessageBox.Show(null, result, string.Format("Results of Script \"{0}\"", file), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Adds every file matching pattern directly inside path, without searching subfolders,
        /// keyed by file name without extension, with the full path as the value.
        /// </summary>
        private void AddFilesToScriptList(SortedDictionary<string, string> scripts, string path, string pattern)
        {
            // add the list of scripts to the data
            string[] files = Directory.GetFiles(path, pattern);
            foreach (string file in files)
            {
                // Extract the name of the script (without the extension) to be used as the key.
                // Use this opportunity to prevent duplicates since the key must be unique.
                // With .cs and .vb files having the same root name could result in duplicate
                // keys, something that is rejected by the SortedDictionary class
                string[] chunks = file.Split(new char[] { '\\', Path.DirectorySeparatorChar });
                // Splitting on both '\\' and the platform separator leaves the bare file name as
                // the last chunk, e.g. C:\Scripts\Weld.Start.cs gives Weld.Start.cs, and cutting
                // at the last dot then yields the key Weld.Start, so only the final extension is
                // dropped.
                string key = chunks[chunks.Length - 1];
                key = key.Remove(key.LastIndexOf('.'));
                // The indexer is used instead of Add, so a repeated key overwrites the earlier
                // path instead of throwing.
                scripts[key] = file;
            }

        }

        /// <summary>
        /// Stores the delegate that SetParameterValue calls after each write; passing null turns
        /// the refresh off.
        /// </summary>
        public void SetRefreshDisplay(RefreshDisplay rd)
        {
            refreshDisplay = rd;
        }

        // action methods
        public void AddScriptingAction(string name, EventHandler handler)
        {
            // Wraps the handler so that performing the action calls it with a null sender and null
            // arguments, then registers the wrapper under name through the overload that takes it.
            AddScriptingAction(name, new EventHandlerScriptAction(handler));
        }

        // data sources
        public void AddScriptingDataSource(string name, Control control)
        {
            // Controls and tool strip items get separate adapters because each maps script values
            // onto different properties.
            AddScriptingDataSource(name, new ControlScriptDataSource(control));
        }
        public void AddScriptingDataSource(string name, ToolStripItem item)
        {
            AddScriptingDataSource(name, new ToolStripItemScriptDataSource(item));
        }

        // delegates
        public void AddScriptingDelegate(string name, GetIntegerValueDelegate sourceItem)
        {
            // Each delegate overload wraps the getter, the setter or both in the adapter for that
            // value type and registers it as a data source under name.
            AddScriptingDataSource(name, new IntegerDelegateScriptDataSource(sourceItem));
        }
        public void AddScriptingDelegate(string name, SetIntegerValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new IntegerDelegateScriptDataSource(sinkItem));
        }
        public void AddScriptingDelegate(string name, GetIntegerValueDelegate sourceItem,
                                                      SetIntegerValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new IntegerDelegateScriptDataSource(sourceItem, sinkItem));
        }
        public void AddScriptingDelegate(string name, GetBooleanValueDelegate sourceItem)
        {
            AddScriptingDataSource(name, new BooleanDelegateScriptDataSource(sourceItem));
        }
        public void AddScriptingDelegate(string name, SetBooleanValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new BooleanDelegateScriptDataSource(sinkItem));
        }

        public void AddScriptingDelegate(string name, GetBooleanValueDelegate sourceItem,
                                                      SetBooleanValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new BooleanDelegateScriptDataSource(sourceItem, sinkItem));
        }
        public void AddScriptingDelegate(string name, GetDoubleValueDelegate sourceItem)
        {
            AddScriptingDataSource(name, new DoubleDelegateScriptDataSource(sourceItem));
        }
        public void AddScriptingDelegate(string name, SetDoubleValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new DoubleDelegateScriptDataSource(sinkItem));
        }
        public void AddScriptingDelegate(string name, GetDoubleValueDelegate sourceItem,
                                                      SetDoubleValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new DoubleDelegateScriptDataSource(sourceItem, sinkItem));
        }
        public void AddScriptingDelegate(string name, GetStringValueDelegate sourceItem)
        {
            AddScriptingDataSource(name, new StringDelegateScriptDataSource(sourceItem));
        }
        public void AddScriptingDelegate(string name, SetStringValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new StringDelegateScriptDataSource(sinkItem));
        }
        public void AddScriptingDelegate(string name, GetStringValueDelegate sourceItem,
                                                      SetStringValueDelegate sinkItem)
        {
            AddScriptingDataSource(name, new StringDelegateScriptDataSource(sourceItem, sinkItem));
        }

        // run the script
        public override string RunScript(string scriptPath)
        {
            // run the script
            string result = string.Empty;
            // Only failures are caught: a compile error is listed in the modal ScriptErrorsForm,
            // any other exception appears in a message box titled with the script's file name, and
            // in both cases string.Empty is returned.
            try
            {
                result = base.RunScript(scriptPath);
            }
            catch (ScriptCompileErrorException exception)
            {
                // This catch must stay ahead of the general Exception catch, otherwise C# rejects
                // the later, unreachable handler.
                ScriptErrorsForm errors = new ScriptErrorsForm();
                errors.SetErrors(exception.Message);
                // ShowDialog blocks until the user closes the list; the form is disposed
                // explicitly because a form shown modally is not disposed when it closes.
                errors.ShowDialog();
                errors.Dispose();
            }
            catch (Exception exception)
            {
                string file = Path.GetFileNameWithoutExtension(scriptPath);
                MessageBox.Show(null, exception.Message, string.Format("Error in Script \"{0}\"", file), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Lets the user pick a script file, runs it through RunScript and shows non-blank output
        /// the same way the menu items do; cancelling the dialog does nothing.
        /// </summary>
        public void OpenAndRunScript()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Script files (*.cs, *.vb)|*.cs;*.vb|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 1 selects the script-files filter rather than All files.
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == DialogResult.OK)
            {

                string result = RunScript(dialog.FileName);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    string file = Path.GetFileNameWithoutExtension(dialog.FileName);
                    MessageBox.Show(null, result, string.Format("Results of Script \"{0}\"", file), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Pumps pending window messages after the base call, so UI changes made by the action are
        /// painted and handled before the script goes on.
        /// </summary>
        public override bool PerformAction(string action)
        {
            bool result = base.PerformAction(action);
            Application.DoEvents();
            return result;
        }
        public override bool PerformParameterAction(string parameter, string action)
        {
            bool result = base.PerformParameterAction(parameter, action);
            Application.DoEvents();
            return result;
        }
        /// <summary>
        /// The refresh delegate runs before DoEvents, so any repaint it causes is processed in the
        /// same pump; the refresh runs and the base result is returned whatever the base call
        /// reported.
        /// </summary>
        public override bool SetParameterValue(string parameter, string parameterType, string value)
        {
            bool result = base.SetParameterValue(parameter, parameterType, value);
            if (refreshDisplay != null)
                refreshDisplay();
            Application.DoEvents();
            return result;
        }

    }
}
