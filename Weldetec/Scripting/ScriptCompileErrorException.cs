using System;

namespace Weldetec.Scripting
{
    /// <summary>
    /// Thrown by RunScript when a script does not compile; the message lists the errors, one per
    /// line.
    /// </summary>
    public class ScriptCompileErrorException : Exception
    {
        public ScriptCompileErrorException(string message)
            : base(message)
        {
        }
    }
}
