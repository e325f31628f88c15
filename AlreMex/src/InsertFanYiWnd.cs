/*
 * A borderless popup takes Chinese source text and asks the ribbon for an English translation once
 * typing has paused for two seconds. It can show the result, insert it into the document, or be
 * closed. ShowWnd places the window near a given point and shows it modally. Each edit restarts
 * tRealTimeFY, and its Elapsed handler passes the text to the ribbon's Fanyi. ShowResult and
 * ShowDisNetLabel are the public ways to report the outcome. m_bActived decides whether a result
 * fills TgtText or goes to the ribbon's SimpleFYWndShow instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Timers;

namespace AlreMex
{
    public partial class InsertFanYiWnd : Form
    {
        /// <summary>
        /// Scale factor set from the ribbon in the constructor; it stays 1.0 until then.
        /// </summary>
        float m_fdpi = 1.0f;

        /// <summary>
        /// Scales a pixel value and rounds to nearest: with a scale of 1.25, 13 gives (int)(16.25 +
        /// 0.5) = 16.
        /// </summary>
        private int X_Dpi(int x)
        {
            return (int)(x * m_fdpi + 0.5f);
        }

        private bool m_bActived = false;

        public InsertFanYiWnd()
        {
            InitializeComponent();
            // Reading Handle forces the window handle to be created before the form is shown.
            IntPtr hFylWnd = this.Handle;
            m_fdpi = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
        }

        public void ShowWnd(Int32 handle, int iLeft, int iTop)
        {
            // The window goes 30 px below the point. If its 185 px height would pass the working
            // area's height, it goes 215 px above instead: with top 900 and height 1040, 930 + 185
            // = 1115 > 1040, so top becomes 685.
            int iFlWndTop = iTop + 30;

            // 检查下边界
            Rectangle screen = Screen.GetWorkingArea(this);
            if ((iFlWndTop + 185) > screen.Height)
                iFlWndTop = iTop - 215;

            // The window starts 160 px left of the point. If its 420 px width would pass the right
            // edge, its right edge is aligned to the point: left 1800 on a 1920 screen gives 1640
            // + 420 > 1920, so 1380.
            int iFlWndLeft = iLeft - 160;
            // 检查右边界
            if ((iFlWndLeft + 420) > screen.Width)
                iFlWndLeft = iLeft - 420;
            this.Location = new Point(iFlWndLeft, iFlWndTop);

            // ShowDialog blocks the caller until the window closes, with the window behind the
            // given handle as owner.
            this.ShowDialog(new Win32Window(handle));
        }

        /// <summary>
        /// Two-second countdown that starts a translation request once typing pauses.
        /// </summary>
        private System.Timers.Timer tRealTimeFY = new System.Timers.Timer(2000);

        private void InsertFanYiWnd_Load(object sender, EventArgs e)
        {
            // Elapsed then runs on this window's thread, where its text boxes may be read.
            tRealTimeFY.SynchronizingObject = this;
            tRealTimeFY.Start();
            tRealTimeFY.Enabled = true;
            tRealTimeFY.Elapsed += new ElapsedEventHandler(tRealTimeFY_Elapsed);
        }

        private void InsertFanYiWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing the timer stops further Elapsed calls after the window has closed.
            tRealTimeFY.Dispose();
        }

        /// <summary>
        /// With non-empty text it sends one request and stops the timer until the next edit. With
        /// empty text the auto-resetting timer keeps firing every two seconds and does nothing.
        /// </summary>
        private void tRealTimeFY_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            String strOrgText = this.OrgText.Text;
            if(strOrgText.Length > 0)
            {
                Globals.Ribbons.YdWordRibbonBar.Fanyi(strOrgText, "zh-CHS", "en");
                this.tRealTimeFY.Stop();
            }
        }

        public void ShowDisNetLabel()
        {
            errorLable.Visible = true;
        }

        /// <summary>
        /// When the window is not active, the result goes to the ribbon's simple window instead of
        /// TgtText.
        /// </summary>
        public void ShowResult(string result)
        {
            errorLable.Visible = false;
            if (m_bActived)
            {
                TgtText.Text = result;
                TgtText.SelectionStart = TgtText.Text.Length;
                TgtText.ScrollToCaret();
            }
            else
            {
                Globals.Ribbons.YdWordRibbonBar.SimpleFYWndShow(result);
            }
        }

        /// <summary>
        /// Adds a period when the text ends in an ASCII letter or digit, so "Hello world" becomes
        /// "Hello world." while "Hello!" is left unchanged. Empty text is inserted as it is.
        /// </summary>
        private void ToInsert_Click(object sender, EventArgs e)
        {
            string result = TgtText.Text;
            if (result.Length > 0)
            {
                char c = result[result.Length - 1];
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                    result += ".";
            }
            Globals.Ribbons.YdWordRibbonBar.InsertText(result);
            this.Close();
        }

        private void ToCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each edit of up to 5000 characters resets the countdown, because Stop then Start
        /// restarts the interval. Longer text is cut to 5000, and that assignment raises this
        /// handler again, which then resets the timer.
        /// </summary>
        private void OrgText_TextChanged(object sender, EventArgs e)
        {
            if (OrgText.Text.Length > 0)
            {
                if (OrgText.Text.Length <= 5000)
                {
                    tRealTimeFY.Stop();
                    tRealTimeFY.Start();
                }
                else
                {
                    OrgText.Text = OrgText.Text.Substring(0, 5000);
                    OrgText.SelectionStart = 5000;
                    OrgText.ScrollToCaret();
                }
            }
            else
            {
                TgtText.Text = "";
            }
        }

        private void InsertFanYiWnd_Activated(object sender, EventArgs e)
        {
            // Tells ShowResult to write into this window rather than hand the text to the ribbon.
            m_bActived = true;
            OrgText.Focus();
        }

        private void InsertFanYiWnd_Deactivate(object sender, EventArgs e)
        {
            m_bActived = false;
        }

        /// <summary>
        /// The wheel moves the caret one line up or down, keeping its column, instead of scrolling.
        /// With column 3 and the line above starting at 40, the caret lands at 43.
        /// </summary>
        private void OrgText_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                int charIndex = OrgText.GetFirstCharIndexOfCurrentLine();
                int lineNo = OrgText.GetLineFromCharIndex(charIndex);
                // This is the caret column: a line starting at 10 with the caret at 13 gives 3.
                int oldCaret = OrgText.SelectionStart - charIndex;
                if (lineNo > 0)
                {
                    //此行的首字符的SelectionStart
                    int charIndex_Former = OrgText.GetFirstCharIndexFromLine(lineNo - 1);
                    //设置光标位置
                    OrgText.SelectionStart = charIndex_Former + oldCaret;
                    //使光标所在行可见
                    OrgText.ScrollToCaret();
                }
            }
            else
            {
                int charIndex = OrgText.GetFirstCharIndexOfCurrentLine();
                int lineNo = OrgText.GetLineFromCharIndex(charIndex);
                // Index of the last line, taken from the line that holds the end of the text.
                int sumNo = OrgText.GetLineFromCharIndex(OrgText.Text.Length);
                int oldCaret = OrgText.SelectionStart - charIndex;
                if (lineNo < sumNo)
                {
                    //此行的首字符的SelectionStart
                    int charIndex_Pro = OrgText.GetFirstCharIndexFromLine(lineNo + 1);
                    //设置光标位置
                    OrgText.SelectionStart = charIndex_Pro + oldCaret;
                    //使光标所在行可见
                    OrgText.ScrollToCaret();
                }
            }

        }

        /// <summary>
        /// Same line-by-line caret movement as OrgText_MouseWheel, applied to the read-only
        /// translation box.
        /// </summary>
        private void TgtText_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                int charIndex = TgtText.GetFirstCharIndexOfCurrentLine();
                int lineNo = TgtText.GetLineFromCharIndex(charIndex);
                int oldCaret = TgtText.SelectionStart - charIndex;
                if (lineNo > 0)
                {
                    //此行的首字符的SelectionStart
                    int charIndex_Former = TgtText.GetFirstCharIndexFromLine(lineNo - 1);
                    //设置光标位置
                    TgtText.SelectionStart = charIndex_Former + oldCaret;
                    //使光标所在行可见
                    TgtText.ScrollToCaret();
                }
            }
            else
            {
                int charIndex = TgtText.GetFirstCharIndexOfCurrentLine();
                int lineNo = TgtText.GetLineFromCharIndex(charIndex);
                int sumNo = TgtText.GetLineFromCharIndex(TgtText.Text.Length);
                int oldCaret = TgtText.SelectionStart - charIndex;
                if (lineNo < sumNo)
                {
                    //此行的首字符的SelectionStart
                    int charIndex_Pro = TgtText.GetFirstCharIndexFromLine(lineNo + 1);
                    //设置光标位置
                    TgtText.SelectionStart = charIndex_Pro + oldCaret;
                    //使光标所在行可见
                    TgtText.ScrollToCaret();
                }
            }
        }

    }
}
