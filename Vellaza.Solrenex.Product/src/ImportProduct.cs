/*
 * Loads a comma-separated file into a grid for preview, then writes each grid row to the import
 * staging table. Browsebutton_Click fills dataGridView1 from the chosen file, one cell per
 * mColumns entry. Importbutton_Click reads those same cells back by column name and copies them as
 * strings onto a new product entity. It stamps the entity with the session user's id and saves it
 * through ProductDB.SaveImportProductToTempTbl. The grid is the only state the two handlers share,
 * so Import sends whatever rows the grid holds at that moment.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Utilities;
using ProductEntity = Vellaza.Solrenex.BusinessEntities.Product;

namespace Vellaza.Solrenex.Product
{
    /// <summary>
    /// Reads a comma-separated file (a header line, then one item a line, in the column order of
    /// the import table) and stages every line through ProductDB.SaveImportProductToTempTbl.
    /// </summary>
    public partial class ImportProduct : Form
    {
        /// <summary>
        /// Names both the grid columns and, by position, the file fields. The k-th comma-separated
        /// value of a line lands in the column named mColumns[k], and Importbutton_Click reads each
        /// cell back by that same name, so renaming or reordering an entry here changes both ends.
        /// </summary>
        private static readonly string[] mColumns =
        {
            "ItemType", "ItemCategory", "Project", "ProjectPhase", "ProjectDescription", "ItemCode", "Description",
            "InventoryCategory", "ItemGrouping", "Tracking", "Location", "Department", "Supplier", "Currency",
            "PurchaseUnit", "InventoryUnit", "ConversionOperator", "ConversionValue", "DiscrepancyRate", "ReorderLevel",
            "BeginningQty", "BufferQty", "GITQty", "UnitCost", "UnitPrice", "ATCCode", "Remarks"
        };

        public ImportProduct()
        {
            InitializeComponent();
            // Each column gets the same string as its name and its header, which is what lets
            // row.Cells["ItemType"] find it later.
            foreach (string column in mColumns)
                dataGridView1.Columns.Add(column, column);
        }

        private void Browsebutton_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            FiletextBox.Text = openFileDialog1.FileName;
            // Clears the rows of any earlier file, so browsing again replaces the preview rather
            // than adding to it.
            dataGridView1.Rows.Clear();
            string[] lines = File.ReadAllLines(openFileDialog1.FileName);
            // Starts at index 1 to skip the header line; a file with only a header leaves the grid
            // empty.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0) continue;
                string[] values = lines[i].Split(',');
                object[] cells = new object[mColumns.Length];
                for (int k = 0; k < cells.Length; k++)
                    cells[k] = k < values.Length ? values[k].Trim() : string.Empty;
                dataGridView1.Rows.Add(cells);
            }
        }

        private void Importbutton_Click(object sender, EventArgs e)
        {
            // With nothing loaded, the user gets a message and the form stays open.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageUtil.Message("No record found");
                return;
            }
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                ProductEntity item = new ProductEntity();
                // Every field is passed as raw grid text; Convert.ToString turns a null cell value
                // into an empty string.
                item.mItemTypeByString = Convert.ToString(row.Cells["ItemType"].Value);
                item.mItemCategoryByString = Convert.ToString(row.Cells["ItemCategory"].Value);
                item.mProjectByString = Convert.ToString(row.Cells["Project"].Value);
                item.mProjectPhaseByString = Convert.ToString(row.Cells["ProjectPhase"].Value);
                item.mProjectDescriptionByString = Convert.ToString(row.Cells["ProjectDescription"].Value);
                item.mItemCodeByString = Convert.ToString(row.Cells["ItemCode"].Value);
                item.mDescriptionByString = Convert.ToString(row.Cells["Description"].Value);
                item.mInventoryCategoryByString = Convert.ToString(row.Cells["InventoryCategory"].Value);
                item.mItemGroupingByString = Convert.ToString(row.Cells["ItemGrouping"].Value);
                item.mTrackingByString = Convert.ToString(row.Cells["Tracking"].Value);
                item.mLocationByString = Convert.ToString(row.Cells["Location"].Value);
                item.mDepartmentByString = Convert.ToString(row.Cells["Department"].Value);
                item.mSupplierByString = Convert.ToString(row.Cells["Supplier"].Value);
                item.mCurrencyByString = Convert.ToString(row.Cells["Currency"].Value);
                item.mPurchaseUnitByString = Convert.ToString(row.Cells["PurchaseUnit"].Value);
                item.mInventoryUnitByString = Convert.ToString(row.Cells["InventoryUnit"].Value);
                item.mConversionOperatorByString = Convert.ToString(row.Cells["ConversionOperator"].Value);
                item.mConversionValueByString = Convert.ToString(row.Cells["ConversionValue"].Value);
                item.mDiscrepancyRateByString = Convert.ToString(row.Cells["DiscrepancyRate"].Value);
                item.mReorderLevelByString = Convert.ToString(row.Cells["ReorderLevel"].Value);
                item.mBeginningQtyByString = Convert.ToString(row.Cells["BeginningQty"].Value);
                item.mBufferQtyByString = Convert.ToString(row.Cells["BufferQty"].Value);
                item.mGitQtyByString = Convert.ToString(row.Cells["GITQty"].Value);
                item.mUnitCostByString = Convert.ToString(row.Cells["UnitCost"].Value);
                item.mUnitPriceByString = Convert.ToString(row.Cells["UnitPrice"].Value);
                item.mAtcCodeByString = Convert.ToString(row.Cells["ATCCode"].Value);
                item.mRemarksByString = Convert.ToString(row.Cells["Remarks"].Value);
                // Stamps each staged row with the id of the user held in the session.
                item.mUserId = SessionUtil.mUser.mId;
                // One save call per grid row, in grid order.
                ProductDB.SaveImportProductToTempTbl(item);
            }
            // The count is formatted with group separators, so 1234 rows show as "1,234 item(s)
            // imported." under an English culture; the form closes after the message.
            MessageUtil.Message(dataGridView1.Rows.Count.ToString("N0") + " item(s) imported.");
            Close();
        }
    }
}
