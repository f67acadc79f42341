// Stand-in for the release script of the release host's connector (see ScriptHost.cs): it writes
// each released document to <release folder>/<batch class>/<batch>/<document number>/, as
// index.txt (one "name=value" line per index field) and the document's image files.
using System.IO;
using System.Linq;
using System.Text;

namespace KCECReleaseHost
{
    public class ReleaseScript
    {
        private IReleaseData m_Data;

        public void Open(IReleaseData data)
        {
            m_Data = data;
        }

        public void ReleaseDoc()
        {
            string folder = Path.Combine(ScriptHost.GetReleaseFolder(m_Data.CustomProperties), Safe(m_Data.BatchClassName), Safe(m_Data.BatchName), m_Data.DocumentNumber.ToString("D4"));
            Directory.CreateDirectory(folder);

            File.WriteAllLines(Path.Combine(folder, "index.txt"),
                               m_Data.IndexValues.Select(v => v.Key + "=" + v.Value), new UTF8Encoding(false));

            for (int i = 0; i < m_Data.ImageFiles.Count; i++)
            {
                string image = m_Data.ImageFiles[i];
                File.Copy(image, Path.Combine(folder, string.Format("page{0:D4}{1}", i + 1, Path.GetExtension(image))), true);
            }
        }

        public void Close()
        {
            m_Data = null;
        }

        private static string Safe(string name)
        {
            return string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
