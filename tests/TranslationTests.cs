using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TranslationTests
    {
        private static AlreMex.InsertFanYiWnd OpenInsertWindow(WordHost.HostWindow host)
        {
            // Posted, so the test thread goes on polling for the window while the UI thread
            // handles the click.
            Ui.Post(() => host.ClickRibbon("InsertTrans"));
            return Ui.Form<AlreMex.InsertFanYiWnd>();
        }

        [Fact]
        public void InsertTranslationTranslatesTypedChineseAndInsertsItAtTheCaret()
        {
            WordHost.HostWindow host = Host.Start("Start: end");
            // Offset 6 is just after "Start:", before the space.
            Ui.Run(() => host.Application.Selection.SetRange(6, 6));

            // Each row gives the source, the translation the window should show, and the text it
            // should put into the document.
            foreach (string[] c in new[] { new[] { "你好", "Hello", "Hello." }, new[] { "我爱你。", "I love you.", "I love you." } })
            {
                AlreMex.InsertFanYiWnd wnd = OpenInsertWindow(host);
                TextBox tgt = Ui.Find<TextBox>(wnd, "TgtText");
                Ui.Run(() => Ui.Find<TextBox>(wnd, "OrgText").Text = c[0]);
                // The translation arrives asynchronously, so it is polled for; on failure the
                // message shows what the box held.
                Assert.True(Ui.WaitFor(() => tgt.Text == c[1]), "no translation: " + Ui.Run(() => tgt.Text));
                Ui.Run(() => Ui.Find<Button>(wnd, "ToInsert").PerformClick());
                // Inserting also closes the window, and the next row opens a fresh one at the
                // caret the insert left.
                Assert.True(Ui.WaitFor(() => !wnd.Visible));
            }

            // The full stop comes only after a letter or digit.
            Assert.Equal("Start:Hello.I love you. end", host.Text());
        }

        [Fact]
        public void TheWindowCutsLongTextClearsTheTranslationWithTheSourceAndShowsNetworkFailure()
        {
            WordHost.HostWindow host = Host.Start("");
            AlreMex.InsertFanYiWnd wnd = OpenInsertWindow(host);
            TextBox org = Ui.Find<TextBox>(wnd, "OrgText"), tgt = Ui.Find<TextBox>(wnd, "TgtText");

            // One character over the limit: 5001 characters go in and 5000 remain.
            Ui.Run(() => org.Text = new string('好', 5001));
            Assert.Equal(5000, Ui.Run(() => org.Text.Length));
            Assert.True(Ui.WaitFor(() => tgt.Text.Length > 0));
            Ui.Run(() => org.Text = "");
            // No wait here: emptying the source empties the translation at once.
            Assert.Equal("", Ui.Run(() => tgt.Text));

            // The proxy now points at a port nothing listens on, so the next request fails.
            Net.Down();
            Ui.Run(() => org.Text = "你好");
            Assert.True(Ui.WaitFor(() => Ui.Find<Label>(wnd, "errorLable").Visible));
            // On failure the error label shows and no stale translation is left behind.
            Assert.Equal("", Ui.Run(() => tgt.Text));
            Ui.Run(() => Ui.Find<Button>(wnd, "cancle").PerformClick());

            // A window closed before its two seconds are up leaves no timer running.
            wnd = OpenInsertWindow(host);
            Ui.Run(() => Ui.Find<Button>(wnd, "cancle").PerformClick());
            // The timer field is private, so it is read through reflection.
            Assert.False(Ui.Run(() => ((System.Timers.Timer)typeof(AlreMex.InsertFanYiWnd).GetField("tRealTimeFY", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wnd)).Enabled));
        }

        [Fact]
        public void APopupTranslationOpensTheEditWindowWhoseInsertPutsTheEditedTextIn()
        {
            WordHost.HostWindow host = Host.Start("Text");
            // Offset 4 is the end of "Text".
            Ui.Run(() => host.Application.Selection.SetRange(4, 4));
            AlreMex.InsertFanYiWnd wnd = OpenInsertWindow(host);
            // The source typed here is what the edit window later shows as its OrgText.
            Ui.Run(() => Ui.Find<TextBox>(wnd, "OrgText").Text = "我爱你。");
            Assert.True(Ui.WaitFor(() => Ui.Find<TextBox>(wnd, "TgtText").Text == "I love you."));
            Ui.Run(() => wnd.Close());

            // The translation reaches the popup, as it does while the window is inactive.
            Ui.Run(() => host.Ribbon().SimpleFYWndShow("I love you."));
            AlreMex.simpleFYWnd popup = Ui.Form<AlreMex.simpleFYWnd>();
            Assert.Equal("I love you.", Ui.Find<Label>(popup, "FYResult").Text);
            Button edit = Ui.Find<Button>(popup, "ToEdit");
            Ui.Raise(edit, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            AlreMex.ModifyFYWnd modify = Ui.Form<AlreMex.ModifyFYWnd>();
            // Opening the edit window hides the popup.
            Assert.False(Ui.Run(() => popup.Visible));
            Assert.Equal("我爱你。", Ui.Find<TextBox>(modify, "OrgText").Text);
            Assert.Equal("I love you.", Ui.Find<TextBox>(modify, "TgtText").Text);
            // A later popup translation goes into the open edit window's TgtText.
            Ui.Run(() => host.Ribbon().SimpleFYWndShow("I love you!"));
            Assert.Equal("I love you!", Ui.Find<TextBox>(modify, "TgtText").Text);

            Ui.Run(() => Ui.Find<TextBox>(modify, "TgtText").Text = " I really love you.");
            Ui.Run(() => Ui.Find<Button>(modify, "ToInsert").PerformClick());
            Assert.Equal("Text I really love you.", host.Text());
            // Inserting also hides the edit window.
            Assert.False(Ui.Run(() => modify.Visible));
        }
    }
}
