/*
 * Joins the given log lines into the borderless text box, shows the form as a modal dialog, and
 * closes it from either button. Because the designer gives the text box no scroll bars, the mouse
 * wheel handler scrolls it by moving the caret one line up or down and scrolling the caret into
 * view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Office.Tools;

namespace AlreMex
{
    public partial class UpdatePopupWnd : Form
    {

        public UpdatePopupWnd()
        {
            InitializeComponent();
            // Reading the property is what forces creation; the value itself is not used.
            var handle = Handle; // 在主线程上提前创建窗口句柄
        }


        public void ShowWnd(List<string> log)
        {
            // Newlines go only between items, so ["a", "b"] becomes "a", newline, "b" with no
            // trailing newline, and an empty list leaves the box empty.
            var text = "";
            var logCount = 0;
            foreach (var item in log)
            {
                logCount++;
                text += item;
                if (logCount < log.Count)
                {
                    text += Environment.NewLine;
                }
            }
            updateContent.Text = text;
            // Blocks the caller until the dialog is closed.
            ShowDialog();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Hide();
            Close();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Hide();
            Close();
        }

        /// <summary>
        /// Positive Delta means the wheel rolled away from the user (up).
        /// </summary>
        private void UpdateContent_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                int firstCharIndex = updateContent.GetFirstCharIndexOfCurrentLine();
                int currentLine = updateContent.GetLineFromCharIndex(firstCharIndex);
                // Caret column in its line, kept when moving to the adjacent line.
                int targetPosInLine = updateContent.SelectionStart - firstCharIndex;
                if (currentLine > 0)
                {
                    int previousLineIndex = updateContent.GetFirstCharIndexFromLine(currentLine - 1);
                    updateContent.SelectionStart = previousLineIndex + targetPosInLine;
                    updateContent.ScrollToCaret();
                }
            }
            else
            {
                int firstCharIndex = updateContent.GetFirstCharIndexOfCurrentLine();
                int currentLine = updateContent.GetLineFromCharIndex(firstCharIndex);
                // Index of the last line, taken from the end of the text.
                int lastLine = updateContent.GetLineFromCharIndex(updateContent.Text.Length);
                int targetPosInLine = updateContent.SelectionStart - firstCharIndex;
                if (currentLine < lastLine)
                {
                    int nextLineIndex = updateContent.GetFirstCharIndexFromLine(currentLine + 1);
                    updateContent.SelectionStart = nextLineIndex + targetPosInLine;
                    updateContent.ScrollToCaret();
                }
            }
        }
    }
}
