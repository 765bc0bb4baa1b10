/*
 * Records what changed when a sales invoice header is edited, by comparing the new copy with the
 * old one field by field. Audit runs twenty-three checks in a fixed order. Each mismatch gets a
 * fresh Audit object, shared columns from LoadCommonData, a field label and old and new values as
 * text, and is appended to the collection it returns. Two checks do more than log: a changed
 * approver or noter whose new value is above zero also calls Dal.NotificationLogsDB.SaveNotif, so
 * Audit has side effects beyond building the collection. An unchanged invoice yields an empty
 * collection and no notification call.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.Audit
{
    public class SalesInvoiceAudit
    {
        /// <summary>
        /// Both arguments must be non-null, since both are read at the first comparison. The row
        /// id, user and table come from the new copy; the old copy supplies only the old values
        /// and, for notifications, the invoice number.
        /// </summary>
        public static AuditCollection Audit(SalesInvoice salesinvoice, SalesInvoice salesinvoiceOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit audit = new BusinessEntities.Audit();

            // Dates are stored as text from ToString on each value, so the recorded format follows
            // that type's default formatting.
            if (salesinvoice.mDate != salesinvoiceOld.mDate)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "date";
                audit.mOldValue = salesinvoiceOld.mDate.ToString();
                audit.mNewValue = salesinvoice.mDate.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mDateReceived != salesinvoiceOld.mDateReceived)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "date_received";
                audit.mOldValue = salesinvoiceOld.mDateReceived.ToString();
                audit.mNewValue = salesinvoice.mDateReceived.ToString();
                auditcollection.Add(audit);
            }
            // The notifications below build their text from the old copy's number. If the number
            // and the approver change in the same edit, the notice therefore shows the number from
            // before the edit.
            if (salesinvoice.mNumber != salesinvoiceOld.mNumber)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "number";
                audit.mOldValue = salesinvoiceOld.mNumber.ToString();
                audit.mNewValue = salesinvoice.mNumber.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mDeliveryReceiptsId != salesinvoiceOld.mDeliveryReceiptsId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "delivery_receipts_id";
                audit.mOldValue = salesinvoiceOld.mDeliveryReceiptsId.ToString();
                audit.mNewValue = salesinvoice.mDeliveryReceiptsId.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mPreparedById != salesinvoiceOld.mPreparedById)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "prepared_by_id";
                audit.mOldValue = salesinvoiceOld.mPreparedById.ToString();
                audit.mNewValue = salesinvoice.mPreparedById.ToString();
                auditcollection.Add(audit);
            }
            // Example: an approver change from 0 to 7 adds an entry with old "0" and new "7" and
            // then calls SaveNotif. A change from 7 to 0 adds the entry but sends nothing, because
            // the new value must be above zero.
            if (salesinvoice.mApprovedById != salesinvoiceOld.mApprovedById)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "approved_by_id";
                audit.mOldValue = salesinvoiceOld.mApprovedById.ToString();
                audit.mNewValue = salesinvoice.mApprovedById.ToString();
                auditcollection.Add(audit);

                // The notification gets the editing user from the new copy and the invoice mId.
                // Its text is the old number, a space and the approved message, and the module
                // name comes from Modules.SalesInvoice.ToString(). Because this runs inside Audit,
                // each call for the same edit invokes it again.
                if(salesinvoice.mApprovedById > 0) Dal.NotificationLogsDB.SaveNotif(salesinvoice.mUserId, salesinvoice.mId, salesinvoiceOld.mNumber + " " + NotificationLogsMessages.transaction_approved, Modules.SalesInvoice.ToString(), NotificationLogsMessages.transaction);
            }
            // The noted-by member is logged under the label checked_by_id, so readers of the audit
            // trail find this change under that name.
            if (salesinvoice.mNotedById != salesinvoiceOld.mNotedById)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "checked_by_id";
                audit.mOldValue = salesinvoiceOld.mNotedById.ToString();
                audit.mNewValue = salesinvoice.mNotedById.ToString();
                auditcollection.Add(audit);

                // The same rule as for the approver applies: only a change to a positive noter id
                // triggers SaveNotif, with the noted message instead of the approved one.
                if (salesinvoice.mNotedById > 0) Dal.NotificationLogsDB.SaveNotif(salesinvoice.mUserId, salesinvoice.mId, salesinvoiceOld.mNumber + " " + NotificationLogsMessages.transaction_noted, Modules.SalesInvoice.ToString(), NotificationLogsMessages.transaction);
            }
            if (salesinvoice.mCreditmemoById != salesinvoiceOld.mCreditmemoById)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "creditmemo_by_id";
                audit.mOldValue = salesinvoiceOld.mCreditmemoById.ToString();
                audit.mNewValue = salesinvoice.mCreditmemoById.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mRemarks != salesinvoiceOld.mRemarks)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "remarks";
                // Remarks are stored without ToString, so a null remark on either side is recorded
                // as null rather than throwing.
                audit.mOldValue = salesinvoiceOld.mRemarks;
                audit.mNewValue = salesinvoice.mRemarks;
                auditcollection.Add(audit);
            }
            // Several labels do not mirror the member names: mVatOnPrices is logged as vat_prices,
            // mBrowseAR as isBrowseAR, mCWT as is_cwt, mDiscount as discount_type and mVAT as
            // is_vat.
            if (salesinvoice.mVatOnPrices != salesinvoiceOld.mVatOnPrices)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "vat_prices";
                audit.mOldValue = salesinvoiceOld.mVatOnPrices.ToString();
                audit.mNewValue = salesinvoice.mVatOnPrices.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mBrowseAR != salesinvoiceOld.mBrowseAR)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "isBrowseAR";
                audit.mOldValue = salesinvoiceOld.mBrowseAR.ToString();
                audit.mNewValue = salesinvoice.mBrowseAR.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mCWT != salesinvoiceOld.mCWT)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "is_cwt";
                audit.mOldValue = salesinvoiceOld.mCWT.ToString();
                audit.mNewValue = salesinvoice.mCWT.ToString();
                auditcollection.Add(audit);
            }
            // The flag and its value are checked separately, so changing the CWT value alone
            // yields one entry, and changing both yields two with the flag first.
            if (salesinvoice.mCWTValue != salesinvoiceOld.mCWTValue)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "cwt_value";
                audit.mOldValue = salesinvoiceOld.mCWTValue.ToString();
                audit.mNewValue = salesinvoice.mCWTValue.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mDiscount != salesinvoiceOld.mDiscount)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "discount_type";
                audit.mOldValue = salesinvoiceOld.mDiscount.ToString();
                audit.mNewValue = salesinvoice.mDiscount.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mDiscountValue != salesinvoiceOld.mDiscountValue)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "discount_value";
                audit.mOldValue = salesinvoiceOld.mDiscountValue.ToString();
                audit.mNewValue = salesinvoice.mDiscountValue.ToString();
                auditcollection.Add(audit);
            }
            // The post flag is audited like any other field; the notifications above cover only
            // approver and noter changes.
            if (salesinvoice.mPost != salesinvoiceOld.mPost)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "post";
                audit.mOldValue = salesinvoiceOld.mPost.ToString();
                audit.mNewValue = salesinvoice.mPost.ToString();
                auditcollection.Add(audit);
            }
            // Like CWT and discount, the VAT flag and the VAT value each get their own entry.
            if (salesinvoice.mVAT != salesinvoiceOld.mVAT)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "is_vat";
                audit.mOldValue = salesinvoiceOld.mVAT.ToString();
                audit.mNewValue = salesinvoice.mVAT.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mVATValue != salesinvoiceOld.mVATValue)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "vat_value";
                audit.mOldValue = salesinvoiceOld.mVATValue.ToString();
                audit.mNewValue = salesinvoice.mVATValue.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mIsExempt != salesinvoiceOld.mIsExempt)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "is_exempt";
                audit.mOldValue = salesinvoiceOld.mIsExempt.ToString();
                audit.mNewValue = salesinvoice.mIsExempt.ToString();
                auditcollection.Add(audit);
            }
            // The order of entries follows the order of these checks. The browse reference table,
            // company and customer come after all the tax and discount fields.
            if (salesinvoice.mBrowseRefTable != salesinvoiceOld.mBrowseRefTable)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "browse_ref_table";
                audit.mOldValue = salesinvoiceOld.mBrowseRefTable.ToString();
                audit.mNewValue = salesinvoice.mBrowseRefTable.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mCompanyNamesId != salesinvoiceOld.mCompanyNamesId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "company_names_id";
                audit.mOldValue = salesinvoiceOld.mCompanyNamesId.ToString();
                audit.mNewValue = salesinvoice.mCompanyNamesId.ToString();
                auditcollection.Add(audit);
            }
            if (salesinvoice.mCustomerId != salesinvoiceOld.mCustomerId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "customer_id";
                audit.mOldValue = salesinvoiceOld.mCustomerId.ToString();
                audit.mNewValue = salesinvoice.mCustomerId.ToString();
                auditcollection.Add(audit);
            }
            // Both PO numbers are converted with Convert.ToString, so a null PO number on either
            // copy is recorded without throwing.
            if (salesinvoice.mPONo != salesinvoiceOld.mPONo)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesinvoice);
                audit.mField = "po_no";
                audit.mOldValue = Convert.ToString(salesinvoiceOld.mPONo);
                audit.mNewValue = Convert.ToString(salesinvoice.mPONo);
                auditcollection.Add(audit);
            }

            return auditcollection;
        }

        /// <summary>
        /// Every entry from one call carries the same common data. The table id is SalesInvoice and
        /// the action is always Edit, with both enum values cast to short and byte.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, SalesInvoice salesinvoice)
        {
            audit.mUserId = salesinvoice.mUserId;
            audit.mUserFullName = salesinvoice.mUserFullName;
            audit.mTableId = (short)Tables.SalesInvoice;
            audit.mRowId = salesinvoice.mId;
            audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Edit;
        }
    }
}
