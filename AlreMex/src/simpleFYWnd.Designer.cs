namespace AlreMex
{
    partial class simpleFYWnd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ToEdit;
        private System.Windows.Forms.Label FYResult;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent(int iHeight)
        {
            System.Windows.Forms.Button LeftBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button RightBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button TopBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.Button BottomBorder = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel mainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel contentLayout = new System.Windows.Forms.TableLayoutPanel();
            ToEdit = new System.Windows.Forms.Button();
            FYResult = new System.Windows.Forms.Label();
            mainLayout.SuspendLayout();
            contentLayout.SuspendLayout();
            this.SuspendLayout();

            LeftBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            LeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            LeftBorder.Enabled = false;
            LeftBorder.FlatAppearance.BorderSize = 0;
            LeftBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            LeftBorder.Location = new System.Drawing.Point(0, 0);
            LeftBorder.Margin = new System.Windows.Forms.Padding(0);
            LeftBorder.Name = "LeftBorder";

            LeftBorder.Size = new System.Drawing.Size(1*1, (iHeight-2));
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
            RightBorder.Location = new System.Drawing.Point(419, 0);
            RightBorder.Margin = new System.Windows.Forms.Padding(0);
            RightBorder.Name = "RightBorder";
            RightBorder.Size = new System.Drawing.Size(1 * 1, (iHeight - 2));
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
            TopBorder.Size = new System.Drawing.Size(420, 1 * 1);
            TopBorder.TabIndex = 2;
            TopBorder.UseVisualStyleBackColor = false;
            // 
            // BottomBorder
            // 
            BottomBorder.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            BottomBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            BottomBorder.Enabled = false;
            BottomBorder.FlatAppearance.BorderSize = 0;
            BottomBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BottomBorder.Location = new System.Drawing.Point(0, (iHeight-1));
            BottomBorder.Margin = new System.Windows.Forms.Padding(0);
            BottomBorder.Name = "BottomBorder";
            BottomBorder.Size = new System.Drawing.Size(420, 1 * 1);
            BottomBorder.TabIndex = 3;
            BottomBorder.TabStop = false;
            BottomBorder.UseVisualStyleBackColor = false;
            // 
            // mainLayout
            // 
            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.Controls.Add(TopBorder, 0, 0);
            mainLayout.Controls.Add(contentLayout, 0, 1);
            mainLayout.Controls.Add(BottomBorder, 0, 2);
            mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayout.Location = new System.Drawing.Point(0, 0);
            mainLayout.Margin = new System.Windows.Forms.Padding(0);
            mainLayout.Name = "mainLayout";
            mainLayout.RowCount = 3;
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            mainLayout.Size = new System.Drawing.Size(420, iHeight);
            mainLayout.TabIndex = 4;
            // 
            // contentLayout
            // 
            contentLayout.ColumnCount = 7;
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 360F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            contentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            contentLayout.Controls.Add(LeftBorder, 0, 0);
            contentLayout.Controls.Add(FYResult, 2, 0);
            contentLayout.Controls.Add(ToEdit, 4, 0);
            contentLayout.Controls.Add(RightBorder, 6, 0);
            contentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            contentLayout.Location = new System.Drawing.Point(0, 1);
            contentLayout.Margin = new System.Windows.Forms.Padding(0);
            contentLayout.Name = "contentLayout";
            contentLayout.RowCount = 1;
            contentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            contentLayout.Size = new System.Drawing.Size(420, (iHeight - 2));
            contentLayout.TabIndex = 5;
            contentLayout.MouseEnter += new System.EventHandler(this.onMouseEnter);
            // 
            // FYResult
            // 
            FYResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FYResult.Font = new System.Drawing.Font("微软雅黑", 11F);
            FYResult.ForeColor = System.Drawing.Color.FromArgb(42, 43, 46);
            FYResult.Location = new System.Drawing.Point(0, 0);
            FYResult.Name = "FYResult";
            FYResult.Size = new System.Drawing.Size(360, (iHeight-2));
            FYResult.TabIndex = 6;
            FYResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            FYResult.MouseEnter += new System.EventHandler(this.onLableMouseEnter);
            // 
            // ToEdit
            // 
            ToEdit.BackgroundImage = global::AlreMex.Properties.Resources.FYedit;
            ToEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            ToEdit.Location = new System.Drawing.Point(0, 0);
            ToEdit.Name = "ToEdit";
            ToEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            ToEdit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ToEdit.FlatAppearance.BorderSize = 0;
            ToEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            ToEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            ToEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ToEdit.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
            ToEdit.TabIndex = 7;
            ToEdit.Visible = false;
            ToEdit.Size = new System.Drawing.Size(16, 16);
            ToEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ToEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ToEdit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ToEdit_MouseClick);
            // 
            // simpleFY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);

            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(420, iHeight);
            this.Controls.Add(mainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "simpleFY";
            this.Text = "simpleFYWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            contentLayout.ResumeLayout(false);
            mainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
