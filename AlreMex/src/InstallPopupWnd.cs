/*
 * A borderless 300 by 367 popup, centred on screen and kept off the taskbar, with a heading, an
 * image and two buttons. The close button hides and closes it, while the other also closes it and
 * then brings the add-in's ribbon tab forward. Callers construct it, then call ShowWnd, which
 * blocks until either button closes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AlreMex
{

    // 安装成功的弹窗
    public class InstallPopupWnd : Form

    {
        public InstallPopupWnd()
        {
            InitializeComponent();
            // Reading Handle creates the native window now, before it is shown.
            var handle = this.Handle;
        }

        public void ShowWnd()
        {
            // Blocks until a button closes the form; only closing, not hiding alone, enables Word's window again.
            this.ShowDialog();
        }

        private void PopupClose_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Close, after Hide, ends the modal ShowDialog loop.
            this.Close();
        }

        private void GotoDetail_Click(object sender, EventArgs e)
        {
            // Hide first so the keystrokes below reach Word, not this popup.
            this.Hide();
            this.Close();
            //按版本显示功能描述
            if (Globals.Ribbons.YdWordRibbonBar.IsWord2007())
            {
                // Word 2007 reaches the tab by simulated Alt key presses instead of ActivateTab.
                SendKeys.Send("%YDW{ENTER}");
            }
            else
            {
                // Later versions select the tab by its id through the ribbon API.
                Globals.Ribbons.YdWordRibbonBar.RibbonUI.ActivateTab("YdWordBar");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this guard skips
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only these two buttons are fields, since their Click handlers are wired; every other
        /// control is a local in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button PopupClose;
        private System.Windows.Forms.Button GotoDetail;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.PopupClose = new System.Windows.Forms.Button();
            this.GotoDetail = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel baseLayout;
            System.Windows.Forms.Button LeftBorder;
            System.Windows.Forms.Button RightBorder;
            System.Windows.Forms.TableLayoutPanel titleLayout;
            System.Windows.Forms.TableLayoutPanel contentLayout;
            System.Windows.Forms.Button TopBorder;
            System.Windows.Forms.Button BottomBorder;
            System.Windows.Forms.Label DescribeLabel;
            System.Windows.Forms.Button DescribeImage;
            baseLayout = new System.Windows.Forms.TableLayoutPanel();
            titleLayout = new System.Windows.Forms.TableLayoutPanel();
            LeftBorder = new System.Windows.Forms.Button();
            RightBorder = new System.Windows.Forms.Button();
            contentLayout = new System.Windows.Forms.TableLayoutPanel();
            TopBorder = new System.Windows.Forms.Button();
            DescribeLabel = new System.Windows.Forms.Label();
            DescribeImage = new System.Windows.Forms.Button();
            BottomBorder = new System.Windows.Forms.Button();
            baseLayout.SuspendLayout();
            contentLayout.SuspendLayout();
            titleLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // LeftBorder
            //
            LeftBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            LeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            LeftBorder.Enabled = false;
            LeftBorder.FlatAppearance.BorderSize = 0;
            LeftBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            LeftBorder.Location = new System.Drawing.Point(0, 0);
            LeftBorder.Margin = new System.Windows.Forms.Padding(0);
            LeftBorder.Name = "LeftBorder";
            LeftBorder.Size = new System.Drawing.Size(1, 367);
            LeftBorder.TabIndex = 0;
            LeftBorder.TabStop = false;
            LeftBorder.UseVisualStyleBackColor = false;
            //
            // RightBorder
            //
            RightBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            RightBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            RightBorder.Enabled = false;
            RightBorder.FlatAppearance.BorderSize = 0;
            RightBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RightBorder.Location = new System.Drawing.Point(299, 0);
            RightBorder.Margin = new System.Windows.Forms.Padding(0);
            RightBorder.Name = "RightBorder";
            RightBorder.Size = new System.Drawing.Size(1, 367);
            RightBorder.TabIndex = 1;
            RightBorder.TabStop = false;
            RightBorder.UseVisualStyleBackColor = false;
            //
            // TopBorder
            //
            TopBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            TopBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            TopBorder.FlatAppearance.BorderSize = 0;
            TopBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            TopBorder.Location = new System.Drawing.Point(0, 0);
            TopBorder.Margin = new System.Windows.Forms.Padding(0);
            TopBorder.Name = "TopBorder";
            TopBorder.Size = new System.Drawing.Size(300, 1);
            TopBorder.TabIndex = 1;
            TopBorder.UseVisualStyleBackColor = false;
            //
            // BottomBorder
            //
            BottomBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            BottomBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            BottomBorder.Enabled = false;
            BottomBorder.FlatAppearance.BorderSize = 0;
            BottomBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BottomBorder.Location = new System.Drawing.Point(0, 366);
            BottomBorder.Margin = new System.Windows.Forms.Padding(0);
            BottomBorder.Name = "BottomBorder";
            BottomBorder.Size = new System.Drawing.Size(300, 1);
            BottomBorder.TabIndex = 2;
            BottomBorder.TabStop = false;
            BottomBorder.UseVisualStyleBackColor = false;
            //
            // baseLayout
            //
            baseLayout.ColumnCount = 3;
            baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            baseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            baseLayout.Controls.Add(LeftBorder, 0, 0);
            baseLayout.Controls.Add(RightBorder, 2, 0);
            baseLayout.Controls.Add(contentLayout, 1, 0);
            baseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            baseLayout.Location = new System.Drawing.Point(0, 1);
            baseLayout.Margin = new System.Windows.Forms.Padding(0);
            baseLayout.Name = "mainLayout";
            baseLayout.RowCount = 1;
            baseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            baseLayout.Size = new System.Drawing.Size(300, 367);
            baseLayout.TabIndex = 0;
            //
            // titleLayout
            //
            titleLayout.ColumnCount = 3;
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            titleLayout.Controls.Add(this.PopupClose, 1, 0);
            titleLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            titleLayout.Location = new System.Drawing.Point(0, 0);
            titleLayout.Margin = new System.Windows.Forms.Padding(0);
            titleLayout.Name = "titleLayout";
            titleLayout.RowCount = 1;
            titleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            titleLayout.Size = new System.Drawing.Size(300, 38);
            titleLayout.TabIndex = 0;
            //
            // contentLayout
            //
            contentLayout.ColumnCount = 1;
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            contentLayout.Controls.Add(TopBorder, 0, 0);
            contentLayout.Controls.Add(titleLayout, 0, 1);
            contentLayout.Controls.Add(DescribeLabel, 0, 2);
            contentLayout.Controls.Add(DescribeImage, 0, 4);
            contentLayout.Controls.Add(this.GotoDetail, 0, 6);
            contentLayout.Controls.Add(BottomBorder, 0, 8);
            contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            contentLayout.Location = new System.Drawing.Point(0, 0);
            contentLayout.Margin = new System.Windows.Forms.Padding(0);
            contentLayout.Name = "contentLayout";
            contentLayout.RowCount = 9;
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.Size = new System.Drawing.Size(298, 367);
            contentLayout.TabIndex = 0;
            //
            // PopupClose
            //
            this.PopupClose.BackgroundImage = global::AlreMex.Properties.Resources.Close;
            this.PopupClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PopupClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PopupClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.PopupClose.FlatAppearance.BorderSize = 0;
            this.PopupClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.PopupClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.PopupClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PopupClose.Location = new System.Drawing.Point(272, 0);
            this.PopupClose.Margin = new System.Windows.Forms.Padding(0);
            this.PopupClose.Name = "PayClose";
            this.PopupClose.Size = new System.Drawing.Size(16, 16);
            this.PopupClose.TabIndex = 1;
            this.PopupClose.UseVisualStyleBackColor = true;
            this.PopupClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PopupClose.Click += new System.EventHandler(this.PopupClose_Click);
            //
            // DescribeLabel
            //
            DescribeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            DescribeLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            DescribeLabel.ForeColor = System.Drawing.Color.FromArgb(247, 67, 77);
            DescribeLabel.Location = new System.Drawing.Point(0, 0);
            DescribeLabel.Margin = new System.Windows.Forms.Padding(42, 0, 42, 0);
            DescribeLabel.Name = "DescribeLabel";
            DescribeLabel.Size = new System.Drawing.Size(216, 26);
            DescribeLabel.TabIndex = 2;
            DescribeLabel.Text = "有道写作插件已安装成功!";
            DescribeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // DescribeImage
            //
            DescribeImage.BackgroundImage = global::AlreMex.Properties.Resources.describe;
            DescribeImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            DescribeImage.Dock = System.Windows.Forms.DockStyle.Fill;
            DescribeImage.FlatAppearance.BorderColor = System.Drawing.Color.White;
            DescribeImage.FlatAppearance.BorderSize = 0;
            DescribeImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            DescribeImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            DescribeImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            DescribeImage.Location = new System.Drawing.Point(0, 0);
            DescribeImage.Margin = new System.Windows.Forms.Padding(40, 0, 32, 0);
            DescribeImage.Name = "DescribeImage";
            DescribeImage.Size = new System.Drawing.Size(228, 220);
            DescribeImage.TabIndex = 3;
            DescribeImage.UseVisualStyleBackColor = true;
            DescribeImage.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // GotoDetail
            //
            this.GotoDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GotoDetail.BackgroundImage = global::AlreMex.Properties.Resources.MbInstallActive;
            this.GotoDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.GotoDetail.FlatAppearance.BorderSize = 0;
            this.GotoDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GotoDetail.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.GotoDetail.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.GotoDetail.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.GotoDetail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.GotoDetail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.GotoDetail.Name = "GotoDetail";
            this.GotoDetail.Size = new System.Drawing.Size(220, 32);
            this.GotoDetail.Margin = new System.Windows.Forms.Padding(40, 0, 40, 0);
            this.GotoDetail.TabIndex = 4;
            this.GotoDetail.Text = "去看看";
            this.GotoDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GotoDetail.Click += new System.EventHandler(this.GotoDetail_Click);
            this.GotoDetail.UseVisualStyleBackColor = false;
            //
            // InstallPopupWnd
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(300, 367);
            this.Controls.Add(baseLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InstallPopupWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InstallPopupWnd";
            baseLayout.ResumeLayout(false);
            contentLayout.ResumeLayout(false);
            titleLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
