 
/*
 * Extends PurchasingReports with snake_case inputs: a supplier_master_list_filter string and an
 * integer top_filter that is 0 unless set. It also adds module_type, control_no_from_table, and
 * the trx_no_from and trx_no_to pair.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingReportsCriteria : PurchasingReports
    {
        public string supplier_master_list_filter { get; set; }
        public int top_filter { get; set; }

        public string module_type { get; set; }
        public string control_no_from_table { get; set; }

        public string trx_no_from { get; set; }
        public string trx_no_to { get; set; }

        public PurchasingReportsCriteria()
            : base() { }
    }
}
