/*
 * Compares a supplier address row with its earlier copy and records each differing field as one
 * audit entry. Audit checks twelve fields in a fixed order: supplier, default flag, contact,
 * email, then the address parts from lot number to country. Each mismatch gets a new Audit.
 * LoadCommonData fills the shared columns from the current row, and the block adds the label and
 * the old and new text. Both arguments must be non-null.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class SupplierAddressesDetailAudit
	{

        #region "Methods"
        /// <summary>
        /// The first argument holds the new values and supplies the user and row id. The second is
        /// read only for the old values.
        /// </summary>
        public static AuditCollection Audit(SupplierAddressesDetail supplieraddressesdetail,SupplierAddressesDetail supplieraddressesdetailOld)
		{

			// When the rows match, this comes back empty, not null.
			AuditCollection AuditData = new AuditCollection();
			Audit supplieraddressesdetailAudit = new Audit();
			if(supplieraddressesdetail.mSupplierId != supplieraddressesdetailOld.mSupplierId)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "supplier_id";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mSupplierId.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mSupplierId.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			// If the flag is a bool, the text recorded is "True" or "False".
			if(supplieraddressesdetail.mIsDefault != supplieraddressesdetailOld.mIsDefault)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "is_default";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mIsDefault.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mIsDefault.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			// If contact address is a reference and either side is null, ToString throws and no
			// collection is returned. The same holds for the other text fields below.
			if(supplieraddressesdetail.mContactAddress != supplieraddressesdetailOld.mContactAddress)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "contact_address";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mContactAddress.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mContactAddress.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			// This field is logged as "email_address", so a search of the log must use that label.
			if(supplieraddressesdetail.mEmail != supplieraddressesdetailOld.mEmail)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "email_address";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mEmail.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mEmail.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			// Each address part is compared separately. An address move that changes street and
			// city gives two entries, street first.
			if(supplieraddressesdetail.mLotNo != supplieraddressesdetailOld.mLotNo)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "lot_no";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mLotNo.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mLotNo.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mStreet != supplieraddressesdetailOld.mStreet)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "street";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mStreet.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mStreet.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mSubdivision != supplieraddressesdetailOld.mSubdivision)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "subdivision";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mSubdivision.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mSubdivision.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mBarangay != supplieraddressesdetailOld.mBarangay)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "barangay";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mBarangay.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mBarangay.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mCity != supplieraddressesdetailOld.mCity)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "city";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mCity.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mCity.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mProvince != supplieraddressesdetailOld.mProvince)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "province";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mProvince.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mProvince.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mZipCode != supplieraddressesdetailOld.mZipCode)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "zip_code";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mZipCode.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mZipCode.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			if(supplieraddressesdetail.mCountry != supplieraddressesdetailOld.mCountry)
			{
				supplieraddressesdetailAudit = new Audit();
				LoadCommonData(ref supplieraddressesdetailAudit,supplieraddressesdetail);
				supplieraddressesdetailAudit.mField = "country";
				supplieraddressesdetailAudit.mOldValue = supplieraddressesdetailOld.mCountry.ToString();
				supplieraddressesdetailAudit.mNewValue = supplieraddressesdetail.mCountry.ToString();
				AuditData.Add(supplieraddressesdetailAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Fills the columns shared by every entry from the current row: the user, the table, the
		/// row id and the action. The field and the values are set by the caller.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierAddressesDetail supplieraddressesdetail)
		{
			audit.mUserId = supplieraddressesdetail.mUserId;
			audit.mUserFullName = supplieraddressesdetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierAddressesDetail;
			audit.mRowId =  supplieraddressesdetail.mId;
			// Always Update, whichever field changed.
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
