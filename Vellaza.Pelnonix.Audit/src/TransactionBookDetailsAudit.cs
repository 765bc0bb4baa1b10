/*
 * Produces update records for one line of a transaction book by comparing a new and an old
 * TransactionBookDetails. Audit walks eleven members in a fixed order. Each mismatch yields a new
 * record; LoadCommonData tags it with the TransactionBookDetails table, the line's id, the user
 * name and the update action, and then the member's label and its old and new values, converted
 * with ToString, are set. The returned collection has one record per changed member, in check
 * order, and is empty when the two copies match.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class TransactionBookDetailsAudit
    {
        /// <summary>
        /// Neither argument may be null, since both are read directly. Each check uses the member
        /// type's own !=, so that type decides what counts as a change. Every value goes through
        /// ToString, so numeric and other non-text members are stored as text.
        /// </summary>
        public static AuditCollection Audit(TransactionBookDetails transactionbookdetails, TransactionBookDetails transactionbookdetailsOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            // A change of the parent book id is logged like any other member. The record's row id
            // still comes from the new copy's mId.
            if (transactionbookdetails.mTransactionBookId != transactionbookdetailsOld.mTransactionBookId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "transaction_book_id";
                audit.mOldValue = transactionbookdetailsOld.mTransactionBookId.ToString();
                audit.mNewValue = transactionbookdetails.mTransactionBookId.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mChartOfAccountId != transactionbookdetailsOld.mChartOfAccountId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = transactionbookdetailsOld.mChartOfAccountId.ToString();
                audit.mNewValue = transactionbookdetails.mChartOfAccountId.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mNormalBalance != transactionbookdetailsOld.mNormalBalance)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "normal_balance";
                audit.mOldValue = transactionbookdetailsOld.mNormalBalance.ToString();
                audit.mNewValue = transactionbookdetails.mNormalBalance.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mRemarks != transactionbookdetailsOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "remarks";
                audit.mOldValue = transactionbookdetailsOld.mRemarks.ToString();
                audit.mNewValue = transactionbookdetails.mRemarks.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mIsPayable != transactionbookdetailsOld.mIsPayable)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "is_payable";
                audit.mOldValue = transactionbookdetailsOld.mIsPayable.ToString();
                audit.mNewValue = transactionbookdetails.mIsPayable.ToString();
                auditCollection.Add(audit);
            }
            // This amount member, like mVat, mDiscount and mCheckAmount, is logged as whatever
            // ToString returns for its type.
            if (transactionbookdetails.mNetPurchasesSales != transactionbookdetailsOld.mNetPurchasesSales)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "net_purchases_sales";
                audit.mOldValue = transactionbookdetailsOld.mNetPurchasesSales.ToString();
                audit.mNewValue = transactionbookdetails.mNetPurchasesSales.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mVat != transactionbookdetailsOld.mVat)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "vat";
                audit.mOldValue = transactionbookdetailsOld.mVat.ToString();
                audit.mNewValue = transactionbookdetails.mVat.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mDiscount != transactionbookdetailsOld.mDiscount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "discount";
                audit.mOldValue = transactionbookdetailsOld.mDiscount.ToString();
                audit.mNewValue = transactionbookdetails.mDiscount.ToString();
                auditCollection.Add(audit);
            }
            // Example: if only no_sequence and formula_string differ, the result holds exactly two
            // records in that order. Both carry the same table id, row id and action.
            if (transactionbookdetails.mNoSequence != transactionbookdetailsOld.mNoSequence)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "no_sequence";
                audit.mOldValue = transactionbookdetailsOld.mNoSequence.ToString();
                audit.mNewValue = transactionbookdetails.mNoSequence.ToString();
                auditCollection.Add(audit);
            }
            // The whole old and new values are logged, not a difference between them.
            if (transactionbookdetails.mFormulaString != transactionbookdetailsOld.mFormulaString)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "formula_string";
                audit.mOldValue = transactionbookdetailsOld.mFormulaString.ToString();
                audit.mNewValue = transactionbookdetails.mFormulaString.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbookdetails.mCheckAmount != transactionbookdetailsOld.mCheckAmount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbookdetails);
                audit.mField = "check_amount";
                audit.mOldValue = transactionbookdetailsOld.mCheckAmount.ToString();
                audit.mNewValue = transactionbookdetails.mCheckAmount.ToString();
                auditCollection.Add(audit);
            }
            

            // The collection is created at the start and never reassigned, so callers always get a
            // collection, possibly empty, never null.
            return auditCollection;
        }
        /// <summary>
        /// Sets the four members shared by every record this class emits. The
        /// TransactionBookDetails table constant keeps these records apart from those of
        /// TransactionBookAudit, which uses its own constant. The action is fixed to Update for
        /// every record.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, TransactionBookDetails transactionbookdetails)
        {
            audit.mUserFullName = transactionbookdetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.TransactionBookDetails;
            audit.mRowId = transactionbookdetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
