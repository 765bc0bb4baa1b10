/*
 * Reads and writes account classification records through AccountClassificationDB, adding
 * in-memory sorting and paging to list results and audit logging around saves and successful
 * deletes. The simpler GetList overloads supply an empty criteria object, an empty sort expression
 * or -1 paging values and pass everything to the full overload. On save, the order of steps
 * matters: the stored row is read for the update audit before AccountClassificationDB.Save writes,
 * and the insert audit follows once the new id exists. Sorting is handled by the private comparer,
 * which orders only by mRemarks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// business logic layer for the account_classification table
    /// </summary>
    [DataObject]
    public static class AccountClassificationManager
    {
        #region "Data Select Methods"
        /// <summary>
        /// Marked as the default select method. With an empty criteria object, no sort and -1
        /// paging, it returns whatever AccountClassificationDB yields for that criteria, in its
        /// order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountClassificationCollection GetList()
        {
            AccountClassificationCriteria myAccountClassificationCriteria =
                new AccountClassificationCriteria();
            return GetList(myAccountClassificationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountClassificationCollection GetList(String sortExpression)
        {
            AccountClassificationCriteria myAccountClassificationCriteria =
                new AccountClassificationCriteria();
            return GetList(myAccountClassificationCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Pages over unfiltered rows in data-layer order. See the full overload for the values
        /// that switch paging on.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountClassificationCollection GetList(int startRowIndex,
            int maximumRows)
        {
            AccountClassificationCriteria myAccountClassificationCriteria =
                new AccountClassificationCriteria();
            return GetList(myAccountClassificationCriteria, string.Empty, startRowIndex,
                maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountClassificationCollection GetList(
            AccountClassificationCriteria accountclassificationCriteria)
        {
            return GetList(accountclassificationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountClassificationCollection GetList(
            AccountClassificationCriteria accountclassificationCriteria,
            String sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria filter is applied by the data layer. The sort and page below run on
            // this complete in-memory result.
            AccountClassificationCollection myAccountClassificationCollection =
                AccountClassificationDB.GetList(
                    accountclassificationCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                myAccountClassificationCollection.Sort(
                    new AccountClassificationComparer(sortExpression));
            }

            // When paging applies, a new collection is built from the slice. For startRowIndex 0
            // and maximumRows 25 it holds at most the first 25 sorted rows. Otherwise the fetched
            // collection itself is returned.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new AccountClassificationCollection(
                    myAccountClassificationCollection.Skip(startRowIndex)
                        .Take(maximumRows).ToList());
            else
                return myAccountClassificationCollection;
        }

        /// <summary>
        /// The count comes from AccountClassificationDB for the same criteria, not from a fetched
        /// list, so it is the total before any paging.
        /// </summary>
        public static int SelectCountForGetList(
            AccountClassificationCriteria accountclassificationCriteria)
        {
            return AccountClassificationDB.SelectCountForGetList(
                accountclassificationCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountClassification GetItem(int id)
        {
            return AccountClassificationDB.GetItem(id);
        }

        #endregion

        #region "Data Update Methods"

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountClassification myAccountClassification)
        {
            // If Validate fails, InvalidSaveOperationException is thrown before any audit or
            // database write.
            if (!myAccountClassification.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountclassification. Please make sure Validate() returns true before you call Save.");
            }

            // The suppressed scope keeps these writes out of any transaction the caller has open,
            // so they stay even if that transaction rolls back.
            using (System.Transactions.TransactionScope ts
            = new System.Transactions.TransactionScope(
            System.Transactions.TransactionScopeOption.Suppress))
            {
               
	            // A non-zero mId means an existing row. Its audit must read the stored values
	            // before AccountClassificationDB.Save replaces them.
	            if(myAccountClassification.mId != 0) AuditUpdate(myAccountClassification);

                int id = AccountClassificationDB.Save(myAccountClassification);

                if (myAccountClassification.mId == 0) AuditInsert(myAccountClassification, id);
                // After the id is written back, a later Save of the same object is treated as an
                // update rather than a second insert.
                myAccountClassification.mId = id;
                ts.Complete();
                return id;
            }
        }
	
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountClassification myAccountClassification)
        {
            // Both the delete audit and the non-zero result depend on
            // AccountClassificationDB.Delete returning true. A failed delete returns 0 and logs
            // nothing.
            if (AccountClassificationDB.Delete(myAccountClassification.mId))
            {
           	AuditDelete(myAccountClassification);
                return myAccountClassification.mId;
            }
            return 0;
        }

	#endregion

        //
        // Start of Audit methods
        //

        private static void AuditInsert(AccountClassification myAccountClassification, int id)
        {
	    // Logs the insert under the new id returned by the save, with the entity's mUserFullName
	    // and the table code from Tables.
	    AuditManager.AuditInsert(false, myAccountClassification.mUserFullName, (int)Tables.qaQt_AccountClassification, id, "Insert");
        }

        private static void AuditDelete(AccountClassification myAccountClassification)
        {
            AuditManager.AuditDelete(false, myAccountClassification.mUserFullName, (int)Tables.qaQt_AccountClassification, myAccountClassification.mId, "Delete");
        }

        private static void AuditUpdate(AccountClassification myAccountClassification)
        {    
            // Reloads the stored row by id, then lets AccountClassificationAudit.Audit compare old
            // and new values. A null result means no entries are written.
            AccountClassification myOldAccountClassification = AccountClassificationManager.GetItem(myAccountClassification.mId);
            AuditCollection myAuditCollection = AccountClassificationAudit.Audit(myAccountClassification, myOldAccountClassification);
            if(myAuditCollection != null)
            {
                foreach(BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        //
        // End of Audit methods
        //

        #region Nested type: AccountClassificationComparer

        /// <summary>
        /// this method will sort AccountClassification entities
        /// you must specify AccountClassificationComparer(fieldname) for sortExpression
        /// it can accept [fieldname] and will automatically sort in ascending order
        /// it can also accept [fieldname] desc and will automatically sort in descending order
        /// where fieldname will be one of singular of the property names of the AccountClassification entity
        /// Usage thru aspx on a gridview: sortExpression="fieldname"
        /// or thru code: myAccountClassificationCollection.Sort(new AccountClassificationComparer("[fieldname]"));
        /// </summary>
        private class AccountClassificationComparer : IComparer<AccountClassification>
        {
            /// <summary>
            /// Both fields are set once in the constructor: the column name without any " desc"
            /// suffix, and whether results are inverted.
            /// </summary>
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public AccountClassificationComparer(string sortExpression)
            {
                // A null or empty expression falls back to a descending sort on field_name. That
                // name is not one of the cases in Compare, so every comparison then returns 0.
                if(String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse =
                    sortExpression.ToUpperInvariant().EndsWith(
                        " desc", StringComparison.OrdinalIgnoreCase);

                if(_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                } else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(AccountClassification x, AccountClassification y)
            {
                int compareVal = 0;

                switch(_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD": //[field]
                        // Both accepted names order by mRemarks, ordinally and ignoring case.
                        // string.Compare places a null value before any non-null one.
                        compareVal = string.Compare(
                            x.mRemarks, y.mRemarks,
                            StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int multiplier = 1;

                // A descending expression negates each result, so a pair that compares as -1
                // ascending becomes 1.
                if(_reverse)
                {
                    multiplier = -1;
                }

                return (compareVal*multiplier);
            }
        }

        #endregion
    }
}
