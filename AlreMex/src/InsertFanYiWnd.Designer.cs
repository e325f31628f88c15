namespace AlreMex
{
    partial class InsertFanYiWnd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LeftBorder = new System.Windows.Forms.Button();
            this.RightBorder = new System.Windows.Forms.Button();
            this.TopBorder = new System.Windows.Forms.Button();
            this.BottomBorder = new System.Windows.Forms.Button();
            this.errorLable = new System.Windows.Forms.Label();
            this.contentLayout = new System.Windows.Forms.TableLayoutPanel();
            this.OrgText = new ExTextBox();
            this.Separator = new System.Windows.Forms.Button();
            this.TgtText = new ExTextBox();
            this.ButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cancle = new System.Windows.Forms.Button();
            this.ToInsert = new System.Windows.Forms.Button();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.contentLayout.SuspendLayout();
            this.ButtonLayout.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // LeftBorder
            // 
            this.LeftBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.LeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftBorder.Enabled = false;
            this.LeftBorder.FlatAppearance.BorderSize = 0;
            this.LeftBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LeftBorder.Location = new System.Drawing.Point(0, 0);
            this.LeftBorder.Margin = new System.Windows.Forms.Padding(0);
            this.LeftBorder.Name = "LeftBorder";
            this.LeftBorder.Size = new System.Drawing.Size(1, 185);
            this.LeftBorder.TabIndex = 0;
            this.LeftBorder.TabStop = false;
            this.LeftBorder.UseVisualStyleBackColor = false;
            // 
            // RightBorder
            // 
            this.RightBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.RightBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightBorder.Enabled = false;
            this.RightBorder.FlatAppearance.BorderSize = 0;
            this.RightBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RightBorder.Location = new System.Drawing.Point(419, 0);
            this.RightBorder.Margin = new System.Windows.Forms.Padding(0);
            this.RightBorder.Name = "RightBorder";
            this.RightBorder.Size = new System.Drawing.Size(1, 185);
            this.RightBorder.TabIndex = 1;
            this.RightBorder.TabStop = false;
            this.RightBorder.UseVisualStyleBackColor = false;
            // 
            // TopBorder
            // 
            this.TopBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.TopBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopBorder.FlatAppearance.BorderSize = 0;
            this.TopBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TopBorder.Location = new System.Drawing.Point(0, 0);
            this.TopBorder.Margin = new System.Windows.Forms.Padding(0);
            this.TopBorder.Name = "TopBorder";
            this.TopBorder.Size = new System.Drawing.Size(418, 1);
            this.TopBorder.TabIndex = 1;
            this.TopBorder.UseVisualStyleBackColor = false;
            // 
            // BottomBorder
            // 
            this.BottomBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.BottomBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BottomBorder.Enabled = false;
            this.BottomBorder.FlatAppearance.BorderSize = 0;
            this.BottomBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BottomBorder.Location = new System.Drawing.Point(0, 184);
            this.BottomBorder.Margin = new System.Windows.Forms.Padding(0);
            this.BottomBorder.Name = "BottomBorder";
            this.BottomBorder.Size = new System.Drawing.Size(418, 1);
            this.BottomBorder.TabIndex = 2;
            this.BottomBorder.TabStop = false;
            this.BottomBorder.UseVisualStyleBackColor = false;
            // 
            // contentLayout
            // 
            this.contentLayout.ColumnCount = 1;
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.Controls.Add(this.TopBorder, 0, 0);
            this.contentLayout.Controls.Add(this.OrgText, 0, 2);
            this.contentLayout.Controls.Add(this.Separator, 0, 4);
            this.contentLayout.Controls.Add(this.TgtText, 0, 6);
            this.contentLayout.Controls.Add(this.ButtonLayout, 0, 8);
            this.contentLayout.Controls.Add(this.BottomBorder, 0, 10);
            this.contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentLayout.Location = new System.Drawing.Point(1, 0);
            this.contentLayout.Margin = new System.Windows.Forms.Padding(0);
            this.contentLayout.Name = "contentLayout";
            this.contentLayout.RowCount = 11;
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.contentLayout.Size = new System.Drawing.Size(418, 185);
            this.contentLayout.TabIndex = 0;
            // 
            // OrgText
            // 
            this.OrgText.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.OrgText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OrgText.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OrgText.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            this.OrgText.Location = new System.Drawing.Point(0, 20);
            this.OrgText.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.OrgText.Multiline = true;
            this.OrgText.Name = "OrgText";
            this.OrgText.Placeholder = "请输入中文原文";
            this.OrgText.PlaceholderColor = System.Drawing.Color.FromArgb(147, 149, 153);
            this.OrgText.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.OrgText.Size = new System.Drawing.Size(368, 40);
            this.OrgText.TabIndex = 6;
            this.OrgText.TextChanged += new System.EventHandler(this.OrgText_TextChanged);
            this.OrgText.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OrgText_MouseWheel);
            // 
            // Separator
            // 
            this.Separator.BackColor = System.Drawing.Color.FromArgb(238, 238, 240);
            this.Separator.FlatAppearance.BorderSize = 0;
            this.Separator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Separator.Location = new System.Drawing.Point(0, 72);
            this.Separator.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Separator.Name = "Separator";
            this.Separator.Size = new System.Drawing.Size(388, 1);
            this.Separator.TabIndex = 5;
            this.Separator.UseVisualStyleBackColor = false;
            // 
            // TgtText
            // 
            this.TgtText.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.TgtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TgtText.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TgtText.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            this.TgtText.Location = new System.Drawing.Point(0, 85);
            this.TgtText.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.TgtText.Multiline = true;
            this.TgtText.Name = "TgtText";
            this.TgtText.Placeholder = "译文自动显示在此";
            this.TgtText.PlaceholderColor = System.Drawing.Color.FromArgb(147, 149, 153);
            this.TgtText.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.TgtText.Size = new System.Drawing.Size(368, 40);
            this.TgtText.TabIndex = 7;
            this.TgtText.ReadOnly = true;
            this.TgtText.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.TgtText_MouseWheel);
            // 
            // ButtonLayout
            // 
            this.ButtonLayout.ColumnCount = 7;
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ButtonLayout.Controls.Add(this.errorLable, 1, 0);
            this.ButtonLayout.Controls.Add(this.cancle, 3, 0);
            this.ButtonLayout.Controls.Add(this.ToInsert, 5, 0);
            this.ButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonLayout.Location = new System.Drawing.Point(0, 137);
            this.ButtonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonLayout.Name = "ButtonLayout";
            this.ButtonLayout.RowCount = 1;
            this.ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.Size = new System.Drawing.Size(418, 28);
            this.ButtonLayout.TabIndex = 2;
            // 
            // errorLable
            // 
            this.errorLable.AutoSize = true;
            this.errorLable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLable.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.errorLable.ForeColor = System.Drawing.Color.FromArgb(210, 10, 10);
            this.errorLable.Location = new System.Drawing.Point(16, 0);
            this.errorLable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.errorLable.Name = "errorLable";
            this.errorLable.Size = new System.Drawing.Size(200, 22);
            this.errorLable.TabIndex = 5;
            this.errorLable.Text = "! 网络不可用，请检查网络设置";
            this.errorLable.Visible = false;
            this.errorLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cancle
            // 
            this.cancle.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cancle.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cancle.FlatAppearance.BorderSize = 0;
            this.cancle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cancle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancle.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            this.cancle.Location = new System.Drawing.Point(270, 3);
            this.cancle.Name = "cancle";
            this.cancle.Size = new System.Drawing.Size(44, 22);
            this.cancle.TabIndex = 3;
            this.cancle.Text = "取消";
            this.cancle.UseVisualStyleBackColor = false;
            this.cancle.Click += new System.EventHandler(this.ToCancle_Click);
            // 
            // ToInsert
            // 
            this.ToInsert.BackgroundImage = global::AlreMex.Properties.Resources.MbBtnOk;
            this.ToInsert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ToInsert.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ToInsert.FlatAppearance.BorderSize = 0;
            this.ToInsert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ToInsert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ToInsert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToInsert.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ToInsert.Location = new System.Drawing.Point(323, 0);
            this.ToInsert.Margin = new System.Windows.Forms.Padding(0);
            this.ToInsert.Name = "ToInsert";
            this.ToInsert.Size = new System.Drawing.Size(80, 28);
            this.ToInsert.TabIndex = 4;
            this.ToInsert.Text = "插入翻译";
            this.ToInsert.UseVisualStyleBackColor = false;
            this.ToInsert.Click += new System.EventHandler(this.ToInsert_Click);
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 3;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.mainLayout.Controls.Add(this.LeftBorder, 0, 0);
            this.mainLayout.Controls.Add(this.RightBorder, 2, 0);
            this.mainLayout.Controls.Add(this.contentLayout, 1, 0);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.RowCount = 1;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Size = new System.Drawing.Size(420, 185);
            this.mainLayout.TabIndex = 0;
            // 
            // InsertFanYiWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(420, 185);
            this.ControlBox = false;
            this.Controls.Add(this.mainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InsertFanYiWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "InsertFanYiWnd";
            this.Load += new System.EventHandler(this.InsertFanYiWnd_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InsertFanYiWnd_FormClosed);
            this.Activated += new System.EventHandler(this.InsertFanYiWnd_Activated);
            this.Deactivate += new System.EventHandler(this.InsertFanYiWnd_Deactivate);
            this.contentLayout.ResumeLayout(false);
            this.contentLayout.PerformLayout();
            this.ButtonLayout.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cancle;
        private System.Windows.Forms.Button ToInsert;
        private System.Windows.Forms.Button Separator;
        private ExTextBox OrgText;
        private ExTextBox TgtText;
        private System.Windows.Forms.Button LeftBorder;
        private System.Windows.Forms.Button RightBorder;
        private System.Windows.Forms.Button TopBorder;
        private System.Windows.Forms.Button BottomBorder;
        private System.Windows.Forms.TableLayoutPanel contentLayout;
        private System.Windows.Forms.TableLayoutPanel ButtonLayout;
        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.Label errorLable;
    }
}
