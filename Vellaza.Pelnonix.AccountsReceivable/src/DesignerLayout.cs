using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    /// <summary>
    /// Plain placement for the designer halves of this part: a caption and its field(s) beside it,
    /// one row every 27 pixels; grid columns declared as designer columns.
    /// </summary>
    internal static class DesignerLayout
    {
        internal static void Field(Control parent, int left, int row, Label label, string text, params Control[] controls)
        {
            label.AutoSize = false;
            label.Text = text;
            label.TextAlign = label is LinkLabel ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;
            label.SetBounds(left, 4 + row * 27, 110, 22);
            parent.Controls.Add(label);
            int x = left + 114;
            foreach (Control control in controls)
            {
                control.Location = new Point(x, 4 + row * 27);
                parent.Controls.Add(control);
                x += control.Width + 4;
            }
        }

        /// <summary>
        /// The caption goes into the label strip (docked inside fields), the controls beside it.
        /// </summary>
        internal static void Field(Panel labels, Panel fields, int row, Label label, string text, params Control[] controls)
        {
            label.AutoSize = false;
            label.Text = text;
            label.TextAlign = label is LinkLabel ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;
            label.SetBounds(0, 4 + row * 27, labels.Width - 4, 22);
            labels.Controls.Add(label);
            int x = labels.Width + 4;
            foreach (Control control in controls)
            {
                control.Location = new Point(x, 4 + row * 27);
                fields.Controls.Add(control);
                x += control.Width + 4;
            }
        }

        internal static T Named<T>(T control, string name, int width) where T : Control
        {
            control.Name = name;
            control.Width = width;
            return control;
        }

        /// <summary>
        /// keyCaptions holds pairs of property name and caption; only the columns named in
        /// editable can be changed in the grid.
        /// </summary>
        internal static void Columns(UltraGrid grid, string editable, params string[] keyCaptions)
        {
            UltraGridBand band = new UltraGridBand("Band 0", -1);
            for (int i = 0; i + 1 < keyCaptions.Length; i += 2)
            {
                UltraGridColumn column = new UltraGridColumn(keyCaptions[i]);
                column.Header.Caption = keyCaptions[i + 1];
                column.Header.VisiblePosition = i / 2;
                if (keyCaptions[i].EndsWith("Amount") || keyCaptions[i].EndsWith("Price") || keyCaptions[i] == "mAmountPhp") column.Format = "#,##0.00";
                if (("," + editable + ",").IndexOf("," + keyCaptions[i] + ",") < 0) column.CellActivation = Activation.NoEdit;
                band.Columns.AddRange(new object[] { column });
            }
            grid.DisplayLayout.BandsSerializer.Add(band);
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }
    }
}
