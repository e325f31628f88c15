/*
 * Shows the source text read-only above an editable translation in a borderless window placed just
 * below a given point. The insert button types the edited translation at the Word selection
 * through the ribbon and closes the window; cancel only closes it. SetRows resizes both text rows
 * using the screen DPI scale read at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlreMex
{
    // 编辑译文的窗口，由翻译小窗口的编辑按钮打开
    public partial class ModifyFYWnd : Form
    {
        float m_fdpi = 1.0f;

        private int X_Dpi(int x)
        {
            // Scales a 96-DPI pixel value and rounds half up, e.g. 20 at scale 1.25 gives 25.
            return (int)(x * m_fdpi + 0.5f);
        }

        public ModifyFYWnd()
        {
            InitializeComponent();
            // Reading Handle makes WinForms create the native window now, before the DPI scale is
            // read.
            IntPtr hWnd = this.Handle;
            m_fdpi = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
        }

        public void ShowWnd(string text, int iLeft, int iTop, int iHeight)
        {
            OrgText.Text = text;
            this.Location = new Point(iLeft, iTop + iHeight);
            this.Show();
        }

        public void SetTgtText(string text)
        {
            TgtText.Text = text;
        }

        // 原文和译文框各显示 iRows 行
        public void SetRows(int iRows)
        {
            // Each row takes 20 scaled pixels and at least one row is kept for zero or negative
            // input. At scale 1.5 with 3 rows each box is 30 * 3 = 90, so the client height
            // becomes 105 + 180 = 285. The fixed 105 is not scaled.
            int iBoxHeight = X_Dpi(20) * Math.Max(iRows, 1);
            contentLayout.RowStyles[2].Height = iBoxHeight;
            contentLayout.RowStyles[6].Height = iBoxHeight;
            this.ClientSize = new Size(this.ClientSize.Width, 105 + 2 * iBoxHeight);
        }

        private void ToInsert_Click(object sender, EventArgs e)
        {
            Globals.Ribbons.YdWordRibbonBar.InsertText(TgtText.Text);
            this.Close();
        }

        private void ToCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
