using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelviTro.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 that the program reaches as its proxy: it answers each full
    /// address from Pages (the list server, channel hosts, the short-address service), else 404.
    /// </summary>
    public sealed class Web : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly List<string> Asked = new List<string>();

        public Web()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://*:" + port + "/");
            _listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string url = context.Request.RawUrl, body;
                lock (Pages)
                {
                    Asked.Add(url);
                    Pages.TryGetValue(url, out body);
                }
                context.Response.StatusCode = body == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>
    /// The main window as Program starts it, on a tv.dpl in a folder of its own and the list
    /// server of Web.
    /// </summary>
    public sealed class Player : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "belvitro-" + Guid.NewGuid().ToString("N"));
        public readonly Web Web = new Web();
        public FrmItNotepad Form;
        private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 100 };

        public Player(string tvDpl, string videoList = null)
        {
            Directory.CreateDirectory(Dir);
            FrmItNotepad.AppPath = Dir + "/";
            FrmItNotepad.TvDplPath = Dir + "/tv.dpl";
            File.WriteAllText(FrmItNotepad.TvDplPath, tvDpl);
            Web.Pages["http://channel.example/a"] = "stream";
            Web.Pages["http://channel.example/b"] = "stream";
            Ui.Messages.Clear();
            _dialogs.Tick += (s, e) => Ui.AnswerDialogs();
            _dialogs.Start();
            if (videoList != null)
            {
                Web.Pages["http://tvlist.example/tv/video.list"] = videoList;
            }
            Form = new FrmItNotepad();
            Program.Tvform = Form;
            Form.Show();
            Ui.Pump(() => Tree.Nodes.Count > 0);
        }

        public TreeView Tree
        {
            get { return Ui.Field<TreeView>(Form, "treeView1"); }
        }

        public IEnumerable<TreeNode> Channels
        {
            get { return Tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()); }
        }

        public TreeNode Channel(string title)
        {
            return Channels.First(n => ((TvItem)n.Tag).Title == title);
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
            }
            _dialogs.Dispose();
            Web.Dispose();
        }
    }

    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.OK;

        /// <summary>
        /// Answers each open message box with Answer and keeps its text in Messages.
        /// </summary>
        public static void AnswerDialogs()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add(Field<string>(box, "msgbox_text"));
                Button[] buttons = Field<Button[]>(box, "buttons").Where(b => b != null).ToArray();
                (buttons.FirstOrDefault(b => b.DialogResult == Answer) ?? buttons[0]).PerformClick();
            }
        }

        /// <summary>
        /// Runs the message loop until the condition holds.
        /// </summary>
        public static void Pump(Func<bool> until, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Calls an event handler of the form as its control calls it.
        /// </summary>
        public static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }
    }
}
