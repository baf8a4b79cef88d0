using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace ALDATO.Utilities
{
    /// <summary>
    /// An INI file read from a stream: "[section]" lines open a section, "key=value" lines fill it,
    /// lines starting with ';' or '#' and blank lines are skipped. Section names ignore case.
    /// </summary>
    public class INIDocument
    {
        private readonly Dictionary<string, NameValueCollection> sections = new Dictionary<string, NameValueCollection>(StringComparer.OrdinalIgnoreCase);

        public INIDocument(Stream stream)
        {
            NameValueCollection current = null;
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                        continue;
                    if (line[0] == '[' && line[line.Length - 1] == ']')
                    {
                        string name = line.Substring(1, line.Length - 2).Trim();
                        if (!sections.TryGetValue(name, out current))
                            sections.Add(name, current = new NameValueCollection());
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    // Keys before the first section, and lines without '=', belong to no section.
                    if (current == null || eq < 0)
                        continue;
                    current[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The keys and values of a section; a section the file does not have is empty.
        /// </summary>
        public NameValueCollection this[string section]
        {
            get
            {
                NameValueCollection values;
                return sections.TryGetValue(section, out values) ? values : new NameValueCollection();
            }
        }
    }
}
