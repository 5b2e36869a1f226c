// Stand-in for the YSTools library (not served by any registry): YSFile reads and writes text
// files in UTF-8; a missing file reads as "". The last two arguments, false and "1" wherever the
// program calls, are taken and not used.
using System.IO;
using System.Text;

namespace YSTools
{
    public class YSFile
    {
        public static string readFileToString(string path, bool flag, string option)
        {
            try
            {
                return File.ReadAllText(path, Encoding.UTF8);
            }
            catch (IOException)
            {
                return "";
            }
        }

        public static void writeFileByString(string path, string content, bool flag, string option)
        {
            File.WriteAllText(path, content, new UTF8Encoding(false));
        }
    }
}
