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
    /// Static data-object facade over PaymentVoucherPODB that adds sorting, paging and audit
    /// entries around the data calls. The overloads differ only in which arguments take their
    /// defaults.
    /// </summary>
    [DataObject]
    public static class PaymentVoucherPOManager
{
			
		#region ListDataSource
      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, true)]
      public static PaymentVoucherPOCollection GetList()
      {
          PaymentVoucherPOCriteria paymentvoucherpoCriteria = new PaymentVoucherPOCriteria();
          // An empty sort expression and -1 paging values mean the list comes back unsorted and
          // unpaged.
          return GetList(paymentvoucherpoCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="sortExpression">The sort expression.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPOCollection GetList(string sortExpression)
      {
          PaymentVoucherPOCriteria paymentvoucherpoCriteria = new PaymentVoucherPOCriteria();
          return GetList(paymentvoucherpoCriteria, sortExpression, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPOCollection GetList(int startRowIndex, int maximumRows)
      {
          PaymentVoucherPOCriteria paymentvoucherpoCriteria = new PaymentVoucherPOCriteria();
          return GetList(paymentvoucherpoCriteria, string.Empty, startRowIndex, maximumRows);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="paymentvoucherpoCriteria">The paymentvoucherpo criteria.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPOCollection GetList(PaymentVoucherPOCriteria paymentvoucherpoCriteria)
      {
          return GetList(paymentvoucherpoCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="paymentvoucherpoCriteria">The paymentvoucherpo criteria.</param>
      /// <param name="sortExpression">The sort expression.</param>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPOCollection GetList(PaymentVoucherPOCriteria paymentvoucherpoCriteria, string sortExpression, int startRowIndex, int maximumRows)
      {
          // All matching rows are loaded first; sorting and paging work on them in memory.
          PaymentVoucherPOCollection myPaymentVoucherPOCollection = PaymentVoucherPODB.GetList(paymentvoucherpoCriteria);

          //If we have a sort expression, sort the data.
          if(!string.IsNullOrEmpty(sortExpression))
          {
              // Sorts in place before paging, so a page is a slice of the sorted order.
              myPaymentVoucherPOCollection.Sort(new PaymentVoucherPOComparer(sortExpression));
          }

          //If we want to page the results and get only portion of them...
          if(startRowIndex >= 0 && maximumRows > 0)
          {
              // Applies only when start is at least 0 and max is above 0. For example, start 20
              // with max 10 gives rows 20 to 29, and a start past the end gives an empty
              // collection.
              return new PaymentVoucherPOCollection(myPaymentVoucherPOCollection.Skip(startRowIndex).Take(maximumRows).ToList());
          }
          else
              return myPaymentVoucherPOCollection;

      }
		
      /// <summary>
      /// Gets the count of the list.
      /// </summary>
      /// <param name="paymentvoucherpoCriteria">The paymentvoucherpo criteria.</param>
      /// <returns></returns>
      public static int SelectCountForGetList(PaymentVoucherPOCriteria paymentvoucherpoCriteria)
      {
          // The total before paging, for the same criteria.
          return PaymentVoucherPODB.SelectCountForGetList(paymentvoucherpoCriteria);
      }
      #endregion
			
		#region SaveMethods
      /// <summary>
      /// Gets the item.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPO GetItem(int id)
      {
          return PaymentVoucherPODB.GetItem(id);
      }
      /// <summary>
      /// Saves the specified my paymentvoucherpo.
      /// </summary>
      /// <param name="myPaymentVoucherPO">My paymentvoucherpo.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update, true)]
      public static int Save(PaymentVoucherPO myPaymentVoucherPO)
      {
          //Make sure the object passes all validation criteria
          if (!(myPaymentVoucherPO.Validate()))
          {
              throw new InvalidSaveOperationException("Can't save an invalid paymentvoucherpo. Please make sure Validate() returns true before you call Save.");
          }

          // Suppress runs the audit and save calls outside any transaction the caller has open, so
          // a caller's rollback does not undo them.
          TransactionScope scope =
              new TransactionScope(TransactionScopeOption.Suppress);
          using (scope)
          {
              //check if this is a modified data before saving
              if (myPaymentVoucherPO.mId != 0)
                  AuditUpdate(myPaymentVoucherPO);

              //save the data
              int id = PaymentVoucherPODB.Save(myPaymentVoucherPO);

              //audit this if it is new data
              if (myPaymentVoucherPO.mId == 0)
                  AuditInsert(myPaymentVoucherPO, id);
          
              // Assigned last, because both zero checks above rely on the value from before the
              // save.
              myPaymentVoucherPO.mId = id;

              scope.Complete();
              return id;
          }

      }
		
      /// <summary>
      /// Deletes the specified my paymentvoucherpo.
      /// </summary>
      /// <param name="myPaymentVoucherPO">My paymentvoucherpo.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Delete, true)]
      public static int Delete(PaymentVoucherPO myPaymentVoucherPO)
      {
          //Check if the object was really deleted
          if (PaymentVoucherPODB.Delete(myPaymentVoucherPO.mId))
          {
              //audit delete
              AuditDelete(myPaymentVoucherPO);
              
              // Returns the deleted id, or 0 when nothing was deleted. The audit entry is written
              // only on success.
              return myPaymentVoucherPO.mId;
          }
          else
              return 0;      
      }
      
      #endregion

		#region AuditCode
      
      private static void AuditInsert(PaymentVoucherPO myPaymentVoucherPO, int id)
      {
          // The same numeric code is used for every audit entry written by this manager.
          AuditManager.AuditInsert(false, myPaymentVoucherPO.mUserFullName, (int)Tables.qaQt_PaymentVoucherPO, id, "Insert");
      }

      private static void AuditDelete(PaymentVoucherPO myPaymentVoucherPO)
      {
          AuditManager.AuditDelete(false, myPaymentVoucherPO.mUserFullName, (int)Tables.qaQt_PaymentVoucherPO, myPaymentVoucherPO.mId, "Delete");
      }

      /// <summary>
      /// Must run before the save so the reloaded record still holds the old values to compare
      /// against.
      /// </summary>
      private static void AuditUpdate(PaymentVoucherPO myPaymentVoucherPO)
      {
          //get old records
          PaymentVoucherPO myOldPaymentVoucherPO = GetItem(myPaymentVoucherPO.mId);

          //check logs
          AuditCollection auditCollection = PaymentVoucherPOAudit.Audit(myPaymentVoucherPO, myOldPaymentVoucherPO);

          // A null collection means no changes to record.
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
      private class PaymentVoucherPOComparer : IComparer<PaymentVoucherPO>
      {
          private string _sortColumn;
          private bool _reverse;

          /// <summary>
          /// Initializes a new instance of the <see cref="PaymentVoucherPOComparer"/> class.
          /// </summary>
          /// <param name="sortExpression">The sort expression.</param>
          public PaymentVoucherPOComparer(string sortExpression)
          {
              if (string.IsNullOrEmpty(sortExpression))
              {
                  sortExpression = "field_name desc";
              }

              // Case-insensitive: "Remarks DESC" also sorts descending.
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
          public int Compare(PaymentVoucherPO x, PaymentVoucherPO y)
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
