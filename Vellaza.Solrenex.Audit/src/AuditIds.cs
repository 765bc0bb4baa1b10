using T = Vellaza.Solrenex.BusinessEntities.Tables;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Audit table and action ids under the names the audit classes use; the values are those of
    /// Tables and AuditAction (Insert 1, Update 2, Delete 3).
    /// </summary>
    public static class Enums
    {
        public enum DatabaseTable
        {
            Currency = T.syBa_Currency,
            CompanyProfile = T.syBa_CompanyProfile,
            CanvassDetailSupplier = T.syBa_CanvassDetailSupplier,
            CollectionReceipts = T.syBa_CollectionReceipts,
            CollectionReceiptsDetail = T.syBa_CollectionReceiptsDetail
        }

        public enum Table
        {
            ProductCategory = T.syBa_ProductCategory,
            Purchasing = T.syBa_Purchasing,
            PurchaseOrderPrintDetail = T.syBa_PurchaseOrderPrintDetail
        }

        public enum AuditAction { Edit = 2 }

        public enum Action { Insert = 1, Delete = 3 }
    }

    internal static class clsEnumerator
    {
        internal enum Tables
        {
            ISSUANCE_DETAIL = T.syBa_IssuanceDetail,
            LANDED_COST = T.syBa_LandedCost,
            LANDED_COST_DETAIL = T.syBa_LandedCostDetail,
            ISSUANCE_RESERVATION = T.syBa_IssuanceReservation,
            MACHINE_AND_PREVENTIVE = T.syBa_MachineAndPreventive,
            MATERIAL_REQUEST = T.syBa_MaterialRequest
        }

        internal enum AuditAction { UPDATE = 2 }
    }

    /// <summary>
    /// Declared in this namespace, so it is found before System.Linq.Lookup.
    /// </summary>
    internal static class Lookup
    {
        internal enum Tables
        {
            PURCHASE_ORDER = T.syBa_PurchaseOrder,
            RECEIVING_DETAIL = T.syBa_ReceivingDetail
        }
    }

    internal enum Audits { Update = 2 }

    internal enum ActionAudit { Updated = 2 }
}

namespace Vellaza.Solrenex.Audit.Tool
{
    /// <summary>
    /// The shipping label has no Tables member, so it gets a new id.
    /// </summary>
    public enum RtsInvTableValues
    {
        ReturnToSupplier = T.syBa_ReturnToSupplier,
        ReturnToSupplierShippingLabel = 109
    }

    public enum RtsInvActionValues { Insert = 1, Delete = 3 }
}
