using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Mars.Common.Tools
{
    /// <summary>Windows Management Instrumentation queries; they work on Windows only.</summary>
    public static class WMI
    {
        /// <summary>Every object that the query returns; each is indexed by property name.</summary>
        public static List<ManagementBaseObject> GetAllFromWMIQuery(string query)
        {
            using (var searcher = new ManagementObjectSearcher(query))
            {
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
        }
    }
}
