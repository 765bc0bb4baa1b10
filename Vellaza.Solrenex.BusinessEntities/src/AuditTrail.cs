/*
 * Numeric codes for kinds of recorded action (AuditAction), application modules (Modules) and
 * database tables (Tables), with no logic of their own. A member's integer value, not its name or
 * position, is what a number maps back to, so changing a value changes what any number produced
 * under the old one means. Every Modules member has an explicit value. Tables sets most values
 * explicitly but lets one run take values by position, and it also holds extra names for existing
 * values, so turning a value back into text can yield any of its names.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Values start at 1, so default(AuditAction), which is 0, matches no member, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum AuditAction
    {
        Insert = 1,
        Update = 2,
        Delete = 3,
        Print = 4
    }

    /// <summary>
    /// Every member here has an explicit value, so moving or regrouping lines changes nothing.
    /// Source order is not value order: Canvass is 10001 but sits after CompanyProfile at 10012.
    /// Check the whole list before picking a value for a new member.
    /// </summary>
    public enum Modules
    {
        //Start: Admin,
        User = 10015,

        // RMD: Maintenance
        Customer = 10005,
        Product = 10011,
        Supplier = 10006,
        Personnel = 10014,

        // RMD: Transactions
        Quotation = 6,
        PurchaseRequest = 10002,
        PurchaseOrder = 10003,
        Receiving = 10004,

        // Excel Import
        Unit = 10008,
        ProductCategory = 10010,
        ProductType = 10009,
        Department = 10013,
        Currency = 10007,
        CompanyProfile = 10012,

        Canvass = 10001,

        // Production: Transaction
        ProductTracking = 10018,
        ProductLocation = 10019,
        ProductGrouping = 10020,
        Meter = 10021,
        Sheet = 10022,
        Roll = 10023,

        //Excel Import
        Warehouse = 10024,

        // RMD: Product
        ProductPurchasing = 10026,

        // Inventory: Transaction
        Inventory = 10027,
        RawMaterials = 10028,

        Receipts = 10029,
        Issuance = 10030,

        WorkCenter = 10031,

        PurchaseJournal = 10032,

        PurchaseSchedule = 10033,

        //Sales:Transaction

        CustomerPO = 10035,
        DeliveryReceipts = 10036,
        SalesInvoice = 10037,

        PurchaseDebitMemo = 10038,

        SalesCreditMemo = 10039,

        ReturnToSupplier = 10040,
        SalesJournal = 10041,

        BIRReports = 10042,

        PurchaseCreditMemo = 10043,

        SalesDebitMemo = 10044,

        ReplacementFromSupplier = 10045,

        PurchaseCharges = 10046,

        Incoterms = 10047,

        OtherPurchasingReport = 10048,

        InspectionTimeLimit = 10049,
        ExchangeRate = 10050,
        LandedCost = 10051,

        //Inventory:Transactions
        ReceiptsInventory = 10052,
        ReturnToWarehouse = 10053,

        //Production:Transaction

        InventoryCategory = 10054, //for Imports mapping

        AuditTrail = 10055, //Audit Trail List

        RMInventoryOtherReports = 10056,

        Division = 10057,
        Section = 10058,

        CollectionReceipts = 10059,

        SalesQuotation = 10060,

        SalesBillingStatement = 10061,

        //Maintenance tables for SystemConfiguration

        Status = 10062,
        Operator = 10063,
        ShippingMethod = 10064,
        TypeOfIndustry = 10065,
        MachineAndPreventive = 10066,
        SupplierCategory = 10067,

        RSMMonitoring = 10068,

        StatementOfAccounts = 10069,

        Project = 10070,
        ProjectPhase = 10071,
        ProjectDescription = 10072,


        Module = 10073,

        WorkAccomplishment = 10074,

        ServiceInvoice = 10075,

        BudgetRequest = 10076,

        SearchMaterials = 10077,

        //Acknowledgement Receipt
        AcknowledgementReceipt = 10078,

        /// <summary>
        /// Modules that only the logic layer names. Other spellings callers use for the modules
        /// above (m10002, POreceivinginspection, ...) are pointed at those members rather than
        /// added: a second name for a value can change what ToString gives, and notifications
        /// use that text as the key that opens the module.
        /// </summary>
        NonconfirmingMaterials = 10079,
        /// <summary>
        /// This last member has no trailing comma. A member added after it needs a comma, and
        /// without an explicit value it would take 10081.
        /// </summary>
        SupplierStatementOfAccount = 10080
    }

    /// <summary>
    /// Members up to syBa_ProjectDescription are numbered explicitly from 1 to 91. The members
    /// after it, up to syBa_AcknowledgementReceiptDetail, have no value, so each counts up by one
    /// from the one before.
    /// </summary>
    public enum Tables
    {
        //Start: Admin
        syBa_Users = 1,
        syBa_UserAccess = 2,
        //End: Admin

        // MAINTENANCE
        syBa_Customer = 3,
        syBa_Product = 4,
        syBa_Supplier = 5,
        syBa_Personnel = 6,

        // TRANSACTION
        syBa_Quotation = 7,
        syBa_QuotationDetail = 8,

        syBa_PurchaseRequest = 9,
        syBa_PurchaseRequestDetail = 10,

        syBa_PurchaseOrder = 11,
        syBa_PurchaseOrderDetail = 12,

        syBa_Receiving = 13,
        syBa_ReceivingDetail = 14,

        // EXCEL IMPORT
        syBa_Unit = 15,
        syBa_ProductCategory = 16,
        syBa_ProductType = 17,

        syBa_Department = 18,

        syBa_Canvass = 19,
        syBa_CanvassDetail = 20,
        syBa_CanvassDetailSupplier = 21,

        syBa_Currency = 22,

        syBa_CompanyProfile = 23,

        // Production: Transaction
        syBa_ProductTracking = 24,

        //Tables
        syBa_ProductLocation = 25,
        syBa_ProductGrouping = 26,
        syBa_Meter = 27,

        syBa_Sheet = 28,

        syBa_Roll = 29,


        //Excel Import
        syBa_Warehouse = 30,

        syBa_CanvassDetailAliasCode = 31,

        syBa_Purchasing = 32,

        syBa_Inventory = 33,

        syBa_WorkCenter = 34,

        syBa_Issuance = 35,
        syBa_IssuanceDetail = 36,

        syBa_CustomerPO = 37,
        syBa_CustomerPODetail = 38,

        syBa_DeliveryReceipts = 39,
        syBa_DeliveryReceiptsDetail = 40,

        syBa_SalesInvoice = 41,
        syBa_SalesInvoiceDetail = 42,

        syBa_PurchaseDebitMemo = 43,
        syBa_PurchaseDebitMemoDetail = 44,

        syBa_SalesCreditMemo = 45,
        syBa_SalesCreditMemoDetail = 46,

        syBa_ReturnToSupplier = 47,
        syBa_ReturnToSupplierDetail = 48,

        syBa_PurchaseCreditMemo = 49,
        syBa_PurchaseCreditMemoDetail = 50,

        syBa_SalesDebitMemo = 51,
        syBa_SalesDebitMemoDetail = 52,

        syBa_CustomerAddressesDetail = 53,
        syBa_SupplierAddressesDetail = 54,

        syBa_ReplacementFromSupplier = 55,
        syBa_ReplacementFromSupplierDetail = 56,

        syBa_PurchaseOrderItemsDetail = 57,

        syBa_PurchaseCharges = 58,

        syBa_Incoterms = 59,

        syBa_PurchaseOrderPrintDetail = 60,

        syBa_ExchangeRate = 61,

        syBa_LandedCost = 62,
        syBa_LandedCostDetail = 63,

        syBa_ReceiptsMaterialsInspection = 64,
        syBa_ReceiptsMaterialBarcode = 65,
        syBa_IssuanceReservation = 66,

        syBa_ReturnToWarehouse = 67,
        syBa_ReturnToWarehouseDetail = 68,

        syBa_InventoryCategory = 69,

        syBa_Division = 70,
        syBa_Section = 71,

        syBa_CollectionReceipts = 72,
        syBa_CollectionReceiptsDetail = 73,

        syBa_SalesQuotation = 74,
        syBa_SalesQuotationDetail = 75,

        syBa_SalesBillingStatement = 76,
        syBa_SalesBillingStatementDetail = 77,

        //Maintenance tables for SystemConfiguration
        syBa_Status = 78,       
        syBa_Operator = 79,
        syBa_ShippingMethod = 80,
        syBa_TypeOfIndustry = 81,
        syBa_MachineAndPreventive = 82,
        syBa_SupplierCategory = 83,
        syBa_SupplierCategoryDetail = 84,
        syBa_SupplierAccreditation = 85,
        syBa_SupplierAccreditationDetail = 86,

         
        syBa_StatementOfAccounts = 87,
        syBa_StatementOfAccountsDetail = 88,

        // Project
        syBa_Project = 89,
        syBa_ProjectPhase = 90,
        syBa_ProjectDescription = 91,
        /// <summary>
        /// Position numbering starts here: this member is 92, syBa_BudgetRequestDetail is 93,
        /// syBa_Module is 94, and so on up to syBa_AcknowledgementReceiptDetail at 104. Inserting,
        /// removing or reordering a line in this run shifts every later value and changes the
        /// number each table name stands for.
        /// </summary>
        syBa_ExchangeRateDetail,
        syBa_BudgetRequestDetail,

        syBa_Module,
        syBa_WorkAccomplishment,
        syBa_ServiceInvoice,
        syBa_ServiceInvoiceDetail,

        syBa_MaterialRequest,
        syBa_MaterialRequestDetail,

        /// <summary>
        /// syBa_BudgetRequest is 100, while syBa_BudgetRequestDetail above is 93. Unlike most
        /// header and detail pairs here, their ids are not adjacent.
        /// </summary>
        syBa_BudgetRequest,
        syBa_NotificationLogs,
        syBa_SystemConfiguration,

        //Acknowledgement Receipt
        syBa_AcknowledgementReceipt,
        syBa_AcknowledgementReceiptDetail,

        /// <summary>
        /// The names callers use for the tables above, with the same values. Each is set
        /// explicitly, so none of them shifts a value.
        /// </summary>
        tUsers = syBa_Users,
        tUserAccess = syBa_UserAccess,
        Quotation = syBa_Quotation,
        Quotation_detail = syBa_QuotationDetail,
        Purchase_request = syBa_PurchaseRequest,
        tbl_department = syBa_Department,
        /// <summary>
        /// canvass and Canvass differ only in case and are both 19, so parsing either spelling,
        /// with or without ignoreCase, gives the same value.
        /// </summary>
        canvass = syBa_Canvass, Canvass = syBa_Canvass,
        canvass_detail = syBa_CanvassDetail, CanvassDetail = syBa_CanvassDetail,
        CanvassDetailSupplier = syBa_CanvassDetailSupplier,
        tWarehouse = syBa_Warehouse,
        canvass_detail_alias_code = syBa_CanvassDetailAliasCode, CanvassDetailAliasCode = syBa_CanvassDetailAliasCode,
        tWorkCenter = syBa_WorkCenter,
        Issuance = syBa_Issuance,
        IssuanceDetail = syBa_IssuanceDetail,
        customer_po = syBa_CustomerPO,
        customer_po_detail = syBa_CustomerPODetail,
        /// <summary>
        /// Two more names for 39, so three names in all parse to that value.
        /// </summary>
        delivery_receipts = syBa_DeliveryReceipts, tbl_delivery_receipts = syBa_DeliveryReceipts,
        tbl_delivery_receipts_detail = syBa_DeliveryReceiptsDetail,
        SalesInvoice = syBa_SalesInvoice,
        /// <summary>
        /// Only the detail table of the purchase debit memo gets an alias here;
        /// syBa_PurchaseDebitMemo (43) has none.
        /// </summary>
        PURCHASE_DEBIT_MEMO_DET = syBa_PurchaseDebitMemoDetail,
        SalesCreditMemo = syBa_SalesCreditMemo,
        SalesCreditMemoDetail = syBa_SalesCreditMemoDetail,
        PURCHASE_CREDIT_MEMO = syBa_PurchaseCreditMemo,
        PURCHASE_CREDIT_MEMO_DET = syBa_PurchaseCreditMemoDetail,
        SalesDebitMemo = syBa_SalesDebitMemo,
        SalesDebitMemoDetail = syBa_SalesDebitMemoDetail,
        customer_addresses_detail = syBa_CustomerAddressesDetail,
        LandedCost = syBa_LandedCost,
        LandedCostDetail = syBa_LandedCostDetail,
        IssuanceReservation = syBa_IssuanceReservation,
        ReturnToWarehouse = syBa_ReturnToWarehouse,
        ReturnToWarehouseDetail = syBa_ReturnToWarehouseDetail,
        InventoryCategory = syBa_InventoryCategory,
        COLLECTION_RECEIPTS = syBa_CollectionReceipts,
        COLLECTION_RECEIPTS_DETAIL = syBa_CollectionReceiptsDetail,
        SalesQuotationDetail = syBa_SalesQuotationDetail,
        SalesBillingStatement = syBa_SalesBillingStatement,
        ShippingMethod = syBa_ShippingMethod,
        StatementOfAccountsDetail = syBa_StatementOfAccountsDetail,
        budget_request_detail = syBa_BudgetRequestDetail,
        Module = syBa_Module,
        tWorkAccomplishment = syBa_WorkAccomplishment,
        ServiceInvoice = syBa_ServiceInvoice,

        /// <summary>
        /// Tables with no member above get new ids, after the highest one.
        /// </summary>
        RoleAccess = 105,
        RoleAccessDetail = 106,
        NonconfirmingMaterials = 107,
        /// <summary>
        /// At 108 this is the highest value, so a later member without an explicit value would get
        /// 109.
        /// </summary>
        NonconfirmingMaterialsDetail = 108
    }
}
