// Stand-in for the maker's LR library (LR.App.AppConfig), which cannot be had: settings kept as
// name=value lines in one file.
using System.Collections.Generic;
using System.IO;

namespace LR.App
{
    public class AppConfig
    {
        private readonly string m_path;
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public AppConfig(string path)
        {
            m_path = path;
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    m_values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }
        public string Get(string name)
        {
            string value;
            return m_values.TryGetValue(name, out value) ? value : "";
        }
        public void Set(string name, string value)
        {
            m_values[name] = value;
        }
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_path));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> entry in m_values)
                lines.Add(entry.Key + "=" + entry.Value);
            File.WriteAllLines(m_path, lines);
        }
    }
}
