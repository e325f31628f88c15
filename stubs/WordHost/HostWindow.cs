// Stand-in for Word, the host that loads the add-in: it opens a plain-text file as the active
// document, creates the add-in as Word would (Application, add-in class, startup, ribbons with their
// RibbonUI), and shows the ribbon tabs' buttons, the document in an editable text box that shows
// underlines and highlight, and the add-in's visible custom task panes docked at the side.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    public class HostWindow : Form, IRibbonUI
    {
        private readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 90 };
        private readonly RichTextBox docBox = new RichTextBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 12f), HideSelection = false };
        private readonly Panel paneDock = new Panel { Dock = DockStyle.Right, Visible = false };
        private bool rendering, renderPending;

        public Word.Application Application { get; }
        public AddInBase AddIn { get; }

        public HostWindow(string text, AddInBase addIn)
        {
            Text = "Word (stand-in)";
            Size = new Size(1100, 700);
            Controls.Add(docBox);
            Controls.Add(paneDock);
            Controls.Add(ribbonTabs);
            ribbonTabs.TabPages.Add(new TabPage("开始") { Name = "TabHome" });

            Application = new Word.Application(new Word.Document(text));
            Application.ActiveWindow.Hwnd = (int)Handle;
            Application.ActiveWindow.Locator = pos =>
                new Rectangle(docBox.PointToScreen(docBox.GetPositionFromCharIndex(pos)), new Size(2, docBox.Font.Height));
            Word.Document doc = Application.ActiveDocument;
            doc.Changed += () => { if (!renderPending) { renderPending = true; BeginInvoke(new MethodInvoker(Render)); } };
            Application.WindowSelectionChange += sel => { if (!rendering) ShowSelection(); };
            docBox.TextChanged += DocBox_TextChanged;
            docBox.SelectionChanged += (s, e) =>
            {
                if (!rendering) doc.Selection.SetRange(docBox.SelectionStart, docBox.SelectionStart + docBox.SelectionLength);
            };
            Render();

            AddIn = addIn;
            addIn.Load(Application);
            foreach (RibbonBase ribbon in addIn.Ribbons)
            {
                ribbon.RibbonUI = this;
                ribbon.OnLoad();
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    TabPage page = new TabPage(tab.Label) { Name = tab.Name };
                    FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
                    foreach (RibbonButton rb in tab.Groups.SelectMany(g => g.Items).OfType<RibbonButton>())
                    {
                        Button b = new Button { Text = rb.Label, Name = rb.Name, AutoSize = true, Height = 50, Image = rb.ShowImage ? rb.Image : null, TextImageRelation = TextImageRelation.ImageAboveText };
                        b.Click += (s, e) => rb.PerformClick();
                        buttons.Controls.Add(b);
                    }
                    page.Controls.Add(buttons);
                    ribbonTabs.TabPages.Add(page);
                }
            }
            foreach (CustomTaskPane pane in addIn.CustomTaskPanes)
            {
                pane.VisibleChanged += (s, e) => DockPanes();
            }
            DockPanes();
            FormClosed += (s, e) => addIn.Unload();
        }

        /// <summary>Opens a plain-text file (or an empty document) with the add-in loaded.</summary>
        public static HostWindow Open(string path)
        {
            string text = path != null ? File.ReadAllText(path) : "";
            return new HostWindow(text, new global::AlreMex.AlreMex());
        }

        public void ActivateTab(string ControlID)
        {
            ribbonTabs.SelectedTab = ribbonTabs.TabPages[ControlID];
        }

        /// <summary>
        /// Does nothing in this stub. In Office, Invalidate makes the ribbon call its controls'
        /// callbacks again, but this host reads each button's label and image only once, when the
        /// window is built.
        /// </summary>
        void IRibbonUI.Invalidate() { }

        private void DocBox_TextChanged(object sender, EventArgs e)
        {
            if (rendering) return;
            Word.Document doc = Application.ActiveDocument;
            string old = doc.Range().Text, now = docBox.Text.Replace('\n', '\r');
            int prefix = 0, suffix = 0;
            while (prefix < old.Length && prefix < now.Length && old[prefix] == now[prefix]) prefix++;
            while (suffix < old.Length - prefix && suffix < now.Length - prefix && old[old.Length - 1 - suffix] == now[now.Length - 1 - suffix]) suffix++;
            doc.Range(prefix, old.Length - suffix).Text = now.Substring(prefix, now.Length - suffix - prefix);
            doc.Selection.SetRange(docBox.SelectionStart, docBox.SelectionStart + docBox.SelectionLength);
        }

        private void Render()
        {
            renderPending = false;
            rendering = true;
            Word.Document doc = Application.ActiveDocument;
            string text = doc.Range().Text;
            docBox.Text = text.Replace('\r', '\n');
            for (int i = 0; i < text.Length; i++)
            {
                Word.Range r = doc.Range(i, i + 1);
                bool underline = r.Underline != Word.WdUnderline.wdUnderlineNone;
                if (!underline && r.HighlightColorIndex == Word.WdColorIndex.wdNoHighlight) continue;
                docBox.Select(i, 1);
                if (underline)
                {
                    docBox.SelectionFont = new Font(docBox.Font, FontStyle.Underline);
                    // Word draws an underline in its own colour and shows any highlight colour.
                    // Here any underline colour that is not blue shows as red, only yellow
                    // highlight shows, and all underline styles look the same.
                    docBox.SelectionColor = r.Font.UnderlineColor == Word.WdColor.wdColorBlue ? Color.Blue : Color.Red;
                }
                if (r.HighlightColorIndex == Word.WdColorIndex.wdYellow) docBox.SelectionBackColor = Color.Yellow;
            }
            ShowSelection();
            rendering = false;
        }

        private void ShowSelection()
        {
            bool was = rendering;
            rendering = true;
            Word.Selection sel = Application.Selection;
            docBox.Select(sel.Start, sel.End - sel.Start);
            rendering = was;
        }

        private void DockPanes()
        {
            paneDock.Controls.Clear();
            foreach (CustomTaskPane pane in AddIn.CustomTaskPanes.Where(p => p.Visible))
            {
                pane.Control.Dock = DockStyle.Fill;
                paneDock.Width = pane.Width;
                paneDock.Controls.Add(pane.Control);
            }
            paneDock.Visible = paneDock.Controls.Count > 0;
        }
    }
}
