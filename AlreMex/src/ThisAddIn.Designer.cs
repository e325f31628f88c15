namespace AlreMex
{
    /// <summary>
    /// 加载项的生成部分：宿主对象、Globals 与功能区集合。
    /// </summary>
    public sealed partial class AlreMex : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.Word.Application Application;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void Initialize()
        {
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Word.Application>();
            Globals.AlreMex = this;
            this.Startup += new System.EventHandler(this.AlreMex_Startup);
            this.Shutdown += new System.EventHandler(this.AlreMex_Shutdown);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            Globals.Ribbons.YdWordRibbonBar = new YdWordRibbonBar();
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { Globals.Ribbons.YdWordRibbonBar };
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static AlreMex AlreMex { get; set; }

        internal static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class ThisRibbonCollection
    {
        internal YdWordRibbonBar YdWordRibbonBar { get; set; }
    }
}
