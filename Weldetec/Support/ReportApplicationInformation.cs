/*
 * Builds a plain-text "Application Information" section from a product name, a version and a list
 * of DLL name/version pairs. Callers fill it through the constructors and AddDLL, then call
 * GetText. The type and its nested entry class are marked serializable and keep parameterless
 * constructors.
 */
using System.Collections.Generic;
using System.Text;

namespace Weldetec.Support
{
    [System.Serializable]
    public class ReportApplicationInformation
    {
        /// <summary>
        /// Public field that both constructors create, so AddDLL and GetText do not meet a null
        /// list unless a caller replaces it.
        /// </summary>
        public List<DLLInformation> DLLs;

        public ReportApplicationInformation()
        {
            DLLs = new List<DLLInformation>();
        }

        public ReportApplicationInformation(string name, string version)
        {
            ProductName = name;
            ProductVersion = version;
            DLLs = new List<DLLInformation>();
        }

        public string ProductName { get; set; }
        public string ProductVersion { get; set; }

        public void AddDLL(string name, string version)
        {
            DLLs.Add(new DLLInformation(name, version));
        }

        public string GetText()
        {
            var sb = new StringBuilder();

            sb.AppendLine("Application Information");
            sb.AppendLine(string.Format("  {0} - {1}", ProductName, ProductVersion));
            sb.AppendLine();

            // The "DLLs" heading is written only when at least one entry exists. With none, the
            // text ends after the blank line that follows the product line.
            if (DLLs.Count > 0)
            {
                sb.AppendLine("  DLLs");
                foreach (var DLL in DLLs)
                    sb.AppendLine(string.Format("    {0} - {1}", DLL.Name, DLL.Version));
            }

            return sb.ToString();
        }

        [System.Serializable]
        public class DLLInformation
        {
            public DLLInformation()
            {
            }

            public DLLInformation(string name, string version)
            {
                Name = name;
                Version = version;
            }

            public string Name { get; set; }
            public string Version { get; set; }
        }
    }
}
