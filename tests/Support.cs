using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One WinForms thread with a message loop for every test, as the host has.</summary>
    public static class Ui
    {
        private static Control marshal;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Thread thread = new Thread(() =>
            {
                control = new Control();
                IntPtr handle = control.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = control;
        }

        public static T Run<T>(Func<T> f) { return (T)marshal.Invoke(f); }
        public static void Run(Action a) { marshal.Invoke(a); }
        public static void Post(Action a) { marshal.BeginInvoke(a); }

        /// <summary>Delivers an input event to the control as the control receives it, for the input that
        /// Mono can't send under X11 (a mouse click or wheel on a control, Escape).</summary>
        public static void Raise(Control control, string handler, EventArgs e)
        {
            Run(() => typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e }));
        }

        public static T Form<T>() where T : Form
        {
            T form = null;
            Assert.True(WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible)) != null), typeof(T).Name + " did not open");
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return Run(() => (T)parent.Controls.Find(name, true).First());
        }

        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
            {
                if (Run(condition)) return true;
            }
            return false;
        }
    }

    /// <summary>The services stand-in, in-process, reached as a proxy like http_proxy does.</summary>
    public static class Net
    {
        public static readonly Services.StandIn Services;
        private static readonly WebProxy proxy;

        static Net()
        {
            int port = FreePort();
            Services = new Services.StandIn(port, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resultui"));
            proxy = new WebProxy("http://127.0.0.1:" + port);
            WebRequest.DefaultWebProxy = proxy;
        }

        public static void Up() { WebRequest.DefaultWebProxy = proxy; }

        /// <summary>As with the stand-in stopped: the proxy port answers nothing.</summary>
        public static void Down() { WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort()); }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>The add-in loaded in the Word stand-in, as ./start.sh does.</summary>
    public static class Host
    {
        public static readonly string Version = typeof(AlreMex.AlreMex).Assembly.GetName().Version.ToString();

        public const string Keep = "keep";

        /// <summary>Done once every start's web front download has ended and the add-in has handled it.</summary>
        public static Task WebFront = Task.FromResult(0);

        /// <summary>Starts the host with the document text; lastVersion is the version the registry holds
        /// (by default this one; null: a first start; Keep: as the last start left it).</summary>
        public static WordHost.HostWindow Start(string text, string lastVersion = "")
        {
            Net.Up();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlreMex.AlreMex.s_strRegKey))
            {
                if (lastVersion == null) key.DeleteValue("Version", false);
                else if (lastVersion != Keep) key.SetValue("Version", lastVersion == "" ? Version : lastVersion);
            }
            foreach (Form f in Ui.Run(() => Application.OpenForms.Cast<Form>().ToList())) Ui.Run(() => f.Close());
            return Ui.Run(() =>
            {
                WordHost.HostWindow w = new WordHost.HostWindow(text, new AlreMex.AlreMex());
                // Added after the add-in's own handler, so it runs once that one has unpacked the page.
                TaskCompletionSource<int> handled = new TaskCompletionSource<int>();
                ((WebClient)typeof(AlreMex.AlreMex).GetField("m_engine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w.AddIn)).DownloadDataCompleted += (s, e) => handled.TrySetResult(0);
                WebFront = Task.WhenAll(WebFront, handled.Task);
                w.Show();
                return w;
            });
        }

        /// <summary>Clicks a ribbon button as the user does: on its tab.</summary>
        public static void ClickRibbon(this WordHost.HostWindow w, string button)
        {
            w.ActivateTab("YdWordBar");
            ((Button)w.Controls.Find(button, true).First()).PerformClick();
        }

        public static string SelectedTab(this WordHost.HostWindow w)
        {
            return Ui.Run(() => w.Controls.OfType<TabControl>().First().SelectedTab.Name);
        }

        /// <summary>The user's typing in the document.</summary>
        public static void Type(this WordHost.HostWindow w, int at, string text)
        {
            Ui.Run(() =>
            {
                RichTextBox box = w.Controls.OfType<RichTextBox>().First();
                box.Select(at, 0);
                box.SelectedText = text;
            });
        }

        public static AlreMex.YdWordRibbonBar Ribbon(this WordHost.HostWindow w)
        {
            return (AlreMex.YdWordRibbonBar)w.AddIn.Ribbons[0];
        }

        public static AlreMex.YdSyntaxCheckPane Pane(this WordHost.HostWindow w)
        {
            return (AlreMex.YdSyntaxCheckPane)w.AddIn.CustomTaskPanes[0].Control;
        }

        public static string Text(this WordHost.HostWindow w)
        {
            return Ui.Run(() => w.Application.ActiveDocument.Range().Text);
        }
    }
}
