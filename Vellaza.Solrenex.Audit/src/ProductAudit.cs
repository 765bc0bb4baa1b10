/*
 * Turns an edit of a product into field-level change records. Audit compares a new and an old
 * Product snapshot one field at a time, and for each field whose values differ under != it builds
 * an Audit entry holding a column-style field name and both values as text, then adds it to the
 * AuditCollection it returns. LoadCommonData runs on each fresh entry before its field and values
 * are set, stamping the user, table, row and action taken from the new product. Both methods are
 * static and keep no state between calls, so separate comparisons cannot affect one another.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Audit UC as ProductAudit
    /// </summary>
    public class ProductAudit
    {
        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Gets ProductAudit comparison between product and productOld
        /// </summary>
        /// <param name="product">product to check</param> 
        /// <param name="productOld">productOld to check</param>
        /// <returns>AuditCollection collection for ProductAudit for comparison of product and productOld</returns>
        public static AuditCollection Audit(Product product, Product productOld)
        {
            // Each of the fields below is compared independently, and an entry is added for every
            // difference, so one save can yield many entries sharing the same user, table and row.
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();
            // Both products must be non-null, and the new product must carry the editing user's id
            // and full name, which are copied into every entry.
            if (product.mName != productOld.mName)
            {
                // Every difference starts from a new Audit, so no field name or value from an
                // earlier entry can carry into this one.
                audit = new Audit();
                // LoadCommonData takes the entry by ref and fills in the user, table, row and
                // action from the new product; it runs before the field-specific values are set,
                // and every block below repeats this same step.
                ProductAudit.LoadCommonData(ref audit, product);
                // The field is recorded under a lower-case, underscore-separated name such as
                // "name", not the member name, so editing this text changes how the field is
                // labelled in every later entry.
                audit.mField = "name";
                // ToString on a null value throws here, including for string fields such as name
                // when either side is null.
                audit.mOldValue = productOld.mName.ToString();
                // The new value always comes from the first argument and the old value from the
                // second, so a caller that passes the products in reverse order gets every change
                // recorded backwards.
                audit.mNewValue = product.mName.ToString();
                // An entry is added only inside its own branch, so an unchanged name adds nothing,
                // and a call where no field differs returns an empty collection rather than null.
                auditCollection.Add(audit);
            }

            // Id fields follow the same pattern; for example, an old unit id of 3 and a new one of
            // 5 give an entry with field "unit_id", old value "3" and new value "5".
            if (product.mUnitId != productOld.mUnitId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "unit_id";
                audit.mOldValue = productOld.mUnitId.ToString();
                audit.mNewValue = product.mUnitId.ToString();
                auditCollection.Add(audit);
            }

            // Type and category are separate checks, so changing both in one save gives two
            // entries, product_type_id before product_category_id.
            if (product.mProductTypeId != productOld.mProductTypeId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "product_type_id";
                audit.mOldValue = productOld.mProductTypeId.ToString();
                audit.mNewValue = product.mProductTypeId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mProductCategoryId != productOld.mProductCategoryId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "product_category_id";
                audit.mOldValue = productOld.mProductCategoryId.ToString();
                audit.mNewValue = product.mProductCategoryId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mPost != productOld.mPost)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "post";
                // If mPost is a bool, the entry stores its ToString text, "True" or "False",
                // rather than a number.
                audit.mOldValue = productOld.mPost.ToString();
                audit.mNewValue = product.mPost.ToString();
                auditCollection.Add(audit);
            }

            if (product.mIsemv != productOld.mIsemv)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "is_emv";
                audit.mOldValue = productOld.mIsemv.ToString();
                audit.mNewValue = product.mIsemv.ToString();
                auditCollection.Add(audit);
            }

            // The tracking, location and grouping ids that follow each get their own check, so
            // only the ones that actually changed appear in the collection.
            if (product.mTrackingId != productOld.mTrackingId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "tracking_id";
                audit.mOldValue = productOld.mTrackingId.ToString();
                audit.mNewValue = product.mTrackingId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mLocationId != productOld.mLocationId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "location_id";
                audit.mOldValue = productOld.mLocationId.ToString();
                audit.mNewValue = product.mLocationId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mGroupingId != productOld.mGroupingId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "grouping_id";
                audit.mOldValue = productOld.mGroupingId.ToString();
                audit.mNewValue = product.mGroupingId.ToString();
                auditCollection.Add(audit);
            }

            // Currency is compared like the other ids; a product moved from currency 1 to currency
            // 2 records "1" and "2", and nothing here looks up what those ids refer to.
            if (product.mCurrencyId != productOld.mCurrencyId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "currency_id";
                audit.mOldValue = productOld.mCurrencyId.ToString();
                audit.mNewValue = product.mCurrencyId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mPurchaseId != productOld.mPurchaseId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "purchase_id";
                audit.mOldValue = productOld.mPurchaseId.ToString();
                audit.mNewValue = product.mPurchaseId.ToString();
                auditCollection.Add(audit);
            }

            // inventory_id and inventory_type_id are audited independently, so a change to the
            // inventory type alone still produces just one entry.
            if (product.mInventoryId != productOld.mInventoryId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "inventory_id";
                audit.mOldValue = productOld.mInventoryId.ToString();
                audit.mNewValue = product.mInventoryId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mInventoryTypeId != productOld.mInventoryTypeId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "inventory_type_id";
                audit.mOldValue = productOld.mInventoryTypeId.ToString();
                audit.mNewValue = product.mInventoryTypeId.ToString();
                auditCollection.Add(audit);
            }

            // For numeric fields the old and new values are stored as text, so for example a
            // change from 5 to 7.5 is recorded as "5" and "7.5", using the current culture's
            // formatting.
            if (product.mDiscrepancyRate != productOld.mDiscrepancyRate)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "discrepancy_rate";
                audit.mOldValue = productOld.mDiscrepancyRate.ToString();
                audit.mNewValue = product.mDiscrepancyRate.ToString();
                auditCollection.Add(audit);
            }

            if (product.mReorderLevel != productOld.mReorderLevel)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "reorder_level";
                audit.mOldValue = productOld.mReorderLevel.ToString();
                audit.mNewValue = product.mReorderLevel.ToString();
                auditCollection.Add(audit);
            }

            if (product.mCardEquivalent != productOld.mCardEquivalent)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "card_equivalent";
                audit.mOldValue = productOld.mCardEquivalent.ToString();
                audit.mNewValue = product.mCardEquivalent.ToString();
                auditCollection.Add(audit);
            }

            if (product.mIsconversion != productOld.mIsconversion)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                // The stored field name is spelled "is_convertion", which differs from the member
                // name; whatever reads these entries matches on this exact text.
                audit.mField = "is_convertion";
                audit.mOldValue = productOld.mIsconversion.ToString();
                audit.mNewValue = product.mIsconversion.ToString();
                auditCollection.Add(audit);
            }

            // Approval and disapproval are tracked by separate ids, approved_by_id here and
            // disapproved_by_id further down, so a save that changes both writes two entries, each
            // with its own old and new value.
            if (product.mApprovedById != productOld.mApprovedById)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "approved_by_id";
                audit.mOldValue = productOld.mApprovedById.ToString();
                audit.mNewValue = product.mApprovedById.ToString();
                auditCollection.Add(audit);
            }

            // unit_price and unit_cost are checked one after the other, so when both change the
            // price entry comes first; != compares exact values, so any difference at all, however
            // small, is recorded.
            if (product.mUnitPrice != productOld.mUnitPrice)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "unit_price";
                audit.mOldValue = productOld.mUnitPrice.ToString();
                audit.mNewValue = product.mUnitPrice.ToString();
                auditCollection.Add(audit);
            }

            if (product.mUnitCost != productOld.mUnitCost)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "unit_cost";
                audit.mOldValue = productOld.mUnitCost.ToString();
                audit.mNewValue = product.mUnitCost.ToString();
                auditCollection.Add(audit);
            }

            // The three quantity fields, beginning_qty, buffer_qty and git_qty, are separate
            // checks; for example, raising only buffer_qty from 10 to 20 yields a single entry
            // with "10" and "20".
            if (product.mBeginningQty != productOld.mBeginningQty)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "beginning_qty";
                audit.mOldValue = productOld.mBeginningQty.ToString();
                audit.mNewValue = product.mBeginningQty.ToString();
                auditCollection.Add(audit);
            }

            if (product.mBufferQty != productOld.mBufferQty)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "buffer_qty";
                audit.mOldValue = productOld.mBufferQty.ToString();
                audit.mNewValue = product.mBufferQty.ToString();
                auditCollection.Add(audit);
            }

            if (product.mGitQty != productOld.mGitQty)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "git_qty";
                audit.mOldValue = productOld.mGitQty.ToString();
                audit.mNewValue = product.mGitQty.ToString();
                auditCollection.Add(audit);
            }

            if (product.mConversionValue != productOld.mConversionValue)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                // Recorded as "convertion_value"; the stored name has to stay exactly as written
                // so it still matches what is stored.
                audit.mField = "convertion_value";
                audit.mOldValue = productOld.mConversionValue.ToString();
                audit.mNewValue = product.mConversionValue.ToString();
                auditCollection.Add(audit);
            }

            if (product.mPercentageValue != productOld.mPercentageValue)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "percentage_value";
                // The value is stored as plain ToString text with nothing added, so a change from
                // 12 to 15 records "12" and "15".
                audit.mOldValue = productOld.mPercentageValue.ToString();
                audit.mNewValue = product.mPercentageValue.ToString();
                auditCollection.Add(audit);
            }

            // operator_id is read from the compared products, while the entry's user fields come
            // from mUserId and mUserFullName, so the two are independent members and need not
            // match.
            if (product.mOperatorId != productOld.mOperatorId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "operator_id";
                audit.mOldValue = productOld.mOperatorId.ToString();
                audit.mNewValue = product.mOperatorId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mDisapprovedById != productOld.mDisapprovedById)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "disapproved_by_id";
                audit.mOldValue = productOld.mDisapprovedById.ToString();
                audit.mNewValue = product.mDisapprovedById.ToString();
                auditCollection.Add(audit);
            }

            // Department and supplier ids come next, each producing its own entry only when it
            // changed.
            if (product.mDepartmentId != productOld.mDepartmentId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "department_id";
                audit.mOldValue = productOld.mDepartmentId.ToString();
                audit.mNewValue = product.mDepartmentId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mSupplierId != productOld.mSupplierId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "supplier_id";
                audit.mOldValue = productOld.mSupplierId.ToString();
                audit.mNewValue = product.mSupplierId.ToString();
                auditCollection.Add(audit);
            }

            // Remarks are compared with !=, so a change only in letter case or in surrounding
            // spaces still produces an entry.
            if (product.mRemarks != productOld.mRemarks)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "remarks";
                // Unlike the other fields, remarks use ?? string.Empty in place of ToString, so a
                // null remark is recorded as an empty value instead of throwing; adding a first
                // remark records an empty old value and the new text.
                audit.mOldValue = productOld.mRemarks ?? string.Empty;
                // If the old remarks are null and the new ones empty, != still sees a difference,
                // so an entry is written whose old and new values are both empty.
                audit.mNewValue = product.mRemarks ?? string.Empty;
                auditCollection.Add(audit);
            }

            // item_type goes back to ToString, so if mItemType is a reference type, a null on
            // either side throws here just as it does for name.
            if (product.mItemType != productOld.mItemType)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "item_type";
                audit.mOldValue = productOld.mItemType.ToString();
                audit.mNewValue = product.mItemType.ToString();
                auditCollection.Add(audit);
            }

            // The project, phase and description ids are three separate checks, so moving a
            // product to a different project, phase and description in one save writes three
            // entries in that order.
            if (product.mProjectId != productOld.mProjectId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "project_id";
                audit.mOldValue = productOld.mProjectId.ToString();
                audit.mNewValue = product.mProjectId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mProjectPhaseId != productOld.mProjectPhaseId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "project_phase_id";
                audit.mOldValue = productOld.mProjectPhaseId.ToString();
                audit.mNewValue = product.mProjectPhaseId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mProjectDescriptionId != productOld.mProjectDescriptionId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "project_description_id";
                audit.mOldValue = productOld.mProjectDescriptionId.ToString();
                audit.mNewValue = product.mProjectDescriptionId.ToString();
                auditCollection.Add(audit);
            }

            // is_from_canvass_reg and from_canvass_detail_id_item are audited independently even
            // though they sit side by side, so a change to one alone records only that one.
            if (product.mIsFromCanvassReg != productOld.mIsFromCanvassReg)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "is_from_canvass_reg";
                audit.mOldValue = productOld.mIsFromCanvassReg.ToString();
                audit.mNewValue = product.mIsFromCanvassReg.ToString();
                auditCollection.Add(audit);
            }

            if (product.mFromCanvassDetailIdItem != productOld.mFromCanvassDetailIdItem)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "from_canvass_detail_id_item";
                audit.mOldValue = productOld.mFromCanvassDetailIdItem.ToString();
                audit.mNewValue = product.mFromCanvassDetailIdItem.ToString();
                auditCollection.Add(audit);
            }

            if (product.mAtcCodeId != productOld.mAtcCodeId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "atc_code_id";
                audit.mOldValue = productOld.mAtcCodeId.ToString();
                audit.mNewValue = product.mAtcCodeId.ToString();
                auditCollection.Add(audit);
            }

            // The payable and sales chart-of-account ids are distinct members with distinct field
            // names, so a change to the payable id never appears under chart_of_account_id_sales.
            if (product.mChartOfAccountIdPayable != productOld.mChartOfAccountIdPayable)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "chart_of_account_id_payable";
                audit.mOldValue = productOld.mChartOfAccountIdPayable.ToString();
                audit.mNewValue = product.mChartOfAccountIdPayable.ToString();
                auditCollection.Add(audit);
            }

            if (product.mChartOfAccountIdSales != productOld.mChartOfAccountIdSales)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "chart_of_account_id_sales";
                audit.mOldValue = productOld.mChartOfAccountIdSales.ToString();
                audit.mNewValue = product.mChartOfAccountIdSales.ToString();
                auditCollection.Add(audit);
            }

            // When only the cash ids change, the collection holds exactly two entries,
            // cash_disbursement_id followed by cash_receipts_id.
            if (product.mCashDisbursementId != productOld.mCashDisbursementId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "cash_disbursement_id";
                audit.mOldValue = productOld.mCashDisbursementId.ToString();
                audit.mNewValue = product.mCashDisbursementId.ToString();
                auditCollection.Add(audit);
            }

            if (product.mCashReceiptsId != productOld.mCashReceiptsId)
            {
                audit = new Audit();
                ProductAudit.LoadCommonData(ref audit, product);
                audit.mField = "cash_receipts_id";
                audit.mOldValue = productOld.mCashReceiptsId.ToString();
                audit.mNewValue = product.mCashReceiptsId.ToString();
                auditCollection.Add(audit);
            }
            
            // The entries come in the same order as the checks above, from name through
            // cash_receipts_id.
            return auditCollection;
        }

        #endregion Methods 

        #region Helpers (1) 

        /// <summary>
        /// Load common data
        /// </summary>
        /// <param name="audit">audit to check</param> 
        /// <param name="product">product to check</param>
        private static void LoadCommonData(ref Audit audit, Product product)
        {
            // The editing user is read from the new product only; the old product's user fields
            // are never used, so each entry names whoever is stored on the new snapshot.
            audit.mUserId = product.mUserId;
            // The full name is copied alongside the id, so each entry keeps the name text held by
            // the new product at the time of the call.
            audit.mUserFullName = product.mUserFullName;
            // Table id 4 tags every product entry; all entries from one call share this table id
            // and the product's id as the row.
            audit.mTableId = (int)Tables.syBa_Product;
            // The row id also comes from the new product, and the old product's id is never read,
            // so a pair with different ids is recorded under the new product's id.
            audit.mRowId = product.mId;
            // Action id 2 is the same for every field entry written by this class.
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion Helpers 
    }
}
