using System;
using System.Data;
using System.Data.Sql;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;
using System.Transactions;
namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Static data-object facade over PettyCashVoucherCancelledDB that adds sorting, paging and
    /// audit entries, plus a cancel-by-id call.
    /// </summary>
    [DataObject]
    public static class PettyCashVoucherCancelledManager
{
        /// <summary>
        /// Returns the id on success, or 0 when the data layer reports failure. The audit entry is
        /// written only on success.
        /// </summary>
        public static int SaveByIdEncodedBy(int id, String encoded_by)
        {
            //save the data
            if (PettyCashVoucherCancelledDB.SaveByIdEncodedBy(id, encoded_by))
            {
                // Uses the same audit code as the other entries in this class, recorded under
                // encoded_by with the id in the message.
                AuditManager.AuditInsert(false, encoded_by, (int)Tables.qaQt_PettyCashVoucherCancelled, id, "Cancelled and reverse transaction ref id:" + id);
                return id;
            }
            else
                return 0;
        }

		#region ListDataSource
      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, true)]
      public static PettyCashVoucherCancelledCollection GetList()
      {
          PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria = new PettyCashVoucherCancelledCriteria();
          // An empty sort expression and -1 paging values mean the list comes back unsorted and
          // unpaged.
          return GetList(pettycashvouchercancelledCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="sortExpression">The sort expression.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PettyCashVoucherCancelledCollection GetList(string sortExpression)
      {
          PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria = new PettyCashVoucherCancelledCriteria();
          return GetList(pettycashvouchercancelledCriteria, sortExpression, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PettyCashVoucherCancelledCollection GetList(int startRowIndex, int maximumRows)
      {
          PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria = new PettyCashVoucherCancelledCriteria();
          return GetList(pettycashvouchercancelledCriteria, string.Empty, startRowIndex, maximumRows);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="pettycashvouchercancelledCriteria">The pettycashvouchercancelled criteria.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PettyCashVoucherCancelledCollection GetList(PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria)
      {
          return GetList(pettycashvouchercancelledCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="pettycashvouchercancelledCriteria">The pettycashvouchercancelled criteria.</param>
      /// <param name="sortExpression">The sort expression.</param>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PettyCashVoucherCancelledCollection GetList(PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria, string sortExpression, int startRowIndex, int maximumRows)
      {
          // All matching rows are loaded; sorting and paging happen in memory afterwards.
          PettyCashVoucherCancelledCollection myPettyCashVoucherCancelledCollection = PettyCashVoucherCancelledDB.GetList(pettycashvouchercancelledCriteria);

          //If we have a sort expression, sort the data.
          if(!string.IsNullOrEmpty(sortExpression))
          {
              // Sorts in place before paging, so a page is a slice of the sorted order.
              myPettyCashVoucherCancelledCollection.Sort(new PettyCashVoucherCancelledComparer(sortExpression));
          }

          //If we want to page the results and get only portion of them...
          if(startRowIndex >= 0 && maximumRows > 0)
          {
              // Applies only when start is at least 0 and max is above 0. For example, start 20
              // with max 10 gives rows 20 to 29, and a start past the end gives an empty
              // collection.
              return new PettyCashVoucherCancelledCollection(myPettyCashVoucherCancelledCollection.Skip(startRowIndex).Take(maximumRows).ToList());
          }
          else
              return myPettyCashVoucherCancelledCollection;

      }
		
      /// <summary>
      /// Gets the count of the list.
      /// </summary>
      /// <param name="pettycashvouchercancelledCriteria">The pettycashvouchercancelled criteria.</param>
      /// <returns></returns>
      public static int SelectCountForGetList(PettyCashVoucherCancelledCriteria pettycashvouchercancelledCriteria)
      {
          // Counts all matching rows, ignoring paging.
          return PettyCashVoucherCancelledDB.SelectCountForGetList(pettycashvouchercancelledCriteria);
      }
      #endregion
			
		#region SaveMethods
      /// <summary>
      /// Gets the item.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PettyCashVoucherCancelled GetItem(int id)
      {
          return PettyCashVoucherCancelledDB.GetItem(id);
      }
      /// <summary>
      /// Saves the specified my pettycashvouchercancelled.
      /// </summary>
      /// <param name="myPettyCashVoucherCancelled">My pettycashvouchercancelled.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update, true)]
      public static int Save(PettyCashVoucherCancelled myPettyCashVoucherCancelled)
      {
          //Make sure the object passes all validation criteria
          if (!(myPettyCashVoucherCancelled.Validate()))
          {
              throw new InvalidSaveOperationException("Can't save an invalid pettycashvouchercancelled. Please make sure Validate() returns true before you call Save.");
          }

          // Suppress runs the audit and save calls outside any transaction the caller has open, so
          // a caller's rollback does not undo them.
          TransactionScope scope =
              new TransactionScope(TransactionScopeOption.Suppress);
          using (scope)
          {
              //check if this is a modified data before saving
              if (myPettyCashVoucherCancelled.mId != 0)
                  AuditUpdate(myPettyCashVoucherCancelled);

              //save the data
              int id = PettyCashVoucherCancelledDB.Save(myPettyCashVoucherCancelled);

              //audit this if it is new data
              if (myPettyCashVoucherCancelled.mId == 0)
                  AuditInsert(myPettyCashVoucherCancelled, id);
          
              // Set after the insert check, which needs the pre-save value of 0.
              myPettyCashVoucherCancelled.mId = id;

              scope.Complete();
              return id;
          }

      }
		
      /// <summary>
      /// Deletes the specified my pettycashvouchercancelled.
      /// </summary>
      /// <param name="myPettyCashVoucherCancelled">My pettycashvouchercancelled.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Delete, true)]
      public static int Delete(PettyCashVoucherCancelled myPettyCashVoucherCancelled)
      {
          //Check if the object was really deleted
          if (PettyCashVoucherCancelledDB.Delete(myPettyCashVoucherCancelled.mId))
          {
              //audit delete
              AuditDelete(myPettyCashVoucherCancelled);
              
              // Returns the deleted id, or 0 when nothing was deleted. The audit entry is written
              // only on success.
              return myPettyCashVoucherCancelled.mId;
          }
          else
              return 0;      
      }
      
      #endregion

		#region AuditCode
      
      private static void AuditInsert(PettyCashVoucherCancelled myPettyCashVoucherCancelled, int id)
      {
          // Same audit code as the cancel entry and the other audit calls in this class.
          AuditManager.AuditInsert(false, myPettyCashVoucherCancelled.mUserFullName, (int)Tables.qaQt_PettyCashVoucherCancelled, id, "Insert");
      }

      private static void AuditDelete(PettyCashVoucherCancelled myPettyCashVoucherCancelled)
      {
          AuditManager.AuditDelete(false, myPettyCashVoucherCancelled.mUserFullName, (int)Tables.qaQt_PettyCashVoucherCancelled, myPettyCashVoucherCancelled.mId, "Delete");
      }

      /// <summary>
      /// Runs before the save so the stored record still holds the old values to compare against.
      /// </summary>
      private static void AuditUpdate(PettyCashVoucherCancelled myPettyCashVoucherCancelled)
      {
          //get old records
          PettyCashVoucherCancelled myOldPettyCashVoucherCancelled = GetItem(myPettyCashVoucherCancelled.mId);

          //check logs
          AuditCollection auditCollection = PettyCashVoucherCancelledAudit.Audit(myPettyCashVoucherCancelled, myOldPettyCashVoucherCancelled);

          // A null collection means no entries; each entry found is saved on its own.
          if (auditCollection != null)
          {
              foreach (BusinessEntities.Audit myAudit in auditCollection)
              {
                  AuditManager.AuditSave(false, myAudit);
              }
          }

      }

      #endregion

      #region Nested Types

      /// <summary>
      /// A private class to handle sorting semantics 
      /// </summary>
      private class PettyCashVoucherCancelledComparer : IComparer<PettyCashVoucherCancelled>
      {
          private string _sortColumn;
          private bool _reverse;

          /// <summary>
          /// Initializes a new instance of the <see cref="PettyCashVoucherCancelledComparer"/> class.
          /// </summary>
          /// <param name="sortExpression">The sort expression.</param>
          public PettyCashVoucherCancelledComparer(string sortExpression)
          {
              if (string.IsNullOrEmpty(sortExpression))
              {
                  sortExpression = "field_name desc";
              }

              // Case-insensitive suffix check for descending order.
              _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

              if (_reverse)
              {
                  // Removes the five characters of " desc". For example, "Remarks desc" becomes
                  // "Remarks".
                  _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
              }
              else
              {
                  _sortColumn = sortExpression;
              }
          }

          /// <summary>
          /// Compares the specified x.
          /// </summary>
          /// <param name="x">The x.</param>
          /// <param name="y">The y.</param>
          /// <returns></returns>
          public int Compare(PettyCashVoucherCancelled x, PettyCashVoucherCancelled y)
          {
              int result = 0;

              switch (_sortColumn.ToUpperInvariant())
              {
                  // Only "FIELD", in any case, compares mRemarks. For any other column name every
                  // pair compares equal.
                  case "REMARKS":
                  case "FIELD": result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                      break;
              }

              int reverseMultiplier = 1;

              if (_reverse)
              {
                  reverseMultiplier = -1;
              }

              // A factor of -1 reverses the order.
              return result * reverseMultiplier;
          }
      }

      #endregion
   }			
}
