// Stand-in for Infragistics.Win.Misc (desktop alert, label) and Infragistics.Win.UltraWinTabbedMdi
// (tabs for MDI children), written from this repository's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Imitates a desktop alert, a label and a tabbed MDI manager with plain Windows Forms
    /// controls. Each Show builds a new tool window and lists it in open until it closes. CloseAll
    /// closes a copy of that list, because closing a window removes it from open. The MDI manager
    /// keeps a TabControl docked on the parent and keeps its tabs in step with the children through
    /// MdiChildActivate.
    /// </summary>
    public enum DesktopAlertStyle { Default, WindowsLive }
    public enum ScreenPosition { Default, BottomRight }

    public class UltraLabel : Label { }

    /// <summary>
    /// Shows each alert as a small top-most window in the screen's lower right corner. The text is
    /// a link when TreatTextAsLink is True; each alert button is a button under it. AutoClose
    /// (unless False) closes the window after AutoCloseDelay milliseconds.
    /// </summary>
    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        private readonly List<Form> open = new List<Form>();

        public UltraDesktopAlert() { }
        public UltraDesktopAlert(IContainer container) { container.Add(this); }

        public event AlertButtonClickedHandler AlertButtonClicked;
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        public List<UltraDesktopAlertButton> AlertButtons { get; } = new List<UltraDesktopAlertButton>();
        public int AutoCloseDelay { get; set; } = 5000;
        public DefaultableBoolean AutoClose { get; set; }
        public DefaultableBoolean AllowMove { get; set; }
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public DefaultableBoolean TreatFooterTextAsLink { get; set; }
        public DefaultableBoolean TreatTextAsLink { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance FooterTextAppearance { get; set; } = new Appearance();
        public DesktopAlertStyle Style { get; set; }
        public Cursor Cursor { get; set; }
        public bool Visible { get; set; }

        public void Show(UltraDesktopAlertShowWindowInfo info)
        {
            var window = new Form
            {
                Text = info.Caption,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(320, 140),
                Padding = new Padding(6),
            };
            Label text = TreatTextAsLink == DefaultableBoolean.True ? new LinkLabel() : new Label();
            text.Text = info.Text;
            text.Dock = DockStyle.Fill;
            var link = text as LinkLabel;
            if (link != null) link.LinkClicked += (sender, e) => DesktopAlertLinkClicked?.Invoke(this, new DesktopAlertLinkClickedEventArgs());
            window.Controls.Add(text);
            foreach (UltraDesktopAlertButton alertButton in AlertButtons)
            {
                var button = new Button { Text = alertButton.ToolTipText, Dock = DockStyle.Bottom };
                button.Click += (sender, e) => AlertButtonClicked?.Invoke(this, new AlertButtonClickedEventArgs());
                window.Controls.Add(button);
            }
            window.Controls.Add(new Label { Text = info.FooterText, Dock = DockStyle.Bottom, ForeColor = SystemColors.GrayText });

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // ScreenPosition is ignored, unlike in Infragistics: with two alerts open, the next
            // one sits 3 × 140 = 420 pixels above the bottom of the working area, and an alert
            // that closes leaves its gap.
            window.Location = new Point(area.Right - window.Width, area.Bottom - window.Height * (open.Count + 1));
            window.FormClosed += (sender, e) => open.Remove(window);
            open.Add(window);
            if (AutoClose != DefaultableBoolean.False)
            {
                var timer = new Timer { Interval = Math.Max(1, AutoCloseDelay) };
                timer.Tick += (sender, e) => { timer.Dispose(); window.Close(); };
                timer.Start();
            }
            window.Show();
        }

        public void CloseAll()
        {
            foreach (Form window in open.ToArray()) window.Close();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraDesktopAlertShowWindowInfo
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
    }

    public class UltraDesktopAlertButton
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public string ToolTipText { get; set; }
    }

    public class AlertButtonClickedEventArgs : EventArgs { }
    public class DesktopAlertLinkClickedEventArgs : EventArgs { }
    public delegate void AlertButtonClickedHandler(object sender, AlertButtonClickedEventArgs e);
    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);
}

namespace Infragistics.Win.UltraWinTabbedMdi
{
    /// <summary>
    /// Shows a tab per MDI child in a strip at the top of MdiParent: a child gets its tab (and is
    /// maximized) when first activated, choosing a tab activates its form, and closing the form
    /// removes the tab.
    /// </summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly TabControl strip = new TabControl { Dock = DockStyle.Top, Height = 24 };
        private Form mdiParent;

        public UltraTabbedMdiManager()
        {
            strip.SelectedIndexChanged += (sender, e) => (strip.SelectedTab?.Tag as Form)?.Activate();
        }

        public UltraTabbedMdiManager(IContainer container) : this() { container.Add(this); }

        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle SplitterBorderStyle { get; set; }
        public MdiTabSettings TabSettings { get; } = new MdiTabSettings();
        public MdiTabGroupSettings TabGroupSettings { get; } = new MdiTabGroupSettings();

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                mdiParent = value;
                value.Controls.Add(strip);
                value.MdiChildActivate += MdiParent_MdiChildActivate;
            }
        }

        /// <summary>One group holding a tab for every MDI child.</summary>
        public List<MdiTabGroup> TabGroups
        {
            // Built afresh from MdiChildren on every read, so changes to the returned lists have
            // no effect, unlike Infragistics's live tab groups.
            get
            {
                var groups = new List<MdiTabGroup>();
                if (mdiParent != null) groups.Add(new MdiTabGroup(mdiParent.MdiChildren.Select(f => new MdiTab(f)).ToList()));
                return groups;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child == null) return;
            TabPage page = strip.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == child);
            if (page == null)
            {
                page = new TabPage(child.Text) { Tag = child };
                strip.TabPages.Add(page);
                child.TextChanged += (s, a) => page.Text = child.Text;
                child.FormClosed += (s, a) => strip.TabPages.Remove(page);
                child.WindowState = FormWindowState.Maximized;
            }
            strip.SelectedTab = page;
        }
    }

    public class MdiTabGroup
    {
        internal MdiTabGroup(List<MdiTab> tabs) { Tabs = tabs; }
        public List<MdiTab> Tabs { get; }
    }

    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }
        public Form Form { get; }
        public void Activate() { Form.Activate(); }
    }

    public class MdiTabSettings
    {
        public Appearance ActiveTabAppearance { get; set; } = new Appearance();
        public Appearance HotTrackTabAppearance { get; set; } = new Appearance();
        public Appearance SelectedTabAppearance { get; set; } = new Appearance();
        public Appearance TabAppearance { get; set; } = new Appearance();
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean HotTrack { get; set; }
        public TabCloseButtonAlignment CloseButtonAlignment { get; set; }
        public TabCloseButtonVisibility CloseButtonVisibility { get; set; }
    }

    public class MdiTabGroupSettings
    {
        public TabCloseButtonLocation CloseButtonLocation { get; set; }
        public Size TabPadding { get; set; }
    }
}
