/*
 * Passes sales journal queries for a date range straight to SalesJournalDB, returning either
 * SalesJournal objects or a DataTable.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Transactions;
using System.Data;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Responsible for all transactions with the database
    /// </summary>
    [DataObject]
    public static class SalesJournalManager
    {
        /// <summary>
        /// Marked as the default select method for data-source controls that read DataObject
        /// attributes.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static List<SalesJournal> GetList(DateTime startDate, DateTime endDate)
        {
            return SalesJournalDB.GetList(startDate, endDate);
        }

        public static DataTable GetSalesJournalData(DateTime startDate, DateTime endDate)
        {
            return SalesJournalDB.GetSalesJournalData(startDate, endDate);
        }
    }
}
