namespace Weldetec.Script
{
    /// <summary>
    /// A named command that scripts can perform.
    /// </summary>
    public abstract class ScriptAction
    {
        public abstract void PerformAction();
    }
}
