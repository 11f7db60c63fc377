/*
 * Runs C# scripts written to temporary folders through the script performers, and checks how names
 * registered for controls, actions and delegates are read, set and invoked. writeScript wraps each
 * body in a Script class whose static Run takes the performer and returns a string, which
 * RunScript hands back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Weldetec.Script;
using Weldetec.Scripting;
using Xunit;

namespace Tests
{
    public class ScriptTests
    {
        static string writeScript(string folder, string name, string body)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            // The body must end in a return or a throw, since Run returns a string.
            File.WriteAllText(file, "using System;\nusing Weldetec.Scripting;\npublic class Script\n{\n    public static string Run(ScriptPerformer performer)\n    {\n" + body + "\n    }\n}\n");
            return file;
        }

        [Fact]
        public void RunScriptOnControlsAndAction()
        {
            var count = new NumericUpDown { Maximum = 100 };
            var name = new TextBox();
            var performer = new ApplicationScriptPerformer();
            performer.AddScriptingDataSource("count", count);
            performer.AddScriptingDataSource("name", name);
            // The action doubles the control directly, so the 7 set by the script becomes 14.
            performer.AddScriptingAction("double", (s, e) => count.Value *= 2);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string script = writeScript(folder, "Double.cs",
                "performer.SetParameterValue(\"count\", \"integer\", \"7\");\n" +
                "performer.SetParameterValue(\"name\", \"string\", \"done\");\n" +
                "performer.PerformAction(\"double\");\n" +
                "return \"count=\" + performer.GetParameterValue(\"count\", \"integer\");");

            Assert.Equal("count=14", performer.RunScript(script));
            Assert.Equal(14, count.Value);
            Assert.Equal("done", name.Text);

            var menu = new ToolStripMenuItem("Scripts");
            menu.DropDownItems.Add("Open and run script...");
            // The missing folder adds nothing. The existing item is followed by a separator and
            // then one item for each script, named without its extension and tagged with its full
            // path.
            performer.AddScriptsToMenu(menu, new[] { folder, Path.Combine(folder, "missing") });
            Assert.IsType<ToolStripSeparator>(menu.DropDownItems[1]);
            Assert.Equal("Double", menu.DropDownItems[2].Text);
            Assert.Equal(script, menu.DropDownItems[2].Tag);
            Assert.Equal(3, menu.DropDownItems.Count);
        }

        [Fact]
        public void ScriptErrors()
        {
            var performer = new ScriptPerformer();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            // A compile error carries the compiler's message, and an exception thrown by the
            // script reaches the caller as its own type.
            var error = Assert.Throws<ScriptCompileErrorException>(() => performer.RunScript(writeScript(folder, "Bad.cs", "return undefinedName;")));
            Assert.Contains("undefinedName", error.Message);
            Assert.Throws<InvalidOperationException>(() => performer.RunScript(writeScript(folder, "Throws.cs", "throw new InvalidOperationException(\"stop\");")));

            // Unknown names give false or null instead of throwing.
            Assert.False(performer.PerformAction("none"));
            Assert.False(performer.PerformParameterAction("grid", "none"));
            Assert.False(performer.SetParameterValue("none", "integer", "1"));
            Assert.Null(performer.GetParameterValue("none", "string"));
        }

        [Fact]
        public void ParameterActionsAndDelegates()
        {
            var performer = new ApplicationScriptPerformer();
            int cleared = 0;
            bool flag = false;
            double level = 0;
            performer.AddScriptingAction("grid.clear", (s, e) => cleared++);
            performer.AddScriptingDelegate("flag", () => flag, value => flag = value);
            performer.AddScriptingDelegate("level", (SetDoubleValueDelegate)(value => level = value));

            // The parameter action grid with clear reaches the action registered as grid.clear.
            Assert.True(performer.PerformParameterAction("grid", "clear"));
            Assert.Equal(1, cleared);
            // The string yes sets the flag, which reads back as true when asked as a string and 1
            // as an integer; perhaps leaves it unchanged.
            Assert.True(performer.SetParameterValue("flag", "string", "yes"));
            Assert.Equal("true", performer.GetParameterValue("flag", "string"));
            Assert.Equal("1", performer.GetParameterValue("flag", "integer"));
            performer.SetParameterValue("flag", "string", "perhaps");
            Assert.True(flag);
            // With only a setter registered for level, setting 3 works, but reading it gives 0.
            performer.SetParameterValue("level", "integer", "3");
            Assert.Equal(3, level);
            Assert.Equal("0", performer.GetParameterValue("level", "double"));
        }
    }
}
