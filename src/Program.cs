/*
 * Starts the Windows Forms application with global exception logging installed before the main
 * form is created. The form is kept in a static field. Both exception handlers format the error
 * with GetExceptionMsg and write it to the file logger.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Security;
using System.Text;

namespace BelviTro
{
    public static class Program
    {
        /// <summary>
        /// Public and static so other code can reach the running main form.
        /// </summary>
        public static FrmItNotepad Tvform;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("LogFileAppender");

        [STAThread]
        public static void Main()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);//这行必须写在HandleException的事件绑定上面才有用。
            Application.ThreadException += Application_ThreadException;
            // Catches exceptions from non-UI threads. It only logs them and does not stop the
            // runtime from ending the process.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Tvform = new FrmItNotepad();
            Application.Run(Tvform);
        }

        /// <summary>
        /// With CatchException mode, UI-thread exceptions reach here and the application keeps
        /// running after logging.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            var error = GetExceptionMsg(e.Exception, e.ToString());
            Logger.Error(error);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception. When the cast yields null, the event
            // args' string form is logged instead.
            var error = GetExceptionMsg(e.ExceptionObject as Exception, e.ToString());
            Logger.Error(error);
        }


        /// <summary>
        ///     生成自定义异常消息
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <param name="backStr">备用异常消息：当ex为null时有效</param>
        /// <returns>异常字符串文本</returns>
        static string GetExceptionMsg(Exception ex, string backStr)
        {
            var sb = new StringBuilder();
            sb.AppendLine("****************************异常文本****************************");
            // Invariant culture keeps the timestamp format the same on any system locale.
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString(CultureInfo.InvariantCulture));
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
                sb.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            sb.AppendLine("***************************************************************");
            return sb.ToString();
        }



    }
}
