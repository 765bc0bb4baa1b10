// Stand-in for Infragistics.Win.UltraWinTree: a TreeView with keyed nodes, written from this
// repository's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
    public enum UltraTreeDisplayStyle { Default, WindowsVista }
    public enum HideExpansionIndicators { Default, OnMouseLeave }

    public class UltraTree : TreeView, ISupportInitialize
    {
        private UIElementBorderStyle borderStyle;

        /// <summary>Fires after a node is selected.</summary>
        public new event AfterNodeSelectEventHandler AfterSelect;

        public Appearance Appearance { get; set; } = new Appearance();
        public Override Override { get; set; } = new Override();
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public HideExpansionIndicators HideExpansionIndicators { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get; set; }
        public ScrollBarLook ScrollBarLook { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                // Every style but None shows as a single line here; the real tree draws each
                // border style its own way.
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            return GetNodeAt(point) as UltraTreeNode;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }
    }

    /// <summary>A node; Key is the TreeNode's Name. The Override's NodeAppearance colours are shown.</summary>
    public class UltraTreeNode : TreeNode
    {
        private Override nodeOverride;

        public UltraTreeNode()
        {
            LeftImages = new NodeImages(this);
        }

        public string Key { get { return Name; } set { Name = value; } }
        public NodeImages LeftImages { get; }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public Override Override
        {
            get { return nodeOverride ?? (nodeOverride = new Override()); }
            set
            {
                nodeOverride = value;
                ForeColor = value.NodeAppearance.ForeColor;
                BackColor = value.NodeAppearance.BackColor;
            }
        }
    }

    /// <summary>Images left of a node's text; a key names an image of the tree's ImageList.</summary>
    public class NodeImages
    {
        private readonly TreeNode node;

        internal NodeImages(TreeNode node) { this.node = node; }

        public void Add(object image)
        {
            // Only a string key is taken, so an Image or other object clears the node's image, and
            // each call replaces the last; the real collection can hold several images.
            node.ImageKey = node.SelectedImageKey = image as string;
        }
    }

    public class Override
    {
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public int ItemHeight { get; set; }
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public Appearance HotTrackingNodeAppearance { get; set; } = new Appearance();
        public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
    }

    public class SelectEventArgs : EventArgs { }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
}
