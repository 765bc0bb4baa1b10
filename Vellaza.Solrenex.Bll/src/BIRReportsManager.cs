/*
 * Each public method passes its BIRReportsCriteria unchanged to the BIRReportsDB method of the
 * same name and returns that result directly. Results come back either as a BIRReportsCollection
 * or, for the methods ending in DT, as a DataTable. This layer adds no validation, sorting or
 * paging of its own.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.Collection;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using System.Transactions;
using System.Data;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The class is static and keeps no fields, so its methods share no state and can be called in
    /// any order.
    /// </summary>
    public static class BIRReportsManager
    {
        /// <summary>
        /// A null criteria is not checked here; it reaches BIRReportsDB as is.
        /// </summary>
        public static BIRReportsCollection GetListInventoryBook(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListInventoryBook(criteria);
        }
        public static BIRReportsCollection GetListSalesBook(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListSalesBook(criteria);
        }

        public static BIRReportsCollection GetListPurchaseBookLocal(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListPurchaseBookLocal(criteria);
        }
        public static BIRReportsCollection GetListGeneralJournal(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListGeneralJournal(criteria);
        }

        public static BIRReportsCollection GetListGeneralLedger(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListGeneralLedger(criteria);
        }

        /// <summary>
        /// Each BOA method forwards to a different BIRReportsDB method than its non-BOA
        /// counterpart, so changing one forwarder leaves the other untouched.
        /// </summary>
        public static BIRReportsCollection GetListBIRAccountingSeriesBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRAccountingSeriesBOA(criteria);
        }
        public static BIRReportsCollection GetListBIRGeneralLedgerBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRGeneralLedgerBOA(criteria);
        }

        public static BIRReportsCollection GetListBIRGeneralJournalBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRGeneralJournalBOA(criteria);
        }

        public static BIRReportsCollection GetListBIRSalesJournalBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRSalesJournalBOA(criteria);
        }

        public static BIRReportsCollection GetListBIRPurchaseJournalBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRPurchaseJournalBOA(criteria);
        }
        /// <summary>
        /// This is the non-BOA counterpart of GetListBIRAccountingSeriesBOA.
        /// </summary>
        public static BIRReportsCollection GetListBIRAccountingSeries(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRAccountingSeries(criteria);
        }
        public static BIRReportsCollection GetListBIRInventoryBookBOA(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListBIRInventoryBookBOA(criteria);
        }

       

        /// <summary>
        /// The DT methods cover five reports that also have collection forms, and callers choose
        /// the shape they need.
        /// </summary>
        public static DataTable GetListGeneralLedgerDT(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListGeneralLedgerDT(criteria);
        }
        public static DataTable GetListGeneralJournalDT(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListGeneralJournalDT(criteria);
        }

        public static DataTable GetListSalesBookDT(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListSalesBookDT(criteria);
        }
        public static DataTable GetListPurchaseBookLocalDT(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListPurchaseBookLocalDT(criteria);
        }

        /// <summary>
        /// Like the other DT methods, this returns the DataTable from BIRReportsDB without
        /// reshaping it.
        /// </summary>
        public static DataTable GetListInventoryBookDT(BIRReportsCriteria criteria)
        {
            return BIRReportsDB.GetListInventoryBookDT(criteria);
        }
    }
}
