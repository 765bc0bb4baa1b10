/*
 * Backs data-bound controls for SalesBillingStatement headers and drives the saving of their
 * detail lines through SalesBillingStatementDetailManager. Lists come whole from
 * SalesBillingStatementDB and are sorted by remarks and paged in memory. Save validates, and for
 * an existing statement it calls MessageUtil.TransactChanged and AuditUpdate before overwriting.
 * It then saves the header, saves kept details under the returned id and deletes removed ones. It
 * logs a cancellation notification when mCancelledBy is set. For a new statement it writes the
 * insert audit, reads the row back for its number and logs a posted notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Data.Common;
using System.Data;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static partial class SalesBillingStatementManager
    {
        #region -- Select --
        /// <summary>
        /// Returns all the SalesBillingStatement items. The items are loaded and not lazyloaded.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SalesBillingStatementCollection GetList()
        {
            SalesBillingStatementCriteria salesbillingstatementCriteria = new SalesBillingStatementCriteria();

            // With -1 for both paging arguments and an empty sort, the full overload returns every
            // statement unsorted.
            return GetList(salesbillingstatementCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementCollection GetList(string sortExpression)
        {
            SalesBillingStatementCriteria salesbillingstatementCriteria = new SalesBillingStatementCriteria();
            return GetList(salesbillingstatementCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementCollection GetList(int startRowIndex, int maximumRows)
        {
            SalesBillingStatementCriteria salesbillingstatementCriteria = new SalesBillingStatementCriteria();
            return GetList(salesbillingstatementCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementCollection GetList(SalesBillingStatementCriteria salesbillingstatementCriteria)
        {
            return GetList(salesbillingstatementCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatementCollection GetList(SalesBillingStatementCriteria salesbillingstatementCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every matching statement is loaded before sorting and paging are applied to it in
            // memory.
            SalesBillingStatementCollection salesbillingstatements = SalesBillingStatementDB.GetList(salesbillingstatementCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                salesbillingstatements.Sort(new SalesBillingStatementComparer(sortExpression));
            }

            // Start 40 with size 20 returns positions 40 to 59. If only 45 rows exist, five are
            // returned, and a start past the end gives an empty collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SalesBillingStatementCollection(salesbillingstatements.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return salesbillingstatements;
        }

        /// <summary>
        /// Returns the total count for the same criteria, unaffected by sort or paging.
        /// </summary>
        public static int SelectCountForGetList(SalesBillingStatementCriteria salesbillingstatementCriteria)
        {
            return SalesBillingStatementDB.SelectCountForGetList(salesbillingstatementCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SalesBillingStatement GetItem(int id)
        {
            return SalesBillingStatementDB.GetItem(id);
        }
        #endregion

        #region -- Save --
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SalesBillingStatement mySalesBillingStatement)
        {
            // Only the header is checked here. Each detail is checked later by
            // SalesBillingStatementDetailManager.Save, which throws after the header row has
            // already been written.
            if (!mySalesBillingStatement.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid salesbillingstatement. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress means no ambient transaction covers these steps, so header, detail,
            // notification and audit writes each stand alone if a later step throws.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing statement both calls run before the database save, so
                // AuditUpdate still sees the old stored values.
                if (mySalesBillingStatement.mId != 0)
                {
                    Pelnonix.Utilities.MessageUtil.TransactChanged(mySalesBillingStatement.mNumber);
                    AuditUpdate(mySalesBillingStatement);
                }

                // The returned id is the one handed to the details, the notifications and the
                // insert audit below.
                int id = SalesBillingStatementDB.Save(mySalesBillingStatement);

                if (mySalesBillingStatement.mSalesBillingStatementDetailCollection != null)
                {
                    foreach (SalesBillingStatementDetail mySetSalesBillingStatementDetail in mySalesBillingStatement.mSalesBillingStatementDetailCollection)
                    {
                        // Each kept detail is pointed at the saved header and given its user, so a
                        // new header's details attach to the row just created.
                        mySetSalesBillingStatementDetail.mSalesbillingStatementId = id;
                        mySetSalesBillingStatementDetail.mUserId = mySalesBillingStatement.mUserId;
                        SalesBillingStatementDetailManager.Save(mySetSalesBillingStatementDetail);
                    }
                }

                if (mySalesBillingStatement.mDeletedSalesBillingStatementDetailCollection != null)
                {
                    // Removed details are deleted one by one. The user id is copied first because
                    // the detail's delete audit records mUserId. A delete that removes nothing
                    // returns 0 without failing this save.
                    foreach (SalesBillingStatementDetail mySetSalesBillingStatementDetail in mySalesBillingStatement.mDeletedSalesBillingStatementDetailCollection)
                    {
                        mySetSalesBillingStatementDetail.mUserId = mySalesBillingStatement.mUserId;
                        SalesBillingStatementDetailManager.Delete(mySetSalesBillingStatementDetail);
                    }
                }

                // Runs on every save while mCancelledBy holds text, not only on the save that sets
                // it, and uses the number on the caller's object.
                if (!string.IsNullOrEmpty(mySalesBillingStatement.mCancelledBy))
                {
                    Dal.NotificationLogsDB.SaveNotif(mySalesBillingStatement.mUserId, id, string.Format("{0} {1}", mySalesBillingStatement.mNumber, Audit.NotificationLogsMessages.transaction_cancelled), BusinessEntities.Modules.SalesBillingStatement.ToString(), Audit.NotificationLogsMessages.transaction);
                }

                // Still 0 here only when this call inserted, since mId is replaced afterwards.
                if (mySalesBillingStatement.mId == 0)
                {
                    AuditInsert(mySalesBillingStatement, id);
                    // The number comes from the row read back from the database rather than from
                    // the caller's object. It is used both for TransactSaved and in the posted
                    // message.
                    SalesBillingStatement mySalesBillingStatement_ = GetItem(id);

                    Pelnonix.Utilities.MessageUtil.TransactSaved(mySalesBillingStatement_.mNumber);

                    // The message is the number, a space, then the posted text, filed under the
                    // SalesBillingStatement module.
                    Dal.NotificationLogsDB.SaveNotif(mySalesBillingStatement.mUserId, id, string.Format("{0} {1}", mySalesBillingStatement_.mNumber, Audit.NotificationLogsMessages.transaction_posted), BusinessEntities.Modules.SalesBillingStatement.ToString(), Audit.NotificationLogsMessages.transaction);

                }

                mySalesBillingStatement.mId = id;

                myScope.Complete();
                return id;
            }

        }
		#endregion

		#region -- Delete --

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SalesBillingStatement mySalesBillingStatement)
        {
            // Returns the header id on success. Returns 0 with no audit when the database reports
            // nothing removed.
            if (SalesBillingStatementDB.Delete(mySalesBillingStatement.mId))
            {
                AuditDelete(mySalesBillingStatement);
                return mySalesBillingStatement.mId;
            }
            else
                return 0;
        }
		#endregion

		#region -- Private --
        
		/// <summary>
		/// Writes one INSERT audit record directly through AuditDB, keyed by the new id and the
		/// saving user.
		/// </summary>
		private static void AuditInsert(SalesBillingStatement mySalesBillingStatement, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesBillingStatement.mUserId;
            myAudit.mTableId = (short)BusinessEntities.Tables.SalesBillingStatement;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)BusinessEntities.Actions.INSERT;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(SalesBillingStatement mySalesBillingStatement)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = mySalesBillingStatement.mUserId;
            myAudit.mTableId = (short)Tables.SalesBillingStatement;
            myAudit.mRowId = mySalesBillingStatement.mId;
            myAudit.mActionId = (byte)Actions.DELETE;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(SalesBillingStatement mySalesBillingStatement)
        {
            // Reads the stored statement so SalesBillingStatementAudit can compare it with the
            // incoming one. Each resulting entry is saved through AuditManager.AuditSave, and null
            // means there is nothing to log.
            SalesBillingStatement oldSalesBillingStatement = GetItem(mySalesBillingStatement.mId);
            AuditCollection myAuditCollection = Solrenex.Audit.SalesBillingStatementAudit.Audit(mySalesBillingStatement, oldSalesBillingStatement);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        private class SalesBillingStatementComparer : IComparer<SalesBillingStatement>
        {
            private string _sortColumn;
            private bool _reverse;

            public SalesBillingStatementComparer(string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // "field DESC" sets descending order and leaves column "field"; an expression
                // without the suffix is used whole as the column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(SalesBillingStatement x, SalesBillingStatement y)
            {
                int result = 0;

                // Only "field", in any casing, sorts anything: it compares mRemarks ordinally,
                // ignoring case, with nulls first. Other columns, including the default
                // "field_name", leave every pair equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverseInt = 1;
                // Invert if needed
                if (_reverse)
                {
                    reverseInt = -1;
                }

                // Multiplying by -1 reverses the order for a descending sort.
                return result * reverseInt;
            }

        }
        #endregion

    }
}
