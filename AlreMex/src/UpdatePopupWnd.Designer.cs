namespace AlreMex
{
    partial class UpdatePopupWnd
    {
        // <summary>
        // 必需的设计器变量。
        // </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button Closes;
        private System.Windows.Forms.Button Okbutton;
        private global::AlreMex.ExTextBox updateContent;

        // <summary>
        // 清理所有正在使用的资源。
        // </summary>
        // <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 设计器生成的代码

        // <summary>
        // 设计器支持所需的方法 - 不要
        // 使用代码编辑器修改此方法的内容。
        // </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Button LeftBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button RightBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button TopBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button BottomBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Label Title = new System.Windows.Forms.Label();
            System.Windows.Forms.Button Seperator = new System.Windows.Forms.Button();
            this.Closes = new System.Windows.Forms.Button();
            System.Windows.Forms.Button ImageButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label updateTip = new System.Windows.Forms.Label();
            this.updateContent = new global::AlreMex.ExTextBox();
            this.Okbutton = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel titleLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel contentLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel mainLayout = new System.Windows.Forms.TableLayoutPanel();
            mainLayout.SuspendLayout();
            contentLayout.SuspendLayout();
            titleLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // LeftBorder
            // 
            LeftBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            LeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            LeftBorder.Enabled = false;
            LeftBorder.FlatAppearance.BorderSize = 0;
            LeftBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            LeftBorder.Location = new System.Drawing.Point(0, 0);
            LeftBorder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            LeftBorder.Name = "LeftBorder";
            LeftBorder.Size = new System.Drawing.Size(1, 360);
            LeftBorder.TabIndex = 0;
            LeftBorder.TabStop = false;
            LeftBorder.UseVisualStyleBackColor = false;
            // 
            // RightBorder
            // 
            RightBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            RightBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            RightBorder.Enabled = false;
            RightBorder.FlatAppearance.BorderSize = 0;
            RightBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RightBorder.Location = new System.Drawing.Point(379, 0);
            RightBorder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            RightBorder.Name = "RightBorder";
            RightBorder.Size = new System.Drawing.Size(1, 360);
            RightBorder.TabIndex = 1;
            RightBorder.TabStop = false;
            RightBorder.UseVisualStyleBackColor = false;
            // 
            // TopBorder
            // 
            TopBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            TopBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            TopBorder.FlatAppearance.BorderSize = 0;
            TopBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            TopBorder.Location = new System.Drawing.Point(0, 0);
            TopBorder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            TopBorder.Name = "TopBorder";
            TopBorder.Size = new System.Drawing.Size(380, 1);
            TopBorder.TabIndex = 1;
            TopBorder.UseVisualStyleBackColor = false;
            // 
            // BottomBorder
            // 
            BottomBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            BottomBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            BottomBorder.Enabled = false;
            BottomBorder.FlatAppearance.BorderSize = 0;
            BottomBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BottomBorder.Location = new System.Drawing.Point(0, 359);
            BottomBorder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            BottomBorder.Name = "BottomBorder";
            BottomBorder.Size = new System.Drawing.Size(380, 1);
            BottomBorder.TabIndex = 2;
            BottomBorder.TabStop = false;
            BottomBorder.UseVisualStyleBackColor = false;
            // 
            // Title
            // 
            Title.AutoSize = true;
            Title.Dock = System.Windows.Forms.DockStyle.Fill;
            Title.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            Title.Location = new System.Drawing.Point(16, 8);
            Title.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            Title.Name = "Title";
            Title.Size = new System.Drawing.Size(180, 21);
            Title.TabIndex = 0;
            Title.Text = "智笔写作加载项已安装更新";
            Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Seperator
            // 
            Seperator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            Seperator.Location = new System.Drawing.Point(0, 37);
            Seperator.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Seperator.Name = "Seperator";
            Seperator.Size = new System.Drawing.Size(380, 1);
            Seperator.TabIndex = 1;
            Seperator.Text = "seperator";
            Seperator.UseVisualStyleBackColor = false;
            // 
            // Closes
            // 
            this.Closes.Name = "Closes";
            this.Closes.Size = new System.Drawing.Size(14, 14);
            this.Closes.TabIndex = 2;
            this.Closes.UseVisualStyleBackColor = true;
            this.Closes.BackgroundImage = global::AlreMex.Properties.Resources.BlackClose;
            this.Closes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Closes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Closes.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Closes.FlatAppearance.BorderSize = 0;
            this.Closes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Closes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Closes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Closes.Location = new System.Drawing.Point(351, 12);
            this.Closes.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.Closes.Size = new System.Drawing.Size(13, 13);
            this.Closes.UseVisualStyleBackColor = true;
            this.Closes.Click += new System.EventHandler(this.Close_Click);
            // 
            // ImageButton
            // 
            ImageButton.BackgroundImage = global::AlreMex.Properties.Resources.UpGrade;
            ImageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            ImageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            ImageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            ImageButton.FlatAppearance.BorderSize = 0;
            ImageButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            ImageButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            ImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ImageButton.Location = new System.Drawing.Point(0, 0);
            ImageButton.Margin = new System.Windows.Forms.Padding(125, 0, 125, 0);
            ImageButton.Name = "ImageButton";
            ImageButton.Size = new System.Drawing.Size(130, 98);
            ImageButton.TabIndex = 3;
            ImageButton.UseVisualStyleBackColor = true;
            ImageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // updateTip
            // 
            updateTip.AutoSize = true;
            updateTip.Dock = System.Windows.Forms.DockStyle.Fill;
            updateTip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            updateTip.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            updateTip.Location = new System.Drawing.Point(81, 192);
            updateTip.Margin = new System.Windows.Forms.Padding(81, 0, 110, 0);
            updateTip.Name = "updateTip";
            updateTip.Size = new System.Drawing.Size(162, 27);
            updateTip.TabIndex = 4;
            updateTip.Text = "本次更新内容包括：";
            updateTip.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // updateContent
            // 
            this.updateContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.updateContent.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.updateContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(43)))), ((int)(((byte)(46)))));
            this.updateContent.Location = new System.Drawing.Point(0, 0);
            this.updateContent.Margin = new System.Windows.Forms.Padding(81, 0, 81, 0);
            this.updateContent.Multiline = true;
            this.updateContent.Name = "updateContent";
            this.updateContent.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(149)))), ((int)(((byte)(153)))));
            this.updateContent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.updateContent.Size = new System.Drawing.Size(218, 55);
            this.updateContent.TabIndex = 6;
            this.updateContent.Text = "1.修复了部分Bug";
            this.updateContent.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.UpdateContent_MouseWheel);
            // 
            // Okbutton
            // 
            this.Okbutton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Okbutton.BackgroundImage = global::AlreMex.Properties.Resources.UpgradeOk;
            this.Okbutton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Okbutton.FlatAppearance.BorderSize = 0;
            this.Okbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Okbutton.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Okbutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Okbutton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Okbutton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Okbutton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size(100, 36);
            this.Okbutton.Margin = new System.Windows.Forms.Padding(140, 0, 140, 0);
            this.Okbutton.TabIndex = 4;
            this.Okbutton.Text = "确定";
            this.Okbutton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Okbutton.Click += new System.EventHandler(this.OkButton_Click);
            this.Okbutton.UseVisualStyleBackColor = false;
            // 
            // titleLayout
            // 
            titleLayout.ColumnCount = 5;
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            titleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            titleLayout.Controls.Add(Title, 1, 0);
            titleLayout.Controls.Add(this.Closes, 3, 0);
            titleLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            titleLayout.Location = new System.Drawing.Point(0, 0);
            titleLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            titleLayout.Name = "titleLayout";
            titleLayout.RowCount = 1;
            titleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            titleLayout.Size = new System.Drawing.Size(378, 36);
            titleLayout.TabIndex = 0;
            // 
            // contentLayout
            // 
            contentLayout.RowCount = 13;
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.Controls.Add(TopBorder, 0, 0);
            contentLayout.Controls.Add(titleLayout, 0, 1);
            contentLayout.Controls.Add(Seperator, 0, 2);
            contentLayout.Controls.Add(ImageButton, 0, 4);
            contentLayout.Controls.Add(updateTip, 0, 6);
            contentLayout.Controls.Add(this.updateContent, 0, 8);
            contentLayout.Controls.Add(this.Okbutton, 0, 10);
            contentLayout.Controls.Add(BottomBorder, 0, 12);
            contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            contentLayout.Location = new System.Drawing.Point(0, 0);
            contentLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            contentLayout.Name = "contentLayout";
            contentLayout.ColumnCount = 1;
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            contentLayout.Size = new System.Drawing.Size(378, 360);
            contentLayout.TabIndex = 0;
            // 
            // mainLayout
            // 
            mainLayout.ColumnCount = 3;
            mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            mainLayout.Controls.Add(LeftBorder, 0, 0);
            mainLayout.Controls.Add(RightBorder, 2, 0);
            mainLayout.Controls.Add(contentLayout, 1, 0);
            mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayout.Location = new System.Drawing.Point(0, 1);
            mainLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            mainLayout.Name = "mainLayout";
            mainLayout.RowCount = 1;
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.Size = new System.Drawing.Size(380, 360);
            mainLayout.TabIndex = 0;
            // 
            // UpdatePopupWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 360);
            this.Controls.Add(mainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UpdatePopupWnd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdatePopupWnd";
            mainLayout.ResumeLayout(false);
            contentLayout.ResumeLayout(false);
            titleLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
