/*
 * A borderless two-button dialog that reports OK, Cancel or Abort through DialogResult. Thin
 * disabled flat buttons in 1-pixel layout rows and columns draw the frame lines. m_activeButtonTag
 * records which button is highlighted, and SetButtonActiveState restyles a button by swapping its
 * background image and text colour. Arrow keys move the highlight between the two buttons and
 * Enter acts on it. Mouse hover lights the other button only while the pointer is over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlreMex
{
    public class YdMessageBox : Form
    {
        private IContainer components;
        private Button LeftBorder;
        private Label YdMbTitle;
        private Button YdMbClose;
        private Label YdMbMessage;
        private Button MbOk;
        private Button MbCancel;
        /// <summary>
        /// Tag of the highlighted button. Enter acts on this, not on focus, so both Tags must stay
        /// distinct and non-null.
        /// </summary>
        private string m_activeButtonTag;

        /// <summary>
        /// InitializeComponent assigns the raw resource images, so both buttons are restyled here
        /// to swap in copies resized to their laid-out size. Ok starts highlighted.
        /// </summary>
        public YdMessageBox()
        {
            InitializeComponent();

            this.SetButtonActiveState(this.MbOk, true);
            this.SetButtonActiveState(this.MbCancel, false);
            // Keep this in step with the two calls above, or Enter would act on a button that is
            // not highlighted.
            m_activeButtonTag = this.MbOk.Tag.ToString();
            this.Focus();
            // With KeyPreview the form's KeyDown handler sees keys even while a button has focus.
            this.KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LeftBorder = new Button();
            this.YdMbTitle = new Label();
            this.YdMbClose = new Button();
            this.YdMbMessage = new Label();
            this.MbOk = new Button();
            this.MbCancel = new Button();
            TableLayoutPanel sketchLayout = new TableLayoutPanel();
            Button rightBorder = new Button();
            TableLayoutPanel contentLayout = new TableLayoutPanel();
            Button topBorder = new Button();
            Button bottomBorder = new Button();
            Button ydMbSeparator = new Button();
            TableLayoutPanel titleLayout = new TableLayoutPanel();
            TableLayoutPanel ydMessageLayout = new TableLayoutPanel();
            TableLayoutPanel mbButtonLayout = new TableLayoutPanel();
            sketchLayout.SuspendLayout();
            contentLayout.SuspendLayout();
            titleLayout.SuspendLayout();
            ydMessageLayout.SuspendLayout();
            mbButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // SketchLayout
            // 
            sketchLayout.ColumnCount = 3;
            sketchLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            sketchLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            sketchLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            sketchLayout.Controls.Add(this.LeftBorder, 0, 0);
            sketchLayout.Controls.Add(rightBorder, 2, 0);
            sketchLayout.Controls.Add(contentLayout, 1, 0);
            sketchLayout.Dock = DockStyle.Fill;
            sketchLayout.Location = new Point(0, 0);
            sketchLayout.Margin = new Padding(0);
            sketchLayout.Name = "SketchLayout";
            sketchLayout.RowCount = 1;
            sketchLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            sketchLayout.Size = new Size(360, 184);
            sketchLayout.TabIndex = 0;
            // 
            // LeftBorder
            // 
            this.LeftBorder.BackColor = Color.FromArgb(230, 230, 230);
            this.LeftBorder.Dock = DockStyle.Fill;
            this.LeftBorder.Enabled = false;
            this.LeftBorder.FlatAppearance.BorderSize = 0;
            this.LeftBorder.FlatStyle = FlatStyle.Flat;
            this.LeftBorder.Location = new Point(0, 0);
            this.LeftBorder.Margin = new Padding(0);
            this.LeftBorder.Name = "LeftBorder";
            this.LeftBorder.Size = new Size(1, 184);
            this.LeftBorder.TabIndex = 0;
            this.LeftBorder.UseVisualStyleBackColor = false;
            // 
            // RightBorder
            // 
            rightBorder.BackColor = Color.FromArgb(230, 230, 230);
            rightBorder.Dock = DockStyle.Fill;
            rightBorder.Enabled = false;
            rightBorder.FlatAppearance.BorderSize = 0;
            rightBorder.FlatStyle = FlatStyle.Flat;
            rightBorder.Location = new Point(359, 0);
            rightBorder.Margin = new Padding(0);
            rightBorder.Name = "RightBorder";
            rightBorder.Size = new Size(1, 184);
            rightBorder.TabIndex = 1;
            rightBorder.UseVisualStyleBackColor = false;
            // 
            // ContentLayout
            // 
            contentLayout.ColumnCount = 1;
            contentLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            contentLayout.Controls.Add(topBorder, 0, 0);
            contentLayout.Controls.Add(bottomBorder, 0, 7);
            contentLayout.Controls.Add(ydMbSeparator, 0, 2);
            contentLayout.Controls.Add(titleLayout, 0, 1);
            contentLayout.Controls.Add(ydMessageLayout, 0, 4);
            contentLayout.Controls.Add(mbButtonLayout, 0, 5);
            contentLayout.Dock = DockStyle.Fill;
            contentLayout.Location = new Point(1, 0);
            contentLayout.Margin = new Padding(0);
            contentLayout.Name = "ContentLayout";
            contentLayout.RowCount = 8;
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            contentLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            contentLayout.Size = new Size(358, 184);
            contentLayout.TabIndex = 2;
            // 
            // TopBorder
            // 
            topBorder.BackColor = Color.FromArgb(230, 230, 230);
            topBorder.Dock = DockStyle.Fill;
            topBorder.Enabled = false;
            topBorder.FlatAppearance.BorderSize = 0;
            topBorder.FlatStyle = FlatStyle.Flat;
            topBorder.Location = new Point(0, 0);
            topBorder.Margin = new Padding(0);
            topBorder.Name = "TopBorder";
            topBorder.Size = new Size(358, 1);
            topBorder.TabIndex = 0;
            topBorder.UseVisualStyleBackColor = false;
            // 
            // BottomBorder
            // 
            bottomBorder.BackColor = Color.FromArgb(230, 230, 230);
            bottomBorder.Dock = DockStyle.Fill;
            bottomBorder.Enabled = false;
            bottomBorder.FlatAppearance.BorderSize = 0;
            bottomBorder.FlatStyle = FlatStyle.Flat;
            bottomBorder.Location = new Point(0, 183);
            bottomBorder.Margin = new Padding(0);
            bottomBorder.Name = "BottomBorder";
            bottomBorder.Size = new Size(358, 1);
            bottomBorder.TabIndex = 1;
            bottomBorder.UseVisualStyleBackColor = false;
            // 
            // YdMbSeparator
            // 
            ydMbSeparator.BackColor = Color.FromArgb(230, 230, 230);
            ydMbSeparator.Dock = DockStyle.Fill;
            ydMbSeparator.Enabled = false;
            ydMbSeparator.FlatAppearance.BorderSize = 0;
            ydMbSeparator.FlatStyle = FlatStyle.Flat;
            ydMbSeparator.Location = new Point(0, 39);
            ydMbSeparator.Margin = new Padding(0);
            ydMbSeparator.Name = "YdMbSeparator";
            ydMbSeparator.Size = new Size(358, 1);
            ydMbSeparator.TabIndex = 2;
            ydMbSeparator.UseVisualStyleBackColor = false;
            // 
            // TitleLayout
            // 
            titleLayout.BackColor = Color.FromArgb(250, 250, 250);
            titleLayout.ColumnCount = 4;
            titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13F));
            titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            titleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            titleLayout.Controls.Add(this.YdMbTitle, 1, 0);
            titleLayout.Controls.Add(this.YdMbClose, 2, 0);
            titleLayout.Dock = DockStyle.Fill;
            titleLayout.Font = new Font("微软雅黑", 10F);
            titleLayout.ForeColor = Color.FromArgb(102, 102, 102);
            titleLayout.Location = new Point(0, 1);
            titleLayout.Margin = new Padding(0);
            titleLayout.Name = "TitleLayout";
            titleLayout.RowCount = 1;
            titleLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            titleLayout.Size = new Size(358, 38);
            titleLayout.TabIndex = 3;
            // 
            // YdMbTitle
            // 
            this.YdMbTitle.AutoSize = true;
            this.YdMbTitle.Dock = DockStyle.Fill;
            this.YdMbTitle.Location = new Point(15, 0);
            this.YdMbTitle.Margin = new Padding(0);
            this.YdMbTitle.Name = "YdMbTitle";
            this.YdMbTitle.Size = new Size(310, 38);
            this.YdMbTitle.TabIndex = 0;
            this.YdMbTitle.Text = "提示";
            this.YdMbTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // YdMbClose
            // 
            this.YdMbClose.BackgroundImage = Properties.Resources.Close;
            this.YdMbClose.BackgroundImageLayout = ImageLayout.Zoom;
            this.YdMbClose.Dock = DockStyle.Fill;
            this.YdMbClose.FlatAppearance.BorderSize = 0;
            this.YdMbClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(250, 250, 250);
            this.YdMbClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(250, 250, 250);
            this.YdMbClose.FlatStyle = FlatStyle.Flat;
            this.YdMbClose.Location = new Point(325, 0);
            this.YdMbClose.Margin = new Padding(0);
            this.YdMbClose.Name = "YdMbClose";
            this.YdMbClose.Size = new Size(13, 38);
            this.YdMbClose.TabIndex = 1;
            this.YdMbClose.TabStop = false;
            this.YdMbClose.UseVisualStyleBackColor = true;
            this.YdMbClose.Click += new EventHandler(this.YdMbCloseClick);
            // 
            // YdMessageLayout
            // 
            ydMessageLayout.ColumnCount = 3;
            ydMessageLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            ydMessageLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ydMessageLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            ydMessageLayout.Controls.Add(this.YdMbMessage, 1, 0);
            ydMessageLayout.Dock = DockStyle.Fill;
            ydMessageLayout.Location = new Point(0, 56);
            ydMessageLayout.Margin = new Padding(0);
            ydMessageLayout.Name = "YdMessageLayout";
            ydMessageLayout.RowCount = 1;
            ydMessageLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ydMessageLayout.Size = new Size(358, 80);
            ydMessageLayout.TabIndex = 4;
            // 
            // YdMbMessage
            // 
            this.YdMbMessage.AutoSize = true;
            this.YdMbMessage.Dock = DockStyle.Fill;
            this.YdMbMessage.Font = new Font("微软雅黑", 10F);
            this.YdMbMessage.ForeColor = Color.FromArgb(46, 48, 51);
            this.YdMbMessage.Location = new Point(15, 0);
            this.YdMbMessage.Margin = new Padding(0);
            this.YdMbMessage.Name = "YdMbMessage";
            this.YdMbMessage.Size = new Size(328, 80);
            this.YdMbMessage.TabIndex = 0;
            this.YdMbMessage.Text = "您已付费，请确定已导出文档。关闭该窗口后，再次导出译文将需要重新付费。";
            // 
            // MbButtonLayout
            // 
            mbButtonLayout.ColumnCount = 5;
            mbButtonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mbButtonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            mbButtonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 12F));
            mbButtonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            mbButtonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            mbButtonLayout.Controls.Add(this.MbOk, 1, 0);
            mbButtonLayout.Controls.Add(this.MbCancel, 3, 0);
            mbButtonLayout.Dock = DockStyle.Fill;
            mbButtonLayout.Location = new Point(0, 136);
            mbButtonLayout.Margin = new Padding(0);
            mbButtonLayout.Name = "MbButtonLayout";
            mbButtonLayout.RowCount = 1;
            mbButtonLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mbButtonLayout.Size = new Size(358, 27);
            mbButtonLayout.TabIndex = 5;
            // 
            // MbOk
            // 
            this.MbOk.BackgroundImage = Properties.Resources.MbBtnActive;
            this.MbOk.BackgroundImageLayout = ImageLayout.Zoom;
            this.MbOk.Dock = DockStyle.Fill;
            this.MbOk.FlatAppearance.BorderSize = 0;
            this.MbOk.FlatStyle = FlatStyle.Flat;
            this.MbOk.Font = new Font("微软雅黑", 10F);
            this.MbOk.ForeColor = Color.White;
            this.MbOk.Location = new Point(171, 0);
            this.MbOk.Margin = new Padding(0);
            this.MbOk.Name = "MbOk";
            this.MbOk.Size = new Size(80, 27);
            this.MbOk.TabIndex = 0;
            this.MbOk.TabStop = false;
            this.MbOk.Tag = "MbOk";
            this.MbOk.Text = "导出文档";
            this.MbOk.UseVisualStyleBackColor = true;
            this.MbOk.Click += new EventHandler(this.MbOkClick);
            this.MbOk.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.MbOk.MouseEnter += new EventHandler(this.MbBtnMouseEnter);
            this.MbOk.MouseLeave += new EventHandler(this.MbBtnMouseLeave);
            // 
            // MbCancel
            // 
            this.MbCancel.BackgroundImage = Properties.Resources.MbBtn;
            this.MbCancel.BackgroundImageLayout = ImageLayout.Zoom;
            this.MbCancel.Dock = DockStyle.Fill;
            this.MbCancel.FlatAppearance.BorderSize = 0;
            this.MbCancel.FlatStyle = FlatStyle.Flat;
            this.MbCancel.Font = new Font("微软雅黑", 10F);
            this.MbCancel.ForeColor = Color.FromArgb(102, 102, 102);
            this.MbCancel.Location = new Point(263, 0);
            this.MbCancel.Margin = new Padding(0);
            this.MbCancel.Name = "MbCancel";
            this.MbCancel.Size = new Size(80, 27);
            this.MbCancel.TabIndex = 1;
            this.MbCancel.TabStop = false;
            this.MbCancel.Tag = "MbCancel";
            this.MbCancel.Text = "关闭窗口";
            this.MbCancel.UseVisualStyleBackColor = true;
            this.MbCancel.Click += new EventHandler(this.MbCancelClick);
            this.MbCancel.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.MbCancel.MouseEnter += new EventHandler(this.MbBtnMouseEnter);
            this.MbCancel.MouseLeave += new EventHandler(this.MbBtnMouseLeave);
            // 
            // YdMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(340, 184);
            this.ControlBox = false;
            this.Controls.Add(sketchLayout);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "YdMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "YdMessageBox";
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            sketchLayout.ResumeLayout(false);
            contentLayout.ResumeLayout(false);
            titleLayout.ResumeLayout(false);
            titleLayout.PerformLayout();
            ydMessageLayout.ResumeLayout(false);
            ydMessageLayout.PerformLayout();
            mbButtonLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void SetTitle(string strTitle)
        {
            this.YdMbTitle.Text = strTitle;
        }

        public void SetMessage(string strMsg)
        {
            this.YdMbMessage.Text = strMsg;
        }

        /// <summary>
        /// Builds a copy of the resource image resized to the button. The using block then disposes
        /// the source, and the previous image is disposed only after its replacement is assigned.
        /// </summary>
        private void SetButtonActiveState(Button btn, bool bActive)
        {
            // The current image is kept so it can be released once the new one is in place; this
            // relies on every button here already having a BackgroundImage.
            Image old = btn.BackgroundImage;
            using (Image source = bActive ? Properties.Resources.MbBtnActive : Properties.Resources.MbBtn)
                btn.BackgroundImage = Utility.ResizeImage(source, btn.Size);
            old.Dispose();
            btn.ForeColor = bActive ? Color.FromArgb(255, 255, 255) : Color.FromArgb(102, 102, 102);
        }

        /// <summary>
        /// Arrow keys normally move focus between controls; claiming them as input keys lets them
        /// reach OnKeyDown.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Example: with Ok highlighted, Right moves the highlight to Cancel, and a following Enter
        /// then closes with DialogResult.Cancel.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Any tag other than MbOk's falls through to Cancel.
                if (this.m_activeButtonTag == this.MbOk.Tag.ToString())
                    this.MbOkClick(null, null);
                else
                    this.MbCancelClick(null, null);
            }
            else if (e.KeyCode == Keys.Left)
            {
                // Left only acts when Cancel is highlighted; on Ok it changes nothing.
                if (this.m_activeButtonTag != this.MbCancel.Tag.ToString())
                    return;
                this.SetButtonActiveState(this.MbOk, true);
                this.SetButtonActiveState(this.MbCancel, false);
                this.m_activeButtonTag = this.MbOk.Tag.ToString();
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (this.m_activeButtonTag != this.MbOk.Tag.ToString())
                    return;
                this.SetButtonActiveState(this.MbOk, false);
                this.SetButtonActiveState(this.MbCancel, true);
                this.m_activeButtonTag = this.MbCancel.Tag.ToString();
            }
            else
            {
                // Keys other than Enter, Left, Right and Escape are ignored.
                if (e.KeyCode != Keys.Escape)
                    return;
                // Escape gives the same Abort result as the title-bar close button, not Cancel.
                this.YdMbCloseClick(null, null);
            }
        }

        /// <summary>
        /// Setting DialogResult before Close is what the caller of ShowDialog reads back.
        /// </summary>
        private void MbOkClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void MbCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void YdMbCloseClick(object sender, EventArgs e)
        {
            // Abort lets callers tell a dismissal apart from choosing "close".
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void MbBtnMouseEnter(object sender, EventArgs e)
        {
            // Both buttons share this handler, so sender identifies which one the pointer entered.
            Button button = sender as Button;
            // Hover only restyles the button that is not selected and never changes the selection,
            // so the keyboard choice stays lit.
            if (this.m_activeButtonTag == button.Tag.ToString())
                return;
            this.SetButtonActiveState(button, true);
        }

        /// <summary>
        /// Leaving restores the unlit look only on the button that is not selected, which undoes
        /// the lighting from MbBtnMouseEnter.
        /// </summary>
        private void MbBtnMouseLeave(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (this.m_activeButtonTag == button.Tag.ToString())
                return;
            this.SetButtonActiveState(button, false);
        }
    }
}
