using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using P = Vellaza.Pelnonix.Utilities.ControlUtil;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// The edit-panel helpers of the Solrenex forms: the list sits in Panel1 of a SplitContainer,
    /// the record's fields in Panel2.
    /// </summary>
    public static class ControlUtil
    {
        /// <summary>
        /// Opens the edit panel over nearly all of the list.
        /// </summary>
        public static void ExpandPanel(SplitContainer mySplitContainer) { P.ExpandPanel2(mySplitContainer); }

        public static void HidePanel(SplitContainer mySplitContainer) { P.HidePanel2(mySplitContainer); }

        public static void ClearConent(Control parent) { P.ClearConent(parent); }

        public static void TextBoxEnterLeaveEventHandler(Control panel) { P.TextBoxEnterLeaveEventHandler(panel); }

        /// <summary>
        /// True makes the controls in panel read-only (disabled), false enables them again. The
        /// collapse arrow stays usable, so that a read-only record's panel can still be closed.
        /// </summary>
        public static void DisableControlContent(Control panel, bool disable)
        {
            foreach (Control c in panel.Controls)
                if (!(c is Vellaza.Solrenex.Controls.CollapsePanelControl)) c.Enabled = !disable;
        }

        /// <summary>
        /// The combo's value as an id; 0 when nothing is selected.
        /// </summary>
        public static int UltraComboReturnValue(UltraCombo myUltraCombo)
        {
            return myUltraCombo.Value == null ? 0 : Convert.ToInt32(myUltraCombo.Value);
        }

        /// <summary>
        /// The number typed in the box; 0 when it is empty or not a number.
        /// </summary>
        public static int TextBoxInt(TextBox myTextBox)
        {
            int value;
            return int.TryParse(myTextBox.Text, out value) ? value : 0;
        }

        public static decimal TextBoxDecimal(TextBox myTextBox)
        {
            decimal value;
            return decimal.TryParse(myTextBox.Text, out value) ? value : 0;
        }
    }
}
