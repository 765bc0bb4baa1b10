/*
 * Builds the audit trail for an edit to a customer by comparing the edited customer with its
 * stored copy, one field at a time. Audit runs twenty-two comparisons in a fixed order. For each
 * field whose two values differ, it creates one audit record holding a field key and both values
 * as text. LoadCommonData stamps each record with the editing user, the customer table id, the
 * customer's row id and the edit action, all taken from the new customer object. The caller
 * receives the collection in comparison order and decides how to store it.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Has no state of its own; both members are static and work only on the objects passed in.
    /// </summary>
    public class CustomerAudit
    {
        /// <summary>
        /// The first argument is the edited customer and the second is the stored copy, and the
        /// order matters. Swapping them swaps every old and new value. It also makes LoadCommonData
        /// take the user and row id from the stored copy. If no field differs, the result is an
        /// empty collection, not null. For example, if only the phone number changed from
        /// "555-1000" to "555-2000", the result holds one record with key "contact_no", old value
        /// "555-1000" and new value "555-2000".
        /// </summary>
        public static AuditCollection Audit(Customer customer, Customer customerOld)
        {
            AuditCollection _auditCollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit _audit = new Vellaza.Solrenex.BusinessEntities.Audit();

            // A record is produced only when the two values differ under !=. Each field is read
            // through ToString, so a null reference on either side of a changed field would throw
            // before the record is added.
            if (customer.mName != customerOld.mName)
            {
                // Each changed field gets its own new record. LoadCommonData sets only the user,
                // table, row and action members, so calling it before the field, old and new
                // values are set cannot overwrite them.
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                // The keys written here are lower case with underscores and do not always match
                // the member names. For example, mContactNo is recorded as "contact_no". Code that
                // reads the trail must use these literal keys.
                _audit.mField = "name";
                // Old values always come from customerOld and new values from customer. This holds
                // in every block below.
                _audit.mOldValue = customerOld.mName.ToString();
                _audit.mNewValue = customer.mName.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mAddress != customerOld.mAddress)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "address";
                _audit.mOldValue = customerOld.mAddress.ToString();
                _audit.mNewValue = customer.mAddress.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mContactNo != customerOld.mContactNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "contact_no";
                _audit.mOldValue = customerOld.mContactNo.ToString();
                _audit.mNewValue = customer.mContactNo.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mTinNo != customerOld.mTinNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "tin_no";
                _audit.mOldValue = customerOld.mTinNo.ToString();
                _audit.mNewValue = customer.mTinNo.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mRemarks != customerOld.mRemarks)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "remarks";
                _audit.mOldValue = customerOld.mRemarks.ToString();
                _audit.mNewValue = customer.mRemarks.ToString();

                _auditCollection.Add(_audit);
            }
                        
            if (customer.mCode != customerOld.mCode)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "code";
                _audit.mOldValue = customerOld.mCode.ToString();
                _audit.mNewValue = customer.mCode.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mFaxNo != customerOld.mFaxNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "fax_no";
                _audit.mOldValue = customerOld.mFaxNo.ToString();
                _audit.mNewValue = customer.mFaxNo.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mBusinessStyle != customerOld.mBusinessStyle)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "business_style";
                _audit.mOldValue = customerOld.mBusinessStyle.ToString();
                _audit.mNewValue = customer.mBusinessStyle.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mEmailAddress != customerOld.mEmailAddress)
            { 
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer); 
                _audit.mField = "email_address";
                _audit.mOldValue = customerOld.mEmailAddress.ToString();
                _audit.mNewValue = customer.mEmailAddress.ToString();

                _auditCollection.Add(_audit);
            }

            // This and the other id comparisons below record the ids themselves as text, not the
            // names they point to.
            if (customer.mTypeOfIndustryId != customerOld.mTypeOfIndustryId)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "type_of_industry_id";
                _audit.mOldValue = customerOld.mTypeOfIndustryId.ToString();
                _audit.mNewValue = customer.mTypeOfIndustryId.ToString();

                _auditCollection.Add(_audit);
            }

            // The rate is stored in whatever text form ToString gives for its type. Two records
            // for the same rate therefore compare equal only if that formatting does.
            if (customer.mVatRate != customerOld.mVatRate)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "vat_rate";
                _audit.mOldValue = customerOld.mVatRate.ToString();
                _audit.mNewValue = customer.mVatRate.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mIsVatRegister != customerOld.mIsVatRegister)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "is_vat_register";
                _audit.mOldValue = customerOld.mIsVatRegister.ToString();
                _audit.mNewValue = customer.mIsVatRegister.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mAtcCodeId != customerOld.mAtcCodeId)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "atc_code_id";
                _audit.mOldValue = customerOld.mAtcCodeId.ToString();
                _audit.mNewValue = customer.mAtcCodeId.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mPost != customerOld.mPost)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "post";
                _audit.mOldValue = customerOld.mPost.ToString();
                _audit.mNewValue = customer.mPost.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mBankId != customerOld.mBankId)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "bank_id";
                _audit.mOldValue = customerOld.mBankId.ToString();
                _audit.mNewValue = customer.mBankId.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mPayableTo != customerOld.mPayableTo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "payable_to";
                _audit.mOldValue = customerOld.mPayableTo.ToString();
                _audit.mNewValue = customer.mPayableTo.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mPaymentType != customerOld.mPaymentType)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "payment_type";
                _audit.mOldValue = customerOld.mPaymentType.ToString();
                _audit.mNewValue = customer.mPaymentType.ToString();

                _auditCollection.Add(_audit);
            }
            
            if (customer.mPaymentTerms != customerOld.mPaymentTerms)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "payment_terms";
                _audit.mOldValue = customerOld.mPaymentTerms.ToString();
                _audit.mNewValue = customer.mPaymentTerms.ToString();

                _auditCollection.Add(_audit);
            }
            
            // The key here is "individual", not a name built from mCheckIfIndividual. Anyone
            // searching the trail for this flag must use that key.
            if (customer.mCheckIfIndividual != customerOld.mCheckIfIndividual)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "individual";
                _audit.mOldValue = customerOld.mCheckIfIndividual.ToString();
                _audit.mNewValue = customer.mCheckIfIndividual.ToString();

                _auditCollection.Add(_audit);
            }

            // The three name parts that follow are compared and recorded separately. Changing both
            // first and last name yields two records, with "lastname" ahead of "firstname".
            if (customer.mIndiLastname != customerOld.mIndiLastname)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "lastname";
                _audit.mOldValue = customerOld.mIndiLastname.ToString();
                _audit.mNewValue = customer.mIndiLastname.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mIndiFirstname != customerOld.mIndiFirstname)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "firstname";
                _audit.mOldValue = customerOld.mIndiFirstname.ToString();
                _audit.mNewValue = customer.mIndiFirstname.ToString();

                _auditCollection.Add(_audit);
            }

            if (customer.mIndiMiddlename != customerOld.mIndiMiddlename)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, customer);
                _audit.mField = "middlename";
                _audit.mOldValue = customerOld.mIndiMiddlename.ToString();
                _audit.mNewValue = customer.mIndiMiddlename.ToString();

                _auditCollection.Add(_audit);
            }

            // Records appear in the order of the checks above, not in any order of importance.
            return _auditCollection;
        }
        
        /// <summary>
        /// Fills in the part of a record that is the same for every changed field. The values come
        /// from the new customer, so the user recorded is whoever is set on the edited object. Each
        /// record built in Audit is marked as an edit.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, Customer customer)
        {
            audit.mUserId = customer.mUserId; 
            audit.mUserFullName = customer.mUserFullName;
            // The table id is the Customer value of the Modules enum cast to short. A change to
            // that enum's numbering changes the id written into new records.
            audit.mTableId = (short)Modules.Customer;
            audit.mRowId = customer.mId;
            // The action is fixed to Edit, whatever change the comparison found.
            audit.mActionId = (byte)Actions.Edit; 
        }
    }
}
