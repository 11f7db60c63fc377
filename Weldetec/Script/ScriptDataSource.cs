namespace Weldetec.Script
{
    /// <summary>
    /// A value that scripts write (the Set methods) and read (the Get methods) in any of four kinds;
    /// each data source converts between them and what it holds.
    /// </summary>
    public abstract class ScriptDataSource
    {
        // ScriptSink methods
        public abstract void SetString(string value);
        public abstract void SetInteger(int value);
        public abstract void SetDouble(double value);
        public abstract void SetBoolean(bool value);

        // ScriptSource methods
        public abstract string GetString();
        public abstract double GetDouble();
        public abstract int GetInteger();
        public abstract bool GetBoolean();
    }
}
