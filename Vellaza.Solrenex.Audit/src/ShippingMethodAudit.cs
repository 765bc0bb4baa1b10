namespace Vellaza.Solrenex.Audit
{
    #region Using Directives

    using Vellaza.Solrenex.BusinessEntities;

    #endregion

    #region ShippingMethodAudit
    /// <summary>
    /// Represents the class for auditing shipping method changes.
    /// </summary>
    public class ShippingMethodAudit
    {
        #region Methods

        /// <summary>
        /// Compares two versions of a shipping method and returns an entry for each changed field
        /// among Code, Name and Post. If none changed, the collection is empty.
        /// </summary>
        public static AuditCollection Audit(ShippingMethod producttracking, ShippingMethod producttrackingOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            Audit audit = new Audit();

            // Each changed field gets its own entry, in the order checked here.
            if (producttracking.mCode != producttrackingOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "code";
                audit.mOldValue = producttrackingOld.mCode.ToString();
                audit.mNewValue = producttracking.mCode.ToString();

                lackAuditDetails.Add(audit);
            }
            if (producttracking.mName != producttrackingOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "name";
                audit.mOldValue = producttrackingOld.mName.ToString();
                audit.mNewValue = producttracking.mName.ToString();

                lackAuditDetails.Add(audit);
            }
            if (producttracking.mPost != producttrackingOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "post";
                audit.mOldValue = producttrackingOld.mPost.ToString();
                audit.mNewValue = producttracking.mPost.ToString();

                lackAuditDetails.Add(audit);
            }

            return lackAuditDetails;
        }

        /// <summary>
        /// The fixed TableId marks these entries as shipping method history. RowId is the method's
        /// own Id.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ShippingMethod producttracking)
        {
            // The user is taken from the new version, so it reflects the person making the edit.
            audit.mUserId = producttracking.mUserId;
            audit.mUserFullName = producttracking.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ShippingMethod;
            audit.mRowId = producttracking.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion
    }
    #endregion
}
