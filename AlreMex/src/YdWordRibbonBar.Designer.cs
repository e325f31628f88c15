namespace AlreMex
{
    partial class YdWordRibbonBar : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public YdWordRibbonBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.YdWordBar = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.WritingGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.SyntaxCheck = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.InsertTrans = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            // 
            // YdWordBar
            // 
            this.YdWordBar.Groups.Add(this.WritingGroup);
            this.YdWordBar.Label = "写作助手";
            this.YdWordBar.Name = "YdWordBar";
            // 
            // WritingGroup
            // 
            this.WritingGroup.Items.Add(this.SyntaxCheck);
            this.WritingGroup.Items.Add(this.InsertTrans);
            this.WritingGroup.Label = "写作";
            this.WritingGroup.Name = "WritingGroup";
            // 
            // SyntaxCheck
            // 
            this.SyntaxCheck.Image = global::AlreMex.Properties.Resources.Syntax;
            this.SyntaxCheck.Label = "语法检查";
            this.SyntaxCheck.Name = "SyntaxCheck";
            this.SyntaxCheck.ShowImage = true;
            this.SyntaxCheck.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SyntaxCheck_Click);
            // 
            // InsertTrans
            // 
            this.InsertTrans.Image = global::AlreMex.Properties.Resources.InsertTrans;
            this.InsertTrans.Label = "插入翻译";
            this.InsertTrans.Name = "InsertTrans";
            this.InsertTrans.ShowImage = true;
            this.InsertTrans.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.InsertTrans_Click);
            // 
            // YdWordRibbonBar
            // 
            this.Name = "YdWordRibbonBar";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.YdWordBar);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.YdWordRibbonBar_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab YdWordBar;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup WritingGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SyntaxCheck;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton InsertTrans;
    }
}
