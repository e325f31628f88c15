/*
 * Shows a borderless popup without a taskbar entry, placed near a caller-supplied position, that
 * displays a result string and can hand it to a detail window for editing. Callers set the owner
 * handle, position and original text first. ShowResult then measures the text, builds the controls
 * at a matching height and shows the form owned by that handle. While the detail window is
 * visible, new results go straight to it instead.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using Newtonsoft.Json;
using DalsaTro;

namespace AlreMex
{
    // customized tool form
    public partial class simpleFYWnd : Form
    {
        private int m_iLeftCenter;
        private int m_iTop;
        private int m_iLeft;
        private int m_iRow;
        private string m_strText;
        private ModifyFYWnd detailWnd;
        private float m_fDpi;
        private int m_handle;
        public simpleFYWnd()
        {
            m_strText = "";
            detailWnd = new ModifyFYWnd();
            m_fDpi = 1.0f;
            // Reading Handle forces the native window to be created during construction.
            var handle = this.Handle;
            detailWnd.Visible = false;
            m_fDpi = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
        }

        public void SetHandle(int handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Converts a logical value to device pixels, rounded to nearest; remove_DpiY divides
        /// instead, so it undoes this scaling.
        /// </summary>
        private int X_Dpi(int x)
        {
            return (int)(x * m_fDpi + 0.5f);
        }

        private int remove_DpiY(int y)
        {
            return (int)(y / m_fDpi + 0.5f);
        }

        public bool DetailWndShow()
        {
            if (null == detailWnd)
            {
                return false;
            }
            return detailWnd.Visible;
        }

        public void HideDetailWnd()
        {
            if (null != detailWnd)
            {
                detailWnd.Close();
            }
        }

        public void ShowResult(string result)
        {
            if(detailWnd.Visible)
            {
                detailWnd.SetTgtText(result);
                return;
            }
            System.Drawing.Font font = new System.Drawing.Font("微软雅黑", 12);
            System.Drawing.Graphics g = this.CreateGraphics();
            System.Drawing.SizeF size = g.MeasureString(result, font);
            g.Dispose();
            font.Dispose();
            // Rows come from the width over 420; for example, 300 gives 1 because the remainder
            // 300 exceeds half the width, and 1000 gives 2 because the remainder 160 does not
            // exceed 500.
            m_iRow = ((size.Width % 420 > size.Width / 2) ? (int)(size.Width / 420 + 1) : (int)(size.Width / 420));
            // At scale 1.0, a text height of 20 with 1 row gives (20+5)*2=50, and the next line
            // adds 10 for a form height of 60.
            int height = m_iRow <= 1 ? ((int)size.Height + remove_DpiY(5)) * (1 + m_iRow) : (int)size.Height * (1 + m_iRow);
            InitializeComponent(remove_DpiY(height + remove_DpiY(10)));
            this.FYResult.Text = result;
            // Centres the 420-wide form on m_iLeftCenter, but moves it to m_iLeft+10 if that would
            // start left of m_iLeft.
            this.Location = new System.Drawing.Point(((m_iLeftCenter - 210) < m_iLeft ? (m_iLeft + 10) : m_iLeftCenter - 210), m_iTop);
            this.Show(new Win32Window(m_handle));
        }

        /// <summary>
        /// Lets the popup appear without taking focus from the owner window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        public void SetPosition(int iLeft, int iLeftCenter, int iTop)
        {
            // Only the horizontal values are DPI-scaled; iTop is stored as given.
            m_iLeft = X_Dpi(iLeft);
            m_iLeftCenter = X_Dpi(iLeftCenter);
            m_iTop = iTop;
        }

        public void SetOrgText(string text)
        {
            m_strText = text;
        }
        private void onMouseEnter(object sender, EventArgs e)
        {
            if(this.Visible)
            {
                ToEdit.Visible = true;
            }
        }

        private void onLableMouseEnter(object sender, EventArgs e)
        {
            if(this.Visible)
            {
                ToEdit.Visible = true;
            }
        }

        private void ToEdit_MouseClick(object sender, MouseEventArgs e)
        {
            // Logging runs on a background task, so the click does not wait for it.
            new System.Threading.Tasks.Task(() =>
            {
                Utility.SendLog("&action=check_translate_edite");
            }).Start();
            detailWnd.SetRows(m_iRow + 1);
            this.Hide();
            detailWnd.ShowWnd(m_strText, this.Left, this.Top,this.Height);
            detailWnd.SetTgtText(this.FYResult.Text);
        }
    }
}
