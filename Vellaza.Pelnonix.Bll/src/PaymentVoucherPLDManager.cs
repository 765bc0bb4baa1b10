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
    /// Static data-object facade over PaymentVoucherPLDDB that adds sorting, paging and audit
    /// entries around the data calls. The overloads differ only in which arguments take their
    /// defaults.
    /// </summary>
    [DataObject]
    public static class PaymentVoucherPLDManager
{
			
		#region ListDataSource
      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, true)]
      public static PaymentVoucherPLDCollection GetList()
      {
          PaymentVoucherPLDCriteria paymentvoucherpldCriteria = new PaymentVoucherPLDCriteria();
          // An empty sort expression and -1 paging values mean the list comes back unsorted and
          // unpaged.
          return GetList(paymentvoucherpldCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="sortExpression">The sort expression.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPLDCollection GetList(string sortExpression)
      {
          PaymentVoucherPLDCriteria paymentvoucherpldCriteria = new PaymentVoucherPLDCriteria();
          return GetList(paymentvoucherpldCriteria, sortExpression, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPLDCollection GetList(int startRowIndex, int maximumRows)
      {
          PaymentVoucherPLDCriteria paymentvoucherpldCriteria = new PaymentVoucherPLDCriteria();
          return GetList(paymentvoucherpldCriteria, string.Empty, startRowIndex, maximumRows);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="paymentvoucherpldCriteria">The paymentvoucherpld criteria.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPLDCollection GetList(PaymentVoucherPLDCriteria paymentvoucherpldCriteria)
      {
          return GetList(paymentvoucherpldCriteria, string.Empty, -1, -1);
      }

      /// <summary>
      /// Gets the list.
      /// </summary>
      /// <param name="paymentvoucherpldCriteria">The paymentvoucherpld criteria.</param>
      /// <param name="sortExpression">The sort expression.</param>
      /// <param name="startRowIndex">The start row index.</param>
      /// <param name="maximumRows">The maximum rows.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPLDCollection GetList(PaymentVoucherPLDCriteria paymentvoucherpldCriteria, string sortExpression, int startRowIndex, int maximumRows)
      {
          // All matching rows are loaded first; sorting and paging below work on them in memory,
          // not in the query.
          PaymentVoucherPLDCollection myPaymentVoucherPLDCollection = PaymentVoucherPLDDB.GetList(paymentvoucherpldCriteria);

          //If we have a sort expression, sort the data.
          if(!string.IsNullOrEmpty(sortExpression))
          {
              // Sorts the collection returned by the data layer in place, before paging, so a page
              // is a slice of the sorted order.
              myPaymentVoucherPLDCollection.Sort(new PaymentVoucherPLDComparer(sortExpression));
          }

          //If we want to page the results and get only portion of them...
          if(startRowIndex >= 0 && maximumRows > 0)
          {
              // Paging applies only when both values are valid. For example, start 20 with max 10
              // gives rows 20 to 29, and a start past the end gives an empty collection. Any
              // negative start or non-positive max returns the whole list.
              return new PaymentVoucherPLDCollection(myPaymentVoucherPLDCollection.Skip(startRowIndex).Take(maximumRows).ToList());
          }
          else
              return myPaymentVoucherPLDCollection;

      }
		
      /// <summary>
      /// Gets the count of the list.
      /// </summary>
      /// <param name="paymentvoucherpldCriteria">The paymentvoucherpld criteria.</param>
      /// <returns></returns>
      public static int SelectCountForGetList(PaymentVoucherPLDCriteria paymentvoucherpldCriteria)
      {
          // The count comes from the data layer with the same criteria, so it is the total before
          // paging.
          return PaymentVoucherPLDDB.SelectCountForGetList(paymentvoucherpldCriteria);
      }
      #endregion
			
		#region SaveMethods
      /// <summary>
      /// Gets the item.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Select, false)]
      public static PaymentVoucherPLD GetItem(int id)
      {
          return PaymentVoucherPLDDB.GetItem(id);
      }
      /// <summary>
      /// Saves the specified my paymentvoucherpld.
      /// </summary>
      /// <param name="myPaymentVoucherPLD">My paymentvoucherpld.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update, true)]
      public static int Save(PaymentVoucherPLD myPaymentVoucherPLD)
      {
          //Make sure the object passes all validation criteria
          if (!(myPaymentVoucherPLD.Validate()))
          {
              throw new InvalidSaveOperationException("Can't save an invalid paymentvoucherpld. Please make sure Validate() returns true before you call Save.");
          }

          // Suppress runs the audit reads and writes and the save outside any transaction the
          // caller has open, so a caller's rollback does not undo them.
          TransactionScope scope =
              new TransactionScope(TransactionScopeOption.Suppress);
          using (scope)
          {
              //check if this is a modified data before saving
              if (myPaymentVoucherPLD.mId != 0)
                  AuditUpdate(myPaymentVoucherPLD);

              //save the data
              int id = PaymentVoucherPLDDB.Save(myPaymentVoucherPLD);

              //audit this if it is new data
              if (myPaymentVoucherPLD.mId == 0)
                  AuditInsert(myPaymentVoucherPLD, id);
          
              // mId is set only after both zero checks above, because they use the old value to
              // tell insert from update.
              myPaymentVoucherPLD.mId = id;

              // Complete is reached only if nothing above threw.
              scope.Complete();
              return id;
          }

      }
		
      /// <summary>
      /// Deletes the specified my paymentvoucherpld.
      /// </summary>
      /// <param name="myPaymentVoucherPLD">My paymentvoucherpld.</param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Delete, true)]
      public static int Delete(PaymentVoucherPLD myPaymentVoucherPLD)
      {
          //Check if the object was really deleted
          if (PaymentVoucherPLDDB.Delete(myPaymentVoucherPLD.mId))
          {
              //audit delete
              AuditDelete(myPaymentVoucherPLD);
              
              // Returns the deleted id on success, or 0 when the data layer reports nothing
              // deleted. The audit entry is written only on success.
              return myPaymentVoucherPLD.mId;
          }
          else
              return 0;      
      }
      
      #endregion

		#region AuditCode
      
      private static void AuditInsert(PaymentVoucherPLD myPaymentVoucherPLD, int id)
      {
          // The same numeric code is used for every audit entry written by this manager.
          AuditManager.AuditInsert(false, myPaymentVoucherPLD.mUserFullName, (int)Tables.qaQt_PaymentVoucherPLD, id, "Insert");
      }

      private static void AuditDelete(PaymentVoucherPLD myPaymentVoucherPLD)
      {
          AuditManager.AuditDelete(false, myPaymentVoucherPLD.mUserFullName, (int)Tables.qaQt_PaymentVoucherPLD, myPaymentVoucherPLD.mId, "Delete");
      }

      /// <summary>
      /// Must run before the save: it reloads the stored record to compare against, and after the
      /// save the old values would be gone.
      /// </summary>
      private static void AuditUpdate(PaymentVoucherPLD myPaymentVoucherPLD)
      {
          //get old records
          PaymentVoucherPLD myOldPaymentVoucherPLD = GetItem(myPaymentVoucherPLD.mId);

          //check logs
          AuditCollection auditCollection = PaymentVoucherPLDAudit.Audit(myPaymentVoucherPLD, myOldPaymentVoucherPLD);

          // A null collection means no audit entries; each entry found is saved on its own.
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
      private class PaymentVoucherPLDComparer : IComparer<PaymentVoucherPLD>
      {
          private string _sortColumn;
          private bool _reverse;

          /// <summary>
          /// Initializes a new instance of the <see cref="PaymentVoucherPLDComparer"/> class.
          /// </summary>
          /// <param name="sortExpression">The sort expression.</param>
          public PaymentVoucherPLDComparer(string sortExpression)
          {
              if (string.IsNullOrEmpty(sortExpression))
              {
                  // Only reached when the constructor is called directly, since GetList skips
                  // sorting on an empty expression.
                  sortExpression = "field_name desc";
              }

              // The check is case-insensitive, so "Remarks DESC" and "Remarks desc" both sort
              // descending.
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
          public int Compare(PaymentVoucherPLD x, PaymentVoucherPLD y)
          {
              int result = 0;

              switch (_sortColumn.ToUpperInvariant())
              {
                  // Only the column names "REMARKS" and "FIELD", in any case, compare mRemarks. For any other
                  // name every pair compares equal.
                  case "REMARKS":
                  case "FIELD": result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                      break;
              }

              int reverseMultiplier = 1;

              if (_reverse)
              {
                  reverseMultiplier = -1;
              }

              // Multiplying by -1 reverses the order. A result of 0 stays 0.
              return result * reverseMultiplier;
          }
      }

      #endregion
   }			
}
