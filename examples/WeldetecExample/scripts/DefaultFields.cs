// Sample script: shows all register fields, ticks them and sets them to their default values.
using Weldetec.Scripting;

public class Script
{
    public static string Run(ScriptPerformer performer)
    {
        performer.SetParameterValue("search", "string", "");
        performer.SetParameterValue("filter", "string", "Fields");
        performer.PerformParameterAction("grid", "selectall");
        performer.PerformParameterAction("grid", "default");
        return "Filter " + performer.GetParameterValue("filter", "string") + ": " +
            performer.GetParameterValue("selected", "integer") + " fields set to their defaults.";
    }
}
