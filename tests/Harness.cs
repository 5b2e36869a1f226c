/*
 * Gives the UI tests a running program to drive. Web answers, through a local proxy, every HTTP
 * request the program makes. Player starts the main window on a fresh list in a temporary folder.
 * Ui pumps the message loop, answers the platform's dialogs, and reaches private fields, handlers
 * and X windows by reflection and Xlib. Each Player owns a Web and a timer that calls
 * Ui.AnswerDialogs, so any message box or file dialog the program opens is closed with Ui.Answer
 * or Ui.FileToOpen, and its text lands in Ui.Messages. Player clears Messages, while Answer and
 * FileToOpen keep whatever the last test set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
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
        /// <summary>
        /// Keyed by the full address the program asks for, as a proxy receives it; the value is the
        /// body sent back with status 200.
        /// </summary>
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        /// <summary>
        /// Every requested address, in order of arrival; read and written under lock (Pages),
        /// because Serve runs on its own thread.
        /// </summary>
        public readonly List<string> Asked = new List<string>();
        public readonly string Address;

        public Web()
        {
            // Binding to port 0 makes the system pick a free port; the probe is stopped at once so
            // the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The * host accepts a request whatever Host header it carries, which through a proxy
            // is the target's host, not 127.0.0.1.
            _listener.Prefixes.Add("http://*:" + port + "/");
            _listener.Start();
            Address = "http://127.0.0.1:" + port + "/";
            // Every WebRequest in this process that sets no proxy of its own now goes to this
            // listener, so the program's fetches reach Pages; a later Web replaces this setting.
            WebRequest.DefaultWebProxy = new WebProxy(Address);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request comes; once Dispose closes the listener it
                    // throws, which ends this thread.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // Sent through a proxy, the request line holds the absolute address, so RawUrl is
                // the full address and matches the keys of Pages.
                string url = context.Request.RawUrl, body;
                lock (Pages)
                {
                    Asked.Add(url);
                    Pages.TryGetValue(url, out body);
                }
                // An address without a page gets 404 with an empty body; the tests' unreachable
                // channels rely on this.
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
        /// <summary>
        /// A new folder name for each Player, so the lists and imported files of one test never
        /// meet another's.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "belvitro-" + Guid.NewGuid().ToString("N"));
        public readonly Web Web = new Web();
        public FrmItNotepad Form;
        private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 100 };

        public Player(string tvDpl, string videoList = null)
        {
            Directory.CreateDirectory(Dir);
            // These paths are static and the form reads them, so they are set before the form is
            // created below.
            FrmItNotepad.AppPath = Dir + "/";
            FrmItNotepad.TvDplPath = Dir + "/tv.dpl";
            File.WriteAllText(FrmItNotepad.TvDplPath, tvDpl);
            // These four channel addresses answer 200, so channels using them count as reachable;
            // any other address, like the one in JobsTests.Dead, gets 404.
            Web.Pages["http://channel.example/a"] = "stream";
            Web.Pages["http://channel.example/b"] = "stream";
            Web.Pages["http://channel.example/c"] = "stream";
            Web.Pages["http://channel.example/d"] = "stream";
            Ui.Messages.Clear();
            // A WinForms timer ticks on the UI thread only while messages are pumped, which
            // happens in Ui.Pump and inside a modal dialog's own loop. So a message box opened by
            // a click is answered while that click is still waiting on it.
            _dialogs.Tick += (s, e) => Ui.AnswerDialogs();
            _dialogs.Start();
            if (videoList != null)
            {
                // Set before the form is created, so the server list is already served when the
                // form starts.
                Web.Pages["http://tvlist.example/tv/video.list"] = videoList;
            }
            Form = new FrmItNotepad();
            // AddForm calls Program.Tvform.NewTvItem, so channels added from dialogs go to this
            // form.
            Program.Tvform = Form;
            Form.Show();
            // Returns once the list has loaded at least one group node; fails after 15 seconds.
            Ui.Pump(() => Tree.Nodes.Count > 0);
        }

        public TreeView Tree
        {
            get { return Ui.Field<TreeView>(Form, "treeView1"); }
        }

        public IEnumerable<TreeNode> Channels
        {
            // Group nodes form the top level; channels are their children, flattened in group
            // order.
            get { return Tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()); }
        }

        public TreeNode Channel(string title)
        {
            // First throws when no channel has that title; titles are TvItem.Title, without the
            // number prefix that node text shows.
            return Channels.First(n => ((TvItem)n.Tag).Title == title);
        }

        public void Dispose()
        {
            // Tests that close the form themselves leave it already disposed.
            if (!Form.IsDisposed)
            {
                Form.Close();
            }
            _dialogs.Dispose();
            // Closing the listener ends Serve, but WebRequest.DefaultWebProxy keeps pointing at
            // its port until the next Web sets it.
            Web.Dispose();
        }
    }

    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Matched against button text, so Yes, No and OK pick the button of that name.
        /// </summary>
        public static DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// Typed into the file dialog's name box; several files go as quoted names separated by
        /// spaces.
        /// </summary>
        public static string FileToOpen;

        /// <summary>
        /// Answers each open message box with Answer and keeps its text in Messages; a file
        /// dialog opens FileToOpen.
        /// </summary>
        public static void AnswerDialogs()
        {
            // ToList takes a copy first, since clicking closes the form and changes
            // Application.OpenForms. A file dialog shows as a form of type DialogForm whose owner
            // field holds the dialog, with its file name box and open button.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
            {
                object dialog = Field<object>(form, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = FileToOpen;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            }
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add(Field<string>(box, "msgbox_text"));
                // The buttons array can hold empty slots. With Answer No and Yes/No buttons, No is
                // clicked; when no text matches, the first button is.
                Button[] buttons = Field<Button[]>(box, "buttons").Where(b => b != null).ToArray();
                (buttons.FirstOrDefault(b => b.Text == Answer.ToString()) ?? buttons[0]).PerformClick();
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
                // Fails with "timed out" once the deadline passes while the condition is still
                // false. The condition is checked first, so one already true returns without
                // pumping.
                Assert.True(DateTime.Now < end, "timed out");
                // DoEvents handles pending messages, including timer ticks and calls queued with
                // BeginInvoke.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object target, string name)
        {
            // GetField never returns private fields declared in a base class, so each type up the
            // chain is asked in turn; the first match, from the most derived type, wins.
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
            // The handler must be a non-public instance method taking (object, EventArgs); the
            // sender passed is null.
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Asks the top-level X window whose title ends with title to close, as a window
        /// manager's close button does (WM_DELETE_WINDOW).
        /// </summary>
        public static void CloseWindow(string title)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero), root, parent, children, name;
            int count;
            // Only the root window's direct children, the top-level windows, are searched.
            XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
            for (int i = 0; i < count; i++)
            {
                IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                if (XFetchName(display, window, out name) != 0 && Marshal.PtrToStringAnsi(name).EndsWith(title))
                {
                    // Type 33 is the X ClientMessage event. Format 32 makes the data a list of
                    // longs whose first holds the WM_DELETE_WINDOW atom, inside a WM_PROTOCOLS
                    // message, as a window manager asks a window to close.
                    ClientMessage message = new ClientMessage
                    {
                        Type = 33,
                        Window = window,
                        MessageType = XInternAtom(display, "WM_PROTOCOLS", false),
                        Format = 32,
                        Data = XInternAtom(display, "WM_DELETE_WINDOW", false)
                    };
                    // With an event mask of 0, the event goes to the client that created the
                    // window, here the program under test.
                    XSendEvent(display, window, false, IntPtr.Zero, ref message);
                }
            }
            // XCloseDisplay flushes the connection, so the queued close requests are sent before
            // it ends.
            XCloseDisplay(display);
        }

        /// <summary>
        /// 192 bytes is the size of the XEvent union on a 64-bit system (24 longs), so Xlib can
        /// read a whole event. The fields follow XClientMessageEvent, with IntPtr for the C long
        /// and pointer fields, both 8 bytes there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct ClientMessage
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display;
            public IntPtr Window;
            public IntPtr MessageType;
            public int Format;
            public IntPtr Data;
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11.so.6")]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage message);

        /// <summary>
        /// Raises an event of a control (OnClick, OnMouseUp, ...) as user input does.
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs e = null)
        {
            // The method is looked up by name and by the runtime type of e (EventArgs when e is
            // null), so e must have the type the On method takes, such as MouseEventArgs for
            // OnMouseUp.
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { e == null ? typeof(EventArgs) : e.GetType() }, null).Invoke(control, new object[] { e ?? EventArgs.Empty });
        }
    }
}
