/*
 * Records what changed when a shipping method is edited. Audit compares the code, the name and the
 * post flag of the edited and stored versions. For each that differs, it adds an entry stamped by
 * LoadCommonData with the user, the shipping method table, the row id and the update action. With
 * no difference, the collection comes back empty.
 */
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

        public static AuditCollection Audit(ShippingMethod shippingmethod, ShippingMethod shippingmethodOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            Audit audit = new Audit();

            // The three checks run in a fixed order, so changing both the code and the name in one
            // edit gives the code entry first, then the name entry.
            if (shippingmethod.mCode != shippingmethodOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, shippingmethod);
                audit.mField = "code";
                audit.mOldValue = shippingmethodOld.mCode.ToString();
                audit.mNewValue = shippingmethod.mCode.ToString();

                lackAuditDetails.Add(audit);
            }
            if (shippingmethod.mName != shippingmethodOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, shippingmethod);
                audit.mField = "name";
                audit.mOldValue = shippingmethodOld.mName.ToString();
                audit.mNewValue = shippingmethod.mName.ToString();

                lackAuditDetails.Add(audit);
            }
            if (shippingmethod.mPost != shippingmethodOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, shippingmethod);
                audit.mField = "post";
                audit.mOldValue = shippingmethodOld.mPost.ToString();
                audit.mNewValue = shippingmethod.mPost.ToString();

                lackAuditDetails.Add(audit);
            }

            return lackAuditDetails;
        }

        /// <summary>
        /// The entry is passed by ref so these writes reach the caller's variable. The user and row
        /// come from the edited shipping method, and every entry is marked as an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ShippingMethod shippingmethod)
        {
            audit.mUserId = shippingmethod.mUserId;
            audit.mUserFullName = shippingmethod.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ShippingMethod;
            audit.mRowId = shippingmethod.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion
    }
    #endregion
}
