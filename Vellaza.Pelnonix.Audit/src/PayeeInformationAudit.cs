/*
 * Records field-level changes to a payee by comparing its current state with its prior state over
 * a fixed list of columns. For each column that differs, Audit creates an entry and LoadCommonData
 * stamps the current state's user and id, the payee table and an Update action. Audit then sets
 * the column label and the old and new values as text. The entries follow the order of the checks
 * below, and an empty collection means no checked column changed.
 */
using System;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class PayeeInformationAudit
    {
        /// <summary>
        /// The current state comes first and supplies identity and user; the prior state supplies
        /// only old values, and both must be non-null. Example: toggling mVatable and changing
        /// mTerms gives two entries, vatable then terms.
        /// </summary>
        public static AuditCollection Audit(PayeeInformation payeeinformation, PayeeInformation payeeinformationOld)
        {
            AuditCollection aCol = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            
            // Name and payable_to are separate columns and are checked independently, so renaming
            // a payee logs payable_to only if that member changed as well.
            if (payeeinformation.mName != payeeinformationOld.mName)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "name";
                oAudit.mOldValue = payeeinformationOld.mName.ToString();
                oAudit.mNewValue = payeeinformation.mName.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mPayableTo != payeeinformationOld.mPayableTo)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "payable_to";
                oAudit.mOldValue = payeeinformationOld.mPayableTo.ToString();
                oAudit.mNewValue = payeeinformation.mPayableTo.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mAddress1 != payeeinformationOld.mAddress1)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "address_1";
                oAudit.mOldValue = payeeinformationOld.mAddress1.ToString();
                oAudit.mNewValue = payeeinformation.mAddress1.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mAddress2 != payeeinformationOld.mAddress2)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "address_2";
                // Reads the values through Convert.ToString rather than calling ToString on them,
                // so a missing second address line does not throw here.
                oAudit.mOldValue = Convert.ToString(payeeinformationOld.mAddress2);
                oAudit.mNewValue = Convert.ToString(payeeinformation.mAddress2);
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mContactNo != payeeinformationOld.mContactNo)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "contact_no";
                oAudit.mOldValue = payeeinformationOld.mContactNo.ToString();
                oAudit.mNewValue = payeeinformation.mContactNo.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mFaxNo != payeeinformationOld.mFaxNo)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "fax_no";
                oAudit.mOldValue = payeeinformationOld.mFaxNo.ToString();
                oAudit.mNewValue = payeeinformation.mFaxNo.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mTinNo != payeeinformationOld.mTinNo)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "tin_no";
                oAudit.mOldValue = payeeinformationOld.mTinNo.ToString();
                oAudit.mNewValue = payeeinformation.mTinNo.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mPayeeType != payeeinformationOld.mPayeeType)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "payee_type";
                oAudit.mOldValue = payeeinformationOld.mPayeeType.ToString();
                oAudit.mNewValue = payeeinformation.mPayeeType.ToString();
				aCol.Add(oAudit); 
            }

            
            // Status-like columns such as active, vatable and is_individual are logged as the text
            // of their values, each as its own entry.
            if (payeeinformation.mActive != payeeinformationOld.mActive)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "active";
                oAudit.mOldValue = payeeinformationOld.mActive.ToString();
                oAudit.mNewValue = payeeinformation.mActive.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mVatable != payeeinformationOld.mVatable)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "vatable";
                oAudit.mOldValue = payeeinformationOld.mVatable.ToString();
                oAudit.mNewValue = payeeinformation.mVatable.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mTerms != payeeinformationOld.mTerms)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "terms";
                oAudit.mOldValue = payeeinformationOld.mTerms.ToString();
                oAudit.mNewValue = payeeinformation.mTerms.ToString();
				aCol.Add(oAudit); 
            }

            
            // The tax rate is logged only when != reports a difference and is stored as ToString
            // text.
            if (payeeinformation.mTaxRate != payeeinformationOld.mTaxRate)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "tax_rate";
                oAudit.mOldValue = payeeinformationOld.mTaxRate.ToString();
                oAudit.mNewValue = payeeinformation.mTaxRate.ToString();
				aCol.Add(oAudit); 
            }

            
            // tax_coa_id and coa_id are two distinct account references, each compared and
            // labelled separately, so changing both gives two entries.
            if (payeeinformation.mTaxCoaId != payeeinformationOld.mTaxCoaId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "tax_coa_id";
                oAudit.mOldValue = payeeinformationOld.mTaxCoaId.ToString();
                oAudit.mNewValue = payeeinformation.mTaxCoaId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mCoaId != payeeinformationOld.mCoaId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "coa_id";
                oAudit.mOldValue = payeeinformationOld.mCoaId.ToString();
                oAudit.mNewValue = payeeinformation.mCoaId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mRefId != payeeinformationOld.mRefId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "ref_id";
                oAudit.mOldValue = payeeinformationOld.mRefId.ToString();
                oAudit.mNewValue = payeeinformation.mRefId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mIsIndividual != payeeinformationOld.mIsIndividual)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "is_individual";
                oAudit.mOldValue = payeeinformationOld.mIsIndividual.ToString();
                oAudit.mNewValue = payeeinformation.mIsIndividual.ToString();
				aCol.Add(oAudit); 
            }

            
            // The name parts are checked independently of the combined name column, and nothing
            // here derives one from another; each entry reflects only the member that actually
            // differs.
            if (payeeinformation.mLastname != payeeinformationOld.mLastname)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "lastname";
                oAudit.mOldValue = payeeinformationOld.mLastname.ToString();
                oAudit.mNewValue = payeeinformation.mLastname.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mFirstname != payeeinformationOld.mFirstname)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "firstname";
                oAudit.mOldValue = payeeinformationOld.mFirstname.ToString();
                oAudit.mNewValue = payeeinformation.mFirstname.ToString();
				aCol.Add(oAudit); 
            }

            
            // The middle name also tolerates null: Convert.ToString returns an empty string for a
            // null string, so clearing or setting it from null logs without throwing.
            if (payeeinformation.mMiddlename != payeeinformationOld.mMiddlename)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "middlename";
                oAudit.mOldValue = Convert.ToString(payeeinformationOld.mMiddlename);
                oAudit.mNewValue = Convert.ToString(payeeinformation.mMiddlename);
				aCol.Add(oAudit); 
            }

            
            // The remaining reference ids (ATC code, payment type, bank branch) are logged as
            // before and after id text, in this order.
            if (payeeinformation.mAtcCodeId != payeeinformationOld.mAtcCodeId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "atc_code_id";
                oAudit.mOldValue = payeeinformationOld.mAtcCodeId.ToString();
                oAudit.mNewValue = payeeinformation.mAtcCodeId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mPaymentTypeId != payeeinformationOld.mPaymentTypeId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "payment_type_id";
                oAudit.mOldValue = payeeinformationOld.mPaymentTypeId.ToString();
                oAudit.mNewValue = payeeinformation.mPaymentTypeId.ToString();
				aCol.Add(oAudit); 
            }

            
            if (payeeinformation.mBankBranchId != payeeinformationOld.mBankBranchId)
            {
                oAudit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref oAudit, payeeinformation);
                oAudit.mField = "bank_branch_id";
                oAudit.mOldValue = payeeinformationOld.mBankBranchId.ToString();
                oAudit.mNewValue = payeeinformation.mBankBranchId.ToString();
				aCol.Add(oAudit); 
            }

            // Members not checked above, including mId and mUserFullName, never produce entries.
            return aCol;
        }


		/// <summary>
		/// Sets the shared members of each payee entry. The by-ref entry only has members assigned,
		/// and the row id and user always come from the current state.
		/// </summary>
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, PayeeInformation payeeinformation)
		{
			audit.mUserFullName = payeeinformation.mUserFullName;
            // Tags entries with the payee table, so they can be told apart from journal entries
            // logged with the same column labels, such as a name or an id.
            audit.mTableId = (int) TableFields.PayeeInformation;
            audit.mRowId = payeeinformation.mId;
			// Every entry is marked Update: this class only ever describes modifications to an
			// existing payee.
			audit.mAction = (int)BusinessEntities.Enums.Action.Update; //modify
		} 
    }
}
