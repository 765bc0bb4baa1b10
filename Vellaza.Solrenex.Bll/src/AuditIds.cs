using T = Vellaza.Solrenex.BusinessEntities.Tables;

namespace Vellaza.Solrenex.Bll
{
    // Audit table and action ids under the names the managers use. The values are those of Tables
    // and AuditAction (Insert 1, Update 2, Delete 3); a table is taken by the meaning of the
    // manager that names it, with the id its audit class writes. Constants, because some callers
    // assign them to the int mTableId without a cast. Internal, so no other part sees these names.

    internal static class AuditActions
    {
        internal const int Insert = 1, INSERT = 1, Added = 1, Delete = 3, DELETE = 3, Deleted = 3;
    }

    internal static class EnumAction { internal const int INSERT = 1, DELETE = 3; }
    internal static class DataBaseActions { internal const int Insert = 1, Delete = 3; }
    internal static class AuditedActions { internal const int Add = 1, Delete = 3; }
    internal static class DataActions { internal const int Insert = 1, Delete = 3; }
    internal static class ActionsEnum { internal const int Insert = 1, Delete = 3; }
    internal static class ActionsDone { internal const int Insert_1 = 1, Delete_3 = 3; }

    internal static class Table
    {
        internal const int purchaseorderdetail = (int)T.syBa_PurchaseOrderDetail;
        internal const int receiving = (int)T.syBa_Receiving;
        internal const int receivingdetail = (int)T.syBa_ReceivingDetail;

        internal enum SalesQuotationTableEnum { SalesQuotation = T.syBa_SalesQuotation }
        internal enum ProductTableEnum { Section = T.syBa_Section }
        internal enum ServicinvoiceTableEnum { ServiceInvoiceDetail = T.syBa_ServiceInvoiceDetail }
    }

    internal static class TableClass
    {
        internal const int MachinePreventive = (int)T.syBa_MachineAndPreventive;
        internal const int MaterialRequest = (int)T.syBa_MaterialRequest;
        internal const int MaterialRequestDetail = (int)T.syBa_MaterialRequestDetail;
    }

    internal static class EnumTable
    {
        internal const int ExchangeRate = (int)T.syBa_ExchangeRate;
        internal const int Incoterms = (int)T.syBa_Incoterms;
        internal const int SKU = (int)T.syBa_Inventory;
    }

    internal static class DataBaseTables
    {
        // ReceiptsManager's table; ReceiptsAudit writes 64 too.
        internal const int Receiving = (int)T.syBa_ReceiptsMaterialsInspection;
        internal const int ReceiptsMaterialBarcode = (int)T.syBa_ReceiptsMaterialBarcode;
        internal const int ReplaceForSupplier = (int)T.syBa_ReplacementFromSupplierDetail;
    }

    internal static class AuditedTables
    {
        internal const int CustomerPO = (int)T.syBa_CustomerPO;
        // No Tables member: new ids after the highest one in use (109).
        internal const int DefaultApproverSignatories = 110;
        internal const int DateSignatoriesConfirmed = 111;
    }

    internal static class TransTableId
    {
        internal const int Customer = (int)T.syBa_Customer;
        internal const int Unit = (int)T.syBa_Unit;
    }

    internal static class AuditTables
    {
        internal const int SALES_DEBIT_MEMO = (int)T.syBa_SalesDebitMemo;
        internal const int SALES_INVOICE_DETAIL = (int)T.syBa_SalesInvoiceDetail;
    }

    internal static class AuditLogEnum
    {
        internal const int SupplierAddresses = (int)T.syBa_SupplierAddressesDetail;
        internal const int SupplierCategory = (int)T.syBa_SupplierCategoryDetail;
    }

    internal static class Utilities
    {
        internal static class AuditAction
        {
            internal const int NotificationLogs = (int)T.syBa_NotificationLogs;
            internal const int Operator = (int)T.syBa_Operator;
            internal const int ProjectDescription = (int)T.syBa_ProjectDescription;
        }

        internal static class UserActivityType { internal const int Create = 1, Delete = 3; }
    }
}
