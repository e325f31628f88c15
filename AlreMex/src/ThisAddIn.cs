/*
 * Handles a Word add-in's startup and shutdown. Startup builds a hidden syntax-check task pane,
 * hooks the HTTP engine's download event, starts a web-front update for the assembly version and
 * queues the version popups. The popups replace the version stored in the registry with the
 * current one and use the old value to pick an install or update popup. A finished resource
 * download is saved as a zip, unpacked beside itself and opened in the pane.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.IO.Compression;
using System.Windows;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using DalsaTro;
using Screen = System.Windows.Forms.Screen;

namespace AlreMex
{
    public partial class AlreMex
    {
        /// <summary>The add-in's registry key: the version it last ran as and the app's unique id.</summary>
        internal const string s_strRegKey = @"Software\Galsadex\OfficeAddIns\AlreMex";

        private HttpQueryEngine m_engine = new HttpQueryEngine();
        internal YdSyntaxCheckPane SyntaxCheckPane;
        internal Microsoft.Office.Tools.CustomTaskPane SyntaxCheckTaskPane;

        private void AlreMex_Startup(object sender, System.EventArgs e)
        {
            SyntaxCheckPane = new YdSyntaxCheckPane();
            // The width and visibility are set on the wrapper that Add returns, so the pane starts
            // hidden.
            SyntaxCheckTaskPane = this.CustomTaskPanes.Add(SyntaxCheckPane, "语法检查");
            SyntaxCheckTaskPane.Width = 360;
            SyntaxCheckTaskPane.Visible = false;

            string strVersion = typeof(AlreMex).Assembly.GetName().Version.ToString();
            // The handler is subscribed before the update call, so any completion that call raises
            // reaches it.
            m_engine.DownloadDataCompleted += OnDownloadDataCompleted;
            m_engine.UpdateWebFrontAsync(strVersion);
            // The popups wait for the host's message loop, so Word's window shows first.
            SyntaxCheckPane.BeginInvoke(new MethodInvoker(() => ShowStartupPopups(strVersion)));
        }

        private void AlreMex_Shutdown(object sender, System.EventArgs e)
        {
            m_engine.Dispose();
        }

        private void ShowStartupPopups(string strVersion)
        {
            string strLastVersion;
            // CreateSubKey opens the key, or creates it on a first run, so the key is never
            // missing here.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(s_strRegKey))
            {
                strLastVersion = key.GetValue("Version") as string;
                // The new version is stored before anything is shown, so each version's popup
                // appears once.
                key.SetValue("Version", strVersion);
            }

            // No stored value means a first run, a different value means an upgrade, and an equal
            // value shows nothing.
            if (strLastVersion == null)
            {
                new InstallPopupWnd().ShowWnd();
            }
            else if (strLastVersion != strVersion)
            {
                // CodeBase, not Location: the add-in's runtime loads a shadow copy.
                string strLogPath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(AlreMex).Assembly.CodeBase).LocalPath), "UpdateLog.txt");
                // Blank lines in the log are dropped before display.
                new UpdatePopupWnd().ShowWnd(File.ReadAllLines(strLogPath).Where(l => l.Length > 0).ToList());
            }
        }

        private void OnDownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            Tuple<HttpQueryEngine.DownloadType, string> token = e.UserState as Tuple<HttpQueryEngine.DownloadType, string>;
            // Failed downloads, missing tokens and other download types are ignored. Item2 is the
            // path where the zip is saved.
            if (e.Error != null || token == null || token.Item1 != HttpQueryEngine.DownloadType.UpdateResource)
            {
                return;
            }

            // 解压网页资源并在侧边栏中打开
            string strDir = Path.GetDirectoryName(token.Item2);
            Directory.CreateDirectory(strDir);
            File.WriteAllBytes(token.Item2, e.Result);
            string strWebDir = Path.Combine(strDir, StringList.WebResourceLocation);
            if (Directory.Exists(strWebDir))
            {
                // ExtractToDirectory throws when a file it writes already exists, so the old web
                // folder is removed first.
                Directory.Delete(strWebDir, true);
            }
            ZipFile.ExtractToDirectory(token.Item2, strDir);
            // AbsoluteUri turns the local path into a file URL for the pane.
            SyntaxCheckPane.OpenUrl(new Uri(Path.Combine(strDir, StringList.SynatxWebResourceLocation)).AbsoluteUri);
        }
    }

    struct param
    {
        public int iEnd;        // 每个写作目标的截止位置
        public int iBuffer;
    }

    struct taskParam
    {
        public int iseq;            // 第几块录入的块数
        public int iBeginPos;       // 每块的起始位置
        public string strContext;   // 每块数的内容
    }
}
