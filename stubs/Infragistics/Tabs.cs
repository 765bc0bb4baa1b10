// Stand-in for Infragistics.Win.UltraWinTabControl and UltraWinTabs: a TabControl whose tabs host
// the designer's page controls, written from this repository's callers only.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabCloseButtonLocation { Default, Tab }
    public enum TabCloseButtonVisibility { Default, WhenSelected }
    public enum TabCloseButtonAlignment { Default, AfterContent }
    public enum TabOrientation { Default, LeftTop }
    public enum TextOrientation { Default, Horizontal }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum UltraTabControlStyle { Default, Office2007Ribbon }
    public enum ViewStyle { Default, VisualStudio2005 }

    /// <summary>
    /// Page controls given to Controls.Add are shown through Tabs: each UltraTab gets a TabPage
    /// holding its page control. Tab headers are drawn with the tab's Appearance colours.
    /// </summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public UltraTabsCollection Tabs { get; }
        /// <summary>Kept; its controls are not shown.</summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        /// <summary>
        /// Style, ViewStyle, TabOrientation, TextOrientation and CloseButtonLocation are only
        /// stored here; the real control lays out and draws its tabs from them.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public TabOrientation TabOrientation { get; set; }
        public TextOrientation TextOrientation { get; set; }
        public TabCloseButtonLocation CloseButtonLocation { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Appearance appearance = e.Index < Tabs.Count ? Tabs[e.Index].Appearance : new Appearance();
            Color back = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
            Color fore = appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor;
            using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, e.Bounds);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, fore);
        }

        /// <summary>Only TabPages enter the TabControl; page controls are placed by their UltraTab.</summary>
        private class PageCollection : TabControl.ControlCollection
        {
            public PageCollection(TabControl owner) : base(owner) { }

            public override void Add(Control value)
            {
                // Any other control, a shared controls page included, is dropped without an error,
                // where the real control takes it as a child.
                if (value is TabPage) base.Add(value);
            }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControl owner;
        private readonly List<UltraTab> tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count { get { return tabs.Count; } }
        public UltraTab this[int index] { get { return tabs[index]; } }

        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
            {
                tabs.Add(tab);
                owner.TabPages.Add(tab.Host);
            }
        }

        public IEnumerator<UltraTab> GetEnumerator() { return tabs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraTab
    {
        private UltraTabPageControl tabPage;

        internal TabPage Host { get; } = new TabPage();

        public Appearance Appearance { get; set; } = new Appearance();
        public string Text { get { return Host.Text; } set { Host.Text = value; } }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                Host.Controls.Clear();
                value.Dock = DockStyle.Fill;
                Host.Controls.Add(value);
            }
        }
    }

    public class UltraTabPageControl : Panel { }

    public class UltraTabSharedControlsPage : Panel { }
}
