// Stand-in for Infragistics.Win (appearances, shared enums, the cell editor) and the namespaces the
// code only imports, written from this repository's callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    // Same numbers as System.Windows.Forms.AutoCompleteMode, so the combo can cast it.
    public enum AutoCompleteMode { None = 0, Suggest = 1, Append = 2, SuggestAppend = 3 }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Rounded4Thick }
    public enum GradientStyle { Default, Vertical, Horizontal, Elliptical, ForwardDiagonal }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum EmbeddableElementDisplayStyle { Default, Standard }

    /// <summary>Colours and looks of an element. Only BackColor and ForeColor are drawn.</summary>
    public abstract class AppearanceBase
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public string TextHAlignAsString { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public object Image { get; set; }
        public FontData FontData { get; } = new FontData();

        public void ResetBackColor() { BackColor = Color.Empty; }
        public void ResetForeColor() { ForeColor = Color.Empty; }
    }

    public class Appearance : AppearanceBase { }

    public class FontData
    {
        public string BoldAsString { get; set; }
        public float SizeInPoints { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The editor of the cell in edit mode: the grid's editing text box.</summary>
    public class EmbeddableEditorBase
    {
        private readonly TextBoxBase box;

        internal EmbeddableEditorBase(TextBoxBase box) { this.box = box; }

        public bool SupportsSelectableText { get { return box != null; } }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }
        public int TextLength { get { return box.TextLength; } }
        public string SelectedText { get { return box.SelectedText; } set { box.SelectedText = value; } }
    }

    /// <summary>Masked editor. The stand-in grid has no masks, so none is ever created.</summary>
    public class EditorWithMask : EmbeddableEditorBase
    {
        internal EditorWithMask() : base(null) { }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Office2007 }

    public class ScrollBarLook
    {
        public ScrollBarViewStyle ViewStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItem
    {
        public string Key { get; set; }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; }
    }
}

// Namespaces that files import but take nothing from: one type each so the imports resolve.
namespace Infragistics.Documents.Excel { public static class ExcelNamespaceAnchor { } }
namespace Infragistics.Win.UltraWinGrid.ExcelExport { public static class ExcelExportNamespaceAnchor { } }
namespace Infragistics.Win.UltraWinDataSource { public static class DataSourceNamespaceAnchor { } }
namespace Infragistics.Win.Printing { public static class PrintingNamespaceAnchor { } }
namespace Infragistics.Win.UltraWinMaskedEdit { public static class MaskedEditNamespaceAnchor { } }
namespace UltraGrid_Renderer { public static class RendererNamespaceAnchor { } }
