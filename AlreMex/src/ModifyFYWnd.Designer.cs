namespace AlreMex
{
    partial class ModifyFYWnd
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
            this.contentLayout = new System.Windows.Forms.TableLayoutPanel();
            this.OrgText = new ExTextBox();
            this.Separator = new System.Windows.Forms.Button();
            this.TgtText = new ExTextBox();
            this.ButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cancle = new System.Windows.Forms.Button();
            this.ToInsert = new System.Windows.Forms.Button();
            this.contentLayout.SuspendLayout();
            this.ButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentLayout
            // 
            this.contentLayout.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.contentLayout.ColumnCount = 1;
            this.contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.Controls.Add(this.OrgText, 0, 2);
            this.contentLayout.Controls.Add(this.Separator, 0, 4);
            this.contentLayout.Controls.Add(this.TgtText, 0, 6);
            this.contentLayout.Controls.Add(this.ButtonLayout, 0, 8);
            this.contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentLayout.Margin = new System.Windows.Forms.Padding(0);
            this.contentLayout.Name = "contentLayout";
            this.contentLayout.RowCount = 10;
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentLayout.TabIndex = 0;
            // 
            // OrgText
            // 
            this.OrgText.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.OrgText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OrgText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OrgText.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OrgText.ForeColor = System.Drawing.Color.FromArgb(147, 149, 153);
            this.OrgText.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.OrgText.Multiline = true;
            this.OrgText.Name = "OrgText";
            this.OrgText.ReadOnly = true;
            this.OrgText.TabIndex = 1;
            // 
            // Separator
            // 
            this.Separator.BackColor = System.Drawing.Color.FromArgb(238, 238, 240);
            this.Separator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Separator.FlatAppearance.BorderSize = 0;
            this.Separator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Separator.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.Separator.Name = "Separator";
            this.Separator.TabStop = false;
            this.Separator.UseVisualStyleBackColor = false;
            // 
            // TgtText
            // 
            this.TgtText.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.TgtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TgtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TgtText.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TgtText.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            this.TgtText.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.TgtText.Multiline = true;
            this.TgtText.Name = "TgtText";
            this.TgtText.Placeholder = "译文自动显示在此";
            this.TgtText.PlaceholderColor = System.Drawing.Color.FromArgb(147, 149, 153);
            this.TgtText.TabIndex = 2;
            // 
            // ButtonLayout
            // 
            this.ButtonLayout.ColumnCount = 5;
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ButtonLayout.Controls.Add(this.cancle, 1, 0);
            this.ButtonLayout.Controls.Add(this.ToInsert, 3, 0);
            this.ButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonLayout.Name = "ButtonLayout";
            this.ButtonLayout.RowCount = 1;
            this.ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.TabIndex = 3;
            // 
            // cancle
            // 
            this.cancle.FlatAppearance.BorderSize = 0;
            this.cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancle.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            this.cancle.Name = "cancle";
            this.cancle.Size = new System.Drawing.Size(44, 22);
            this.cancle.TabIndex = 4;
            this.cancle.Text = "取消";
            this.cancle.Click += new System.EventHandler(this.ToCancle_Click);
            // 
            // ToInsert
            // 
            this.ToInsert.BackgroundImage = global::AlreMex.Properties.Resources.MbBtnOk;
            this.ToInsert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ToInsert.FlatAppearance.BorderSize = 0;
            this.ToInsert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToInsert.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ToInsert.Margin = new System.Windows.Forms.Padding(0);
            this.ToInsert.Name = "ToInsert";
            this.ToInsert.Size = new System.Drawing.Size(80, 28);
            this.ToInsert.TabIndex = 5;
            this.ToInsert.Text = "插入翻译";
            this.ToInsert.Click += new System.EventHandler(this.ToInsert_Click);
            // 
            // ModifyFYWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.ClientSize = new System.Drawing.Size(420, 185);
            this.ControlBox = false;
            this.Controls.Add(this.contentLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModifyFYWnd";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ModifyFYWnd";
            this.contentLayout.ResumeLayout(false);
            this.contentLayout.PerformLayout();
            this.ButtonLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel contentLayout;
        private ExTextBox OrgText;
        private System.Windows.Forms.Button Separator;
        private ExTextBox TgtText;
        private System.Windows.Forms.TableLayoutPanel ButtonLayout;
        private System.Windows.Forms.Button cancle;
        private System.Windows.Forms.Button ToInsert;
    }
}
