// Stand-in for Windows' WMI (System.Management), built on every system but Windows. It answers
// "SELECT * FROM Class [WHERE Property LIKE 'pattern']" from the file that WMI_DATA names,
// one object a line: Class;Property=Value;Property=Value
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    /// <summary>
    /// Values here are strings keyed case-insensitively; the System.Management indexer returns
    /// objects and throws ManagementException for an unknown property, where this throws
    /// KeyNotFoundException.
    /// </summary>
    public class ManagementObject : Dictionary<string, string>
    {
        public ManagementObject() : base(StringComparer.OrdinalIgnoreCase) { }
    }

    public class ManagementObjectCollection : List<ManagementObject> { }

    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string query) { this.query = query; }

        /// <summary>
        /// The scope is ignored here, while System.Management connects to that namespace.
        /// </summary>
        public ManagementObjectSearcher(string scope, string query) : this(query) { }

        public ManagementObjectCollection Get()
        {
            string path = Environment.GetEnvironmentVariable("WMI_DATA");
            if (!File.Exists(path))
                throw new ManagementException("WMI unavailable: WMI_DATA names no file");
            Match match = Regex.Match(query, "FROM (\\w+)( WHERE (\\w+) LIKE '(.*)')?", RegexOptions.IgnoreCase);
            string pattern = "^" + Regex.Escape(match.Groups[4].Value).Replace("%", ".*").Replace("_", ".") + "$";
            ManagementObjectCollection found = new ManagementObjectCollection();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(';');
                if (!fields[0].Equals(match.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    continue;
                ManagementObject managementObject = new ManagementObject();
                foreach (string field in fields[1..])
                {
                    string[] pair = field.Split('=', 2);
                    managementObject[pair[0]] = pair[1];
                }
                if (!match.Groups[2].Success || Regex.IsMatch(managementObject[match.Groups[3].Value], pattern, RegexOptions.IgnoreCase))
                    found.Add(managementObject);
            }
            return found;
        }
    }
}
