/*
 * Resets input controls, shows or hides the second panel of a SplitContainer, and provides key and
 * focus handlers for text boxes, Infragistics combos and grids. The clearing and handler-wiring
 * methods walk a control tree recursively, so one call on a form or panel reaches every nested
 * control. The grid handlers are attached to an UltraGrid's KeyDown and KeyPress events. They let
 * arrow keys and Return move between cells while staying in edit mode, skipping rows that are
 * filtered out.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace Vellaza.Pelnonix.Utilities
{
    public static class ControlUtil
    {
        /// <summary>
        /// Resets each recognised input control under parent, descending into any child that has
        /// its own controls before resetting the child itself; controls of other types keep their
        /// state.
        /// </summary>
        public static void ClearConent(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Controls.Count > 0) ClearConent(c);

                // A Label is reset to "0" only when its Tag is the "id" marker, so ordinary
                // caption labels keep their text.
                if (c is TextBox) (c as TextBox).Text = string.Empty;
                else if (c is Label && c.Tag == "id") (c as Label).Text = "0";
                else if (c is CheckBox) (c as CheckBox).Checked = false;
                else if (c is RadioButton) (c as RadioButton).Checked = false;
                else if (c is UltraCombo) { (c as UltraCombo).Value = null; (c as UltraCombo).Text = string.Empty; }
                else if (c is PictureBox) (c as PictureBox).Image = null;
            }


        }
        /// <summary>
        /// Panel1's minimum is lowered to 1 before the splitter moves to 1, so that distance lies
        /// within the allowed range; Panel2 then takes nearly all the space and keeps at least 30
        /// pixels.
        /// </summary>
        public static void ExpandPanel2(SplitContainer mySplitContainer)
        {
            mySplitContainer.Panel1MinSize = 1;
            mySplitContainer.Panel2MinSize = 30;
            mySplitContainer.Panel2Collapsed = false;
            mySplitContainer.SplitterDistance = 1;
        }

        public static void HidePanel2(SplitContainer mySplitContainer)
        {
            mySplitContainer.Panel2Collapsed = true;

        }
        /// <summary>
        /// Each call adds another subscription, so wiring the same panel twice makes every handler
        /// run twice per event.
        /// </summary>
        public static void TextBoxEnterLeaveEventHandler(Control panel)
        {
           
            foreach (Control field in panel.Controls)
            {
                if (field is TextBox)
                {
                    field.KeyDown += control_KeyDown;
                    field.Enter += control_Enter;
                    field.Leave += control_Leave;
                }


                // UltraCombos get only the focus highlight; Return keeps its default behaviour
                // there.
                if (field is UltraCombo)
                {

                    field.Enter += controlUltraCombo_Enter;
                    field.Leave += controlUltraCombo_Leave;

                }
                if (field.HasChildren)
                {
                    TextBoxEnterLeaveEventHandler(field);
                }
            }
        }
        /// <summary>
        /// Same walk as TextBoxEnterLeaveEventHandler but for text boxes only, with highlight and
        /// no Return-to-Tab.
        /// </summary>
        public static void TextBoxEnterLeaveNoKeyDownEventHandler(Control panel)
        {
           
            foreach (Control field in panel.Controls)
            {
                if (field is TextBox)
                {
                    field.Enter += control_Enter;
                    field.Leave += control_Leave;
                }
                if (field.HasChildren)
                {
                    TextBoxEnterLeaveNoKeyDownEventHandler(field);
                }
               
            }
        }
        private static void control_Leave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
        }
        private static void control_Enter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// SendKeys queues a Tab keystroke to the active window, so focus moves to the next control
        /// in tab order.
        /// </summary>
        private static void control_KeyDown(object sender, KeyEventArgs e)
        {
         
            if (e.KeyData == Keys.Return)
            {
                
                    e.Handled = false;
                    SendKeys.Send("{TAB}");
            }

        }
        /// <summary>
        /// UltraCombo paints through its Appearance object, so the colour is set there rather than
        /// on Control.BackColor.
        /// </summary>
        private static void controlUltraCombo_Leave(object sender, EventArgs e)
        {
            ((UltraCombo)sender).Appearance.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
        }
        private static void controlUltraCombo_Enter(object sender, EventArgs e)
        {
            ((UltraCombo)sender).Appearance.BackColor = System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// Integer-only KeyPress filter: digits and backspace (char code 8) pass, anything else is
        /// swallowed by setting Handled.
        /// </summary>
        public static void TextBoxNumericInt_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            if (Char.IsDigit(e.KeyChar))
            {
              
                e.Handled = false;
            }
            else if (Convert.ToInt32(e.KeyChar) == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }
        /// <summary>
        /// Same as the integer filter but also admits the period (char code 46).
        /// </summary>
        public static void TextBoxNumericDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            if (Char.IsDigit(e.KeyChar))
            {
              
                e.Handled = false;
            }
            else if (Convert.ToInt32(e.KeyChar) == 8)
                e.Handled = false;
            else if (Convert.ToInt32(e.KeyChar) == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Previews the text as it would read after the key replaces the current selection. The key
        /// is rejected only when that text contains a period and either the part after the first
        /// period exceeds 7 characters or the split yields more than 7 pieces. Example:
        /// "12.3456789" with the caret at the end, then '1' typed, gives fraction "34567891" (8
        /// characters), so the key is dropped. Characters that are neither control keys, digits nor
        /// '.' reach no branch and keep Handled false.
        /// </summary>
        public static void TextBoxNumericDecimal4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                //Allow All Control Keys
            }
            else if (char.IsNumber(e.KeyChar) || e.KeyChar == '.')
            {
                TextBox obj = sender as TextBox;
                int selectionStart = obj.SelectionStart;
                int selectionEnd = obj.SelectionStart + obj.SelectionLength;
                string newText = obj.Text.Substring(0, selectionStart) + e.KeyChar.ToString() + obj.Text.Substring(selectionEnd);
                string[] parsenewText = newText.Split('.');
                if (parsenewText.Length > 1)
                {
                    if (parsenewText[1].Length > 7 || parsenewText.Length > 7)
                    {
                        e.Handled = true;
                    }
                }

            }



        }

        /// <summary>
        /// Returns the nearest earlier visible sibling, recursing through the same column of each
        /// filtered-out row, or null at the top. Example: rows A, B (filtered), C; from C it finds
        /// B, continues from B and returns A.
        /// </summary>
        private static UltraGridRow GetPrevRow(UltraGridCell cell)
        {
            UltraGridRow tempRow = cell.Row.GetSibling(SiblingRow.Previous);

            if (tempRow != null)
            {
                if (tempRow.IsFilteredOut)
                    return GetPrevRow(tempRow.Cells[cell.Column.Index]);
                else
                    return tempRow;
            }

            else
                return null;
        }

        private static UltraGridRow GetNextRow(UltraGridCell cell)
        {
            UltraGridRow tempRow = cell.Row.GetSibling(SiblingRow.Next);

            if (tempRow != null)
            {
                if (tempRow.IsFilteredOut)
                    return GetNextRow(tempRow.Cells[cell.Column.Index]);
                else
                    return tempRow;
            }

            else
                return null;
        }

        /// <summary>
        /// Does nothing without an active cell; every move re-enters edit mode on the new cell.
        /// </summary>
        public static void ultraGrid_KeyDown(object sender, KeyEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            UltraGridCell cell = grid.ActiveCell;

            if (cell == null)
                return;

            Keys key = e.KeyCode;

            // Card view lays records out side by side, so the arrows are swapped: Right and Left
            // step between records, Down and Up between fields.
            if (cell.Band.CardView)
            {
                switch (key)
                {
                    case Keys.Right:
                        key = Keys.Down;
                        break;
                    case Keys.Left:
                        key = Keys.Up;
                        break;
                    case Keys.Down:
                        key = Keys.Right;
                        break;
                    case Keys.Up:
                        key = Keys.Left;
                        break;
                }
            }


            UltraGridRow row = null;

            switch (key)
            {
                case Keys.Right:
                    grid.PerformAction(UltraGridAction.NextCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                    e.Handled = true;
                    break;
                case Keys.Left:
                    grid.PerformAction(UltraGridAction.PrevCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);

                    e.Handled = true;
                    break;
                case Keys.Down:

                    row = GetNextRow(cell);

                    // At the last visible row Handled stays false, so the grid's own handling of
                    // the key applies.
                    if (row != null)
                    {
                        row.Cells[cell.Column].Activate();
                        grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:

                    UltraGridRow row1 = GetPrevRow(cell);

                    if (row1 != null)
                    {
                        row1.Cells[cell.Column].Activate();
                        grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        e.Handled = true;
                    }
                    break;
                case Keys.Return:
                    row = GetNextRow(cell);

                    if (row != null)
                    {
                        row.Cells[cell.Column].Activate();
                        grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Typing a printable key on a cell not yet editing starts editing and replaces the cell's
        /// content instead of appending to it.
        /// </summary>
        public static void ultraGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid grid = sender as UltraGrid;
            UltraGridCell cell = grid == null ? null : grid.ActiveCell;

            if (cell != null && !cell.IsInEditMode && cell.CanEnterEditMode)
            {
                if (!char.IsControl(e.KeyChar))
                {
                    grid.PerformAction(UltraGridAction.EnterEditMode);

                    // Entering edit mode can be cancelled or move activation, so the editor is
                    // used only if this same cell is now editing.
                    if (grid.ActiveCell == cell && cell.IsInEditMode)
                    {
                        Infragistics.Win.EmbeddableEditorBase editor = grid.ActiveCell.EditorResolved;

                        if (editor.SupportsSelectableText)
                        {
                            editor.SelectionStart = 0;
                            editor.SelectionLength = editor.TextLength;

                            // Masked editors are cleared and keep Handled false, so the mask
                            // editor receives the key itself; other editors take the character
                            // directly, and Handled stops it being typed a second time.
                            if (editor is Infragistics.Win.EditorWithMask)
                                editor.SelectedText = string.Empty;
                            else
                            {
                                editor.SelectedText = new string(e.KeyChar, 1);
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
