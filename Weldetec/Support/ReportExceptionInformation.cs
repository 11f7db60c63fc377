/*
 * Captures an Exception as serializable data: its message, its Data entries as strings, its stack
 * trace split into trimmed lines, and its inner exceptions as a nested chain of the same type.
 * GetText renders each level in turn and appends the inner exception's text after the outer one's,
 * so the output lists the outermost exception first.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Weldetec.Support
{
    [System.Serializable]
    public class ReportExceptionInformation
    {
        public string Message;
        public List<ExceptionData> Data;
        public List<string> StackTrace;
        public ReportExceptionInformation InnerException;

        public ReportExceptionInformation()
        {
            Data = new List<ExceptionData>();
            StackTrace = new List<string>();
        }

        /// <summary>
        /// Recursion through InnerException copies the whole chain, and each level becomes its own
        /// instance. InnerException stays null at the innermost level, which ends GetText's chain.
        /// </summary>
        public ReportExceptionInformation(Exception ex)
        {
            char[] delimiters = new char[] { '\r', '\n' };

            Message = ex.Message;

            Data = new List<ExceptionData>();

            // Keys go through ToString, while values go through Convert.ToString, which gives an
            // empty string for a null value.
            if (ex.Data != null && ex.Data.Count > 0)
            {
                foreach (System.Collections.DictionaryEntry exceptionData in ex.Data)
                {
                    Data.Add(new ExceptionData(exceptionData.Key.ToString(), Convert.ToString(exceptionData.Value)));
                }
            }

            StackTrace = new List<string>();

            if (ex.StackTrace != null)
            {
                // Splitting on both CR and LF with empty entries removed handles CRLF and LF
                // endings alike. For example, "at A()\r\n   at B()" gives "at A()" and "at B()"
                // after Trim.
                string[] stackLines = ex.StackTrace.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stackLines.Length; i++)
                {
                   StackTrace.Add(stackLines[i].Trim());
                }
            }

            if (ex.InnerException != null)
            {
                InnerException = new ReportExceptionInformation(ex.InnerException);
            }
        }

        public string GetText()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Exception Information");
            sb.AppendLine(string.Format("  Message: {0}", Message));
            sb.AppendLine();

            if (Data.Count > 0)
            {
                sb.AppendLine("  Exception Data:");
                foreach (var data in Data)
                    sb.AppendLine(string.Format("    {0} = {1}", data.Name, data.Value));
                sb.AppendLine();
            }

            if (StackTrace.Count > 0)
            {
                sb.AppendLine("  Stack Trace:");
                foreach (var line in StackTrace)
                    sb.AppendLine(string.Format("    {0}", line));
                sb.AppendLine();
            }

            // The nested text is appended as a full section with its own "Exception Information"
            // heading, so a chain of two exceptions yields two headings.
            if (InnerException != null)
            {
                sb.Append(InnerException.GetText());
            }

            return sb.ToString();
        }

        [System.Serializable]
        public class ExceptionData
        {
            public ExceptionData()
            {
            }

            public ExceptionData(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
