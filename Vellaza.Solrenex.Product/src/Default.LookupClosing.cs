/*
 * Reacts to child lookup forms closing on the product screen by reloading the matching combo and
 * selecting the id the child form holds. Location, department and supplier lookups also move focus
 * along a fixed chain: category to location to department to supplier to project. Closing with a
 * zero id changes nothing. The form's designer components are released on dispose.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Maintenance.Department;
using Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectDescription;
using Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectViewer;
using Vellaza.Solrenex.Supplier;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Product
{
    public partial class Default : Form, ICRUD, IComboSelection, IRowCountUpdater
    {
        #region MainPage Dropdown Control Events

        private void ProjectDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = (Maintenance.ProjectMaintenance.ProjectDescription.Default)sender;
            // A zero id returns early, so the combo keeps its existing list, value and focus.
            if (frm.mProjectDescriptionId == 0) return;

            // Reload before setting Value, since an id created in the child form would be missing
            // from the old list and could not be selected.
            UltraComboUtil.ProjectDescription(ProjectDescriptionultraCombo);
            ProjectDescriptionultraCombo.Value = frm.mProjectDescriptionId;
        }

        private void InventoryCategory_FormClosing(object sender, FormClosingEventArgs e)
        {
            InventoryCategory.Default frm = (InventoryCategory.Default)sender;
            if (frm.mInventoryCategoryId == 0) return;
            UltraComboUtil.InventoryCategory(InventoryCategoryultraCombo);
            InventoryCategoryultraCombo.Value = frm.mInventoryCategoryId;
            // Focus moves to the next lookup only when a selection was made.
            LocationultraCombo.Focus();
        }

        private void ProductLocation_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = (ProductLocation.Default)sender;
            if (frm.mProductLocationId == 0) return;
            UltraComboUtil.ProductLocation(LocationultraCombo);
            LocationultraCombo.Value = frm.mProductLocationId;
            DepartmentultraCombo.Focus();
        }

        private void Department_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = (Maintenance.Department.Default)sender;
            if (frm.mDepartmentId == 0) return;
            UltraComboUtil.Department(DepartmentultraCombo);
            DepartmentultraCombo.Value = frm.mDepartmentId;
            SupplierultraCombo.Focus();
        }

        private void Supplier_FormClosing(object sender, FormClosingEventArgs e)
        {
            var frm = (Supplier.Default)sender;
            if (frm.mSupplierId == 0) return;
            UltraComboUtil.Supplier(SupplierultraCombo);
            SupplierultraCombo.Value = frm.mSupplierId;
            ProjectultraCombo.Focus();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
