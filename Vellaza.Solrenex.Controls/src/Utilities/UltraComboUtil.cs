/*
 * Fills UltraCombo drop-downs from the business-layer managers. Each public method fetches its
 * list with that manager's GetList and hands it to Bind, which sets type-ahead, the value and
 * display columns, and then the data binding. Every list is therefore expected to expose mId and
 * mName: the combo's value is the chosen item's mId, while the user sees and types against mName.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// Each method binds one list from a Solrenex manager to a combo, by mId with mName shown and
    /// SuggestAppend type-ahead.
    /// </summary>
    public static class UltraComboUtil
    {
        /// <summary>
        /// Each call fetches a fresh list, so calling the method again rebinds the combo to the
        /// current data.
        /// </summary>
        public static void Currency(UltraCombo myUltraCombo) { Bind(myUltraCombo, CurrencyManager.GetList()); }
        public static void Customer(UltraCombo myUltraCombo) { Bind(myUltraCombo, CustomerManager.GetList()); }
        public static void Supplier(UltraCombo myUltraCombo) { Bind(myUltraCombo, SupplierManager.GetList()); }
        public static void Department(UltraCombo myUltraCombo) { Bind(myUltraCombo, DepartmentManager.GetList()); }
        public static void InventoryCategory(UltraCombo myUltraCombo) { Bind(myUltraCombo, InventoryCategoryManager.GetList()); }
        public static void Operator(UltraCombo myUltraCombo) { Bind(myUltraCombo, OperatorManager.GetList()); }
        public static void ProductCategory(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProductCategoryManager.GetList()); }
        public static void ProductLocation(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProductLocationManager.GetList()); }
        public static void ProductTracking(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProductTrackingManager.GetList()); }
        public static void Project(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProjectManager.GetList()); }
        public static void ProjectDescription(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProjectDescriptionManager.GetList()); }
        public static void ProjectPhase(UltraCombo myUltraCombo) { Bind(myUltraCombo, ProjectPhaseManager.GetList()); }
        public static void ShippingMethod(UltraCombo myUltraCombo) { Bind(myUltraCombo, ShippingMethodManager.GetList()); }
        public static void Unit(UltraCombo myUltraCombo) { Bind(myUltraCombo, UnitManager.GetList()); }
        public static void Personnel(UltraCombo myUltraCombo) { Bind(myUltraCombo, PersonnelManager.GetList()); }
        public static void Status(UltraCombo myUltraCombo) { Bind(myUltraCombo, StatusManager.GetList()); }

        /// <summary>
        /// ValueMember and DisplayMember are set before SetDataBinding, so that the binding finds
        /// those columns when it builds its rows.
        /// </summary>
        private static void Bind(UltraCombo myUltraCombo, object list)
        {
            // SuggestAppend both shows the matching entries and completes the typed text with the
            // first match.
            myUltraCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // Items are matched on this column when the combo's value is set or read.
            myUltraCombo.ValueMember = "mId";
            myUltraCombo.DisplayMember = "mName";
            // A null data member binds the list object itself rather than one of its members.
            myUltraCombo.SetDataBinding(list, null, true);
            // Repaints the combo so that the newly bound rows and text show at once.
            myUltraCombo.Refresh();
        }
    }
}
