/*
 * Static business-layer service for issuance detail lines, wrapping IssuanceDetailDB with
 * in-memory sorting and paging, validation and audit records. The GetList overloads all route into
 * one four-argument method that fetches every matching row, optionally orders it with the private
 * comparer, then cuts out a page. Save and Delete pair each database write with an audit entry:
 * changed fields are compared before an update is written, an insert is logged after the write
 * supplies the key, and a delete is logged only after it succeeds. The same Save and Delete are
 * driven by IssuanceManager for each line of an issuance, after it stamps the parent key and user
 * onto the line.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
     /// <summary>
     /// The DataObject attributes let data-source controls find these methods; the Select method
     /// flagged true is the one chosen by default.
     /// </summary>
     [DataObject]
     public static class IssuanceDetailManager
     {
        #region Shared methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
         public static IssuanceDetailCollection GetList()
         {
             // A new default criteria object, with the -1 page arguments meaning no paging, so the
             // caller gets every row the data layer returns for it.
             IssuanceDetailCriteria collection = new IssuanceDetailCriteria();
             return GetList(collection, string.Empty, -1, -1);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static IssuanceDetailCollection GetList(string sortExpression)
         {
             IssuanceDetailCriteria collection = new IssuanceDetailCriteria();
             return GetList(collection, sortExpression, -1, -1);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static IssuanceDetailCollection GetList(int startRowIndex, int maximumRows)
         {
             // Unsorted paging, so page contents follow whatever order IssuanceDetailDB.GetList
             // produces.
             IssuanceDetailCriteria collection = new IssuanceDetailCriteria();
             return GetList(collection, string.Empty, startRowIndex, maximumRows);
         }
 
         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static IssuanceDetailCollection GetList(IssuanceDetailCriteria issuancedetailCriteria)
         {
             return GetList(issuancedetailCriteria, string.Empty, -1, -1);
         }

         [DataObjectMethod(DataObjectMethodType.Select, false)]
         public static IssuanceDetailCollection GetList(IssuanceDetailCriteria issuancedetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
         {
             // Everything that matches the criteria is fetched first; sorting and paging below
             // operate on that in-memory list.
             IssuanceDetailCollection collection = IssuanceDetailDB.GetList(issuancedetailCriteria);

             // Sort the list
             if (!string.IsNullOrEmpty(sortExpression))
             {
                 // Only a non-empty expression builds a comparer, so an empty one keeps the
                 // database order.
                 collection.Sort(new IssuanceDetailComparer(sortExpression));
             }

             // Retrieve only the needed rows
             if (startRowIndex >= 0 && maximumRows > 0)
             {
                 // Pages are zero-based: start 0 and size 5 yield the first five lines, start 5
                 // the next five, and a start past the end yields an empty collection; a negative
                 // start or non-positive size returns the full list.
                 return new IssuanceDetailCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
             }
             else
                 return collection;
         }

        public static int SelectCountForGetList(IssuanceDetailCriteria issuancedetailCriteria)
        {
            // Row count straight from the database for the same criteria, independent of any page,
            // for use as the total count beside the paged list.
            return IssuanceDetailDB.SelectCountForGetList(issuancedetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceDetail GetItem(int id)
        {
            IssuanceDetail item;
            item = IssuanceDetailDB.GetItem(id);
            return item;
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(IssuanceDetail myIssuanceDetail)
        {
            // An invalid line throws InvalidSaveOperationException before anything is audited or
            // written, which also stops IssuanceManager.Save partway through its loop over detail
            // lines.
            if (!myIssuanceDetail.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid issuancedetail. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the audit and save calls below run outside any ambient transaction,
            // including one a caller may have open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // if primary id is 0, then it's a insert transaction
                if (myIssuanceDetail.mId != 0)
                    AuditUpdate(myIssuanceDetail);

                // Any update audit must come before this write, since it reads the stored line to
                // compare; the key returned here is used for the insert audit and copied back into
                // mId.
                int id = IssuanceDetailDB.Save(myIssuanceDetail);
                // mId is unchanged until the assignment below, so this still distinguishes a new
                // line from an existing one.
                if (myIssuanceDetail.mId == 0) // must audit after the save to get the id
                    AuditInsert(myIssuanceDetail, id);

                // update the value of the primary id object field, in case it's persisted earlier by the caller
                myIssuanceDetail.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(IssuanceDetail myIssuanceDetail)
        {
            // The bool from IssuanceDetailDB.Delete gates the audit; nothing is logged when it
            // returns false.
            if (IssuanceDetailDB.Delete(myIssuanceDetail.mId))
            {
                AuditDelete(myIssuanceDetail);
                // A successful delete returns the line's own key, a failed one 0, so 0 can't tell
                // failure from a line that had key 0.
                return myIssuanceDetail.mId;  // delete successful
            }
            else
                return 0;   // delete failed

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Insert audit written with the new key from the database save, as the line's mId is still
        /// 0 at that point; the user comes from the line's mUserId.
        /// </summary>
        private static void AuditInsert(IssuanceDetail myIssuanceDetail, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myIssuanceDetail.mUserId;
            audit.mTableId = (short) Tables.IssuanceDetail;
            audit.mRowId = id;
            audit.mActionId = (byte)Actions.Insert; // insert action
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Logged only after a successful delete, keyed by the line's mId.
        /// </summary>
        private static void AuditDelete(IssuanceDetail myIssuanceDetail)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myIssuanceDetail.mUserId;
            audit.mTableId = (short)Tables.IssuanceDetail;
            audit.mRowId = myIssuanceDetail.mId;
            audit.mActionId = (byte)Actions.Delete;  
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Reads the stored line by key and hands old and new to IssuanceDetailAudit.Audit; each
        /// returned entry is saved through AuditManager.AuditSave, and a null collection means
        /// nothing is saved.
        /// </summary>
        private static void AuditUpdate(IssuanceDetail myIssuanceDetail)
        {
            IssuanceDetail oldIssuanceDetail = GetItem(myIssuanceDetail.mId);
            AuditCollection collection = IssuanceDetailAudit.Audit(myIssuanceDetail, oldIssuanceDetail);

            if (collection != null)
            {
                foreach (BusinessEntities.Audit audit in collection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

         #region Sorting

         /// <summary>
         /// Orders issuance details by a column named in a sort expression, optionally reversed.
         /// </summary>
         private class IssuanceDetailComparer : IComparer<IssuanceDetail>
         {
             /// <summary>
             /// Sort column name with a trailing " desc" already removed.
             /// </summary>
             private string _sortColumn;
             /// <summary>
             /// Set when the expression ends with " desc", compared without regard to case.
             /// </summary>
             private bool _reverse;
 
             public IssuanceDetailComparer(string sortExpression)
             {
                 if (string.IsNullOrEmpty(sortExpression))
                 {
                     sortExpression = "field_name desc";
                 }
 
                 // parse the sort string
                 _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                 if (_reverse)
                 {
                     // Drops the last five characters, the " desc" suffix: "FIELD desc" becomes
                     // "FIELD".
                     _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                 }
                 else
                 {
                     _sortColumn = sortExpression;
                 }
             }
 
             public int Compare(IssuanceDetail x, IssuanceDetail y)
             {
                 int result = 0;

                 // Upper-casing makes the match case-insensitive, so "field" and "FIELD" both
                 // select the mRemarks comparison; any other column leaves result at 0.
                 switch(_sortColumn.ToUpperInvariant())
                 {
                     case "FIELD":
                         // Ordinal comparison ignoring case; string.Compare puts a null remark
                         // before any non-null one.
                         result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                         break;
                 }

                 // reverse the sort order if necessary
                 int reverseInt = 1;
                 if (_reverse)
                 {
                     reverseInt = -1;
                 }

                 // Multiplying by -1 flips the sign, so with "FIELD desc" a remark of "b" sorts
                 // ahead of "a".
                 return result * reverseInt;
             }
         }
 
         #endregion
     }
}
