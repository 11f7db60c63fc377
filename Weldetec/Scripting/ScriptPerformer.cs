using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using Weldetec.Script;

namespace Weldetec.Scripting
{
    /// <summary>
    /// Compiles and runs script files against named actions and named data sources. A script is a
    /// C# (.cs) or Visual Basic (.vb) file with a public static Run(ScriptPerformer) method; the
    /// text it returns is the script's result.
    /// </summary>
    public class ScriptPerformer
    {
        private Dictionary<string, ScriptAction> actions = new Dictionary<string, ScriptAction>();
        private Dictionary<string, ScriptDataSource> dataSources = new Dictionary<string, ScriptDataSource>();

        public void AddScriptingAction(string name, ScriptAction action)
        {
            actions[name] = action;
        }

        public void AddScriptingDataSource(string name, ScriptDataSource dataSource)
        {
            dataSources[name] = dataSource;
        }

        /// <summary>
        /// Returns false when no action has the name.
        /// </summary>
        public virtual bool PerformAction(string action)
        {
            ScriptAction scriptAction;
            if (!actions.TryGetValue(action, out scriptAction)) return false;
            scriptAction.PerformAction();
            return true;
        }

        /// <summary>
        /// Performs the action registered as parameter + "." + action.
        /// </summary>
        public virtual bool PerformParameterAction(string parameter, string action)
        {
            return PerformAction(parameter + "." + action);
        }

        /// <summary>
        /// Converts the text to the type ("string", "integer", "double" or "boolean") and hands it
        /// to the data source's matching setter. Returns false for an unknown parameter or type.
        /// </summary>
        public virtual bool SetParameterValue(string parameter, string parameterType, string value)
        {
            ScriptDataSource dataSource;
            if (!dataSources.TryGetValue(parameter, out dataSource)) return false;
            switch (parameterType.ToLowerInvariant())
            {
                case "string": dataSource.SetString(value); return true;
                case "integer": dataSource.SetInteger(Convert.ToInt32(value)); return true;
                case "double": dataSource.SetDouble(Convert.ToDouble(value)); return true;
                case "boolean": dataSource.SetBoolean(Convert.ToBoolean(value)); return true;
            }
            return false;
        }

        /// <summary>
        /// The data source's matching getter as text; null for an unknown parameter or type.
        /// </summary>
        public virtual string GetParameterValue(string parameter, string parameterType)
        {
            ScriptDataSource dataSource;
            if (!dataSources.TryGetValue(parameter, out dataSource)) return null;
            switch (parameterType.ToLowerInvariant())
            {
                case "string": return dataSource.GetString();
                case "integer": return dataSource.GetInteger().ToString();
                case "double": return dataSource.GetDouble().ToString();
                case "boolean": return dataSource.GetBoolean() ? "true" : "false";
            }
            return null;
        }

        /// <summary>
        /// Compiles the script and returns what its Run method returns. Compile errors throw
        /// ScriptCompileErrorException; an exception the script throws reaches the caller as itself.
        /// </summary>
        public virtual string RunScript(string scriptPath)
        {
            string language = String.Equals(Path.GetExtension(scriptPath), ".vb", StringComparison.OrdinalIgnoreCase) ? "VisualBasic" : "CSharp";
            CompilerResults results;
            using (CodeDomProvider provider = CodeDomProvider.CreateProvider(language))
            {
                CompilerParameters parameters = new CompilerParameters();
                parameters.GenerateInMemory = true;
                parameters.ReferencedAssemblies.Add("System.dll");
                parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
                parameters.ReferencedAssemblies.Add("System.Drawing.dll");
                parameters.ReferencedAssemblies.Add(typeof(ScriptPerformer).Assembly.Location);
                results = provider.CompileAssemblyFromFile(parameters, scriptPath);
            }

            if (results.Errors.HasErrors)
            {
                StringBuilder errors = new StringBuilder();
                foreach (CompilerError error in results.Errors)
                    if (!error.IsWarning)
                        errors.AppendLine(String.Format("Line {0}: {1} {2}", error.Line, error.ErrorNumber, error.ErrorText));
                throw new ScriptCompileErrorException(errors.ToString());
            }

            foreach (Type type in results.CompiledAssembly.GetTypes())
            {
                MethodInfo run = type.GetMethod("Run", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(ScriptPerformer) }, null);
                if (run == null) continue;
                try
                {
                    return Convert.ToString(run.Invoke(null, new object[] { this }));
                }
                catch (TargetInvocationException exception)
                {
                    ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                }
            }
            throw new MissingMethodException(String.Format("{0} has no public static Run(ScriptPerformer) method.", Path.GetFileName(scriptPath)));
        }
    }
}
