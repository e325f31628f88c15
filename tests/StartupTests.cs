using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Theory]
        [InlineData("GotoDetail")]
        [InlineData("PayClose")]
        public void FirstStartShowsTheInstallPopupOnceAndItsButtonsHandWordBack(string button)
        {
            // A null lastVersion deletes the registry Version value, so the add-in sees a first
            // start.
            WordHost.HostWindow host = Host.Start("", lastVersion: null);
            AlreMex.InstallPopupWnd popup = Ui.Form<AlreMex.InstallPopupWnd>();
            Ui.Run(() => Ui.Find<Button>(popup, button).PerformClick());

            Assert.True(Ui.WaitFor(() => !popup.Visible));
            // Hiding the popup is not enough; the host window has to be enabled again as well.
            Assert.True(Ui.WaitFor(() => host.Enabled), "Word's window stays disabled after the popup");
            if (button == "GotoDetail") Assert.Equal("YdWordBar", host.SelectedTab());

            // Keep leaves the registry as the first start and its popup left it, so this start
            // shows whether the popup comes back.
            Host.Start("", Host.Keep);
            // An empty Invoke returns only after the UI thread has handled the messages queued
            // ahead of it.
            Ui.Run(() => { });
            // The one bool is put against a set holding only true, so the assert fails if any
            // install popup is visible.
            Assert.DoesNotContain(Ui.Run(() => Application.OpenForms.OfType<AlreMex.InstallPopupWnd>().Any(f => f.Visible)), new[] { true });
        }

        [Fact]
        public void AChangedVersionShowsTheUpdatePopupWithTheLog()
        {
            // A stored version that differs from the assembly's leads to the update popup rather
            // than the install one.
            Host.Start("", "0.9.0.0");
            AlreMex.UpdatePopupWnd popup = Ui.Form<AlreMex.UpdatePopupWnd>();

            // The expected text is UpdateLog.txt beside the test binaries, with its lines joined
            // by the platform newline.
            string[] log = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateLog.txt"));
            TextBox content = Ui.Find<TextBox>(popup, "updateContent");
            Assert.Equal(string.Join(Environment.NewLine, log), Ui.Run(() => content.Text));

            // The wheel moves the caret a line down and keeps its column, here the first.
            Ui.Run(() => content.SelectionStart = 0);
            // A delta of -120 is one wheel notch downward.
            Ui.Raise(content, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.NotEqual(0, Ui.Run(() => content.SelectionStart));
            // Column zero means the caret sits at the first character of its new line.
            Assert.Equal(Ui.Run(() => content.GetFirstCharIndexOfCurrentLine()), Ui.Run(() => content.SelectionStart));
            Ui.Run(() => Ui.Find<Button>(popup, "Okbutton").PerformClick());
            Assert.True(Ui.WaitFor(() => !popup.Visible));
        }

        [Fact]
        public void TheWebFrontArrivesAndIsUnpackedForThePane()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Galsadex", "OfficeAddIns", Host.Version);
            // An earlier start may still be unpacking its download into the folder.
            Assert.True(Host.WebFront.Wait(15000), "an earlier start's web front never arrived");
            // With the folder gone, the page appearing below can only come from this start's
            // download.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);

            Host.Start("");
            string page = Path.Combine(folder, "resultui", "index.html");

            // Mono's WebBrowser has no engine, so the opened page itself can't be seen here.
            Assert.True(Ui.WaitFor(() => File.Exists(page)), "the page was not unpacked");
            Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resultui", "index.html")), File.ReadAllText(page));
        }
    }
}
