/*
 * Compares a statement-of-accounts detail row with its earlier copy and turns each differing
 * column into one audit entry. Audit checks nine fields in a fixed order. For each mismatch it
 * builds a new Audit, fills the shared columns through LoadCommonData, and then sets the column
 * name and the before and after text. The returned AuditCollection lists entries in check order.
 * Both arguments must be non-null because their fields are read directly.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class StatementOfAccountsDetailAudit
	{

        #region "Methods"
        /// <summary>
        /// The current values come first and the old values second; swapping the arguments would
        /// swap the old and new text in every entry. The row id and user are taken from the first
        /// argument only, and mId itself is never compared.
        /// </summary>
        public static AuditCollection Audit(StatementOfAccountsDetail statementofaccountsdetail,StatementOfAccountsDetail statementofaccountsdetailOld)
		{

			// Returned as built, so two identical rows give an empty collection rather than null.
			AuditCollection AuditData = new AuditCollection();
			Audit statementofaccountsdetailAudit = new Audit();
			// Each check stands alone, so several changes give several entries. For example, if
			// quantity and amount both differ, the result holds two entries, quantity first.
			if(statementofaccountsdetail.mSoaId != statementofaccountsdetailOld.mSoaId)
			{
				// A new object for each change keeps every added entry separate from the next one
				// being filled in.
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "soa_id";
				// The parameterless ToString formats numbers by the current culture; integer ids
				// 12 and 15 become old "12" and new "15".
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mSoaId.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mSoaId.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mArOutstandingBalId != statementofaccountsdetailOld.mArOutstandingBalId)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "ar_outstanding_bal_id";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mArOutstandingBalId.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mArOutstandingBalId.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mProductId != statementofaccountsdetailOld.mProductId)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "product_id";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mProductId.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mProductId.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mQuantity != statementofaccountsdetailOld.mQuantity)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "quantity";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mQuantity.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mQuantity.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mRemarks != statementofaccountsdetailOld.mRemarks)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "remarks";
				// If remarks is a reference and either side holds null, this call throws and the
				// method returns nothing.
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mRemarks.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mRemarks.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			// Money fields are compared exactly with !=, so any difference in value produces an
			// entry.
			if(statementofaccountsdetail.mUnitPrice != statementofaccountsdetailOld.mUnitPrice)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "unit_price";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mUnitPrice.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mUnitPrice.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mAmount != statementofaccountsdetailOld.mAmount)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "amount";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mAmount.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mAmount.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mVat != statementofaccountsdetailOld.mVat)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "vat";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mVat.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mVat.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			if(statementofaccountsdetail.mNetOfVat != statementofaccountsdetailOld.mNetOfVat)
			{
				statementofaccountsdetailAudit = new Audit();
				LoadCommonData(ref statementofaccountsdetailAudit,statementofaccountsdetail);
				statementofaccountsdetailAudit.mField = "net_of_vat";
				statementofaccountsdetailAudit.mOldValue = statementofaccountsdetailOld.mNetOfVat.ToString();
				statementofaccountsdetailAudit.mNewValue = statementofaccountsdetail.mNetOfVat.ToString();
				AuditData.Add(statementofaccountsdetailAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Fills the columns that every entry shares, all taken from the current row: the user, the
		/// table, the row id and the action. The field name and the values are left to the caller.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, StatementOfAccountsDetail statementofaccountsdetail)
		{
			audit.mUserId = statementofaccountsdetail.mUserId;
			audit.mUserFullName = statementofaccountsdetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_StatementOfAccountsDetail;
			audit.mRowId =  statementofaccountsdetail.mId;
			// The action is always Update, whichever field changed.
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
