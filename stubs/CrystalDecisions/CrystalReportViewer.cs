// Stand-in for Crystal Reports' WinForms viewer (CrystalDecisions.Windows.Forms), written from this repository's
// callers only: it shows the report's parameter values and data rows in a read-only grid, and PrintReport prints
// the same lines through the print dialog.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>
    /// Only None is defined in this stub; the real enum also has GroupTree and ParameterPanel.
    /// </summary>
    public enum ToolPanelViewType { None }

    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            ColumnHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(grid);
        }

        /// <summary>
        /// These settings are only stored in this stub and change nothing, whereas the real viewer
        /// uses them to pick the view and show or hide its toolbar buttons and logo.
        /// </summary>
        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowCopyButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowPrintButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; Refresh(); }
        }

        /// <summary>Fills the grid again from the report, one row of cells per line.</summary>
        public override void Refresh()
        {
            grid.Rows.Clear();
            grid.Columns.Clear();
            List<string[]> lines = (reportSource as ReportDocument)?.Lines() ?? new List<string[]>();
            for (int i = 0, n = lines.Count == 0 ? 0 : lines.Max(l => l.Length); i < n; i++) grid.Columns.Add("c" + i, "");
            foreach (string[] line in lines) grid.Rows.Add(line);
            base.Refresh();
        }

        public void PrintReport()
        {
            List<string> text = ((ReportDocument)reportSource).TextLines();
            int next = 0;
            var document = new PrintDocument { DocumentName = reportSource.ToString() };
            document.PrintPage += (sender, e) =>
            {
                using (var font = new Font(FontFamily.GenericMonospace, 9))
                {
                    float y = e.MarginBounds.Top, height = font.GetHeight(e.Graphics);
                    for (; next < text.Count && y + height <= e.MarginBounds.Bottom; y += height)
                        e.Graphics.DrawString(text[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                    e.HasMorePages = next < text.Count;
                }
            };
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) document.Print();
            }
        }
    }
}
