// Stand-in for the YSTools library (not served by any registry): YSSoftUpdater reads update.xml
// (<update><url>address of the version file</url></update>), fetches the version file
// (<update><version>1.2</version><download>address</download></update>) in the background and,
// when it names a higher version than the running one, tells the user on the parent form. The
// last argument, false where the program calls, is not used.
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace YSTools
{
    public class YSSoftUpdater
    {
        private static Form _parent;
        private static volatile bool _end = true;

        public static void SetParentForm(Form parent)
        {
            _parent = parent;
        }

        public static void StartCheckUpdate(string updateXml, string appName, double version, bool showNoUpdate)
        {
            _end = false;
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    XmlDocument config = new XmlDocument();
                    config.Load(updateXml);
                    string xml = YSHttpHelper.Get(config.SelectSingleNode("/update/url").InnerText, Encoding.UTF8, 30, "", null, "", true, null, false);
                    XmlDocument published = new XmlDocument();
                    published.LoadXml(xml);
                    double newVersion = double.Parse(published.SelectSingleNode("/update/version").InnerText, CultureInfo.InvariantCulture);
                    if (newVersion > version)
                    {
                        string message = string.Format("{0} 已发布新版本 v{1}，请到 {2} 下载。", appName, newVersion,
                            published.SelectSingleNode("/update/download").InnerText);
                        _parent.BeginInvoke(new MethodInvoker(() => MessageBox.Show(_parent, message, "软件更新")));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    _end = true;
                }
            });
        }

        public static bool CheckUpdateEnd()
        {
            return _end;
        }
    }
}
