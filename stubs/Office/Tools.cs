// Stand-in for the Office add-in runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Ribbon and
// Microsoft.Office.Core), which can't run here: only the base types the add-in class, its custom task
// pane and its ribbon derive from or call. The host (stubs/WordHost) loads the add-in through them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public interface IRibbonUI
    {
        void ActivateTab(string ControlID);
        void Invalidate();
    }
}

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        private object hostApplication;

        public event EventHandler Startup;
        public event EventHandler Shutdown;
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
        public Ribbon.RibbonBase[] Ribbons { get; private set; }

        protected T GetHostItem<T>() { return (T)hostApplication; }
        protected abstract void Initialize();
        protected virtual Ribbon.RibbonBase[] CreateRibbonObjects() { return new Ribbon.RibbonBase[0]; }

        /// <summary>What the host does when it loads the add-in: initialize, create the ribbons, start up.</summary>
        public void Load(object application)
        {
            hostApplication = application;
            Initialize();
            Ribbons = CreateRibbonObjects();
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public void Unload()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
            foreach (Ribbon.RibbonBase ribbon in Ribbons) ribbon.Dispose();
        }
    }

    public class CustomTaskPane
    {
        /// <summary>
        /// A new pane starts visible here, whereas a pane added through VSTO's CustomTaskPanes.Add
        /// starts hidden until Visible is set to true, so VisibleChanged fires here only when code
        /// later changes the value.
        /// </summary>
        private bool visible = true;

        internal CustomTaskPane(UserControl control, string title) { Control = control; Title = title; }

        public UserControl Control { get; }
        public string Title { get; }
        public int Width { get; set; } = 300;
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return visible; }
            set { if (visible != value) { visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); } }
        }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title);
            Add(pane);
            return pane;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Both argument classes carry no data here, whereas VSTO's RibbonControlEventArgs exposes the
    /// clicked Control and the RibbonUI.
    /// </summary>
    public class RibbonControlEventArgs : EventArgs { }
    public class RibbonUIEventArgs : EventArgs { }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        public void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs()); }
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonBase : System.ComponentModel.Component
    {
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public Microsoft.Office.Core.IRibbonUI RibbonUI { get; set; }
        public event RibbonUIEventHandler Load;
        public void OnLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }
}
