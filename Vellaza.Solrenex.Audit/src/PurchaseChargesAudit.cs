/*
 * Lists the changed fields of a purchase charge as update audit entries by comparing a new and an
 * old copy. Audit checks code, name and post in that order. For each difference it makes a new
 * Audit and has LoadCommonData copy the user, row id, table and action from the new copy. It then
 * sets the field name and the old and new values as text.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for PurchaseChargesAudit
    /// </summary>
    public class PurchaseChargesAudit
    {
        public static AuditCollection Audit(PurchaseCharges charges, PurchaseCharges chargesOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            // Only fields that differ produce entries; if code and post both change, the
            // collection holds two entries, with code first.
            if (charges.mCode != chargesOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "code";
                audit.mOldValue = chargesOld.mCode.ToString();
                audit.mNewValue = charges.mCode.ToString();
                audits.Add(audit);
            }

            if (charges.mName != chargesOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "name";
                audit.mOldValue = chargesOld.mName.ToString();
                audit.mNewValue = charges.mName.ToString();
                audits.Add(audit);
            }

            if (charges.mPost != chargesOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, charges);
                audit.mField = "post";
                audit.mOldValue = chargesOld.mPost.ToString();
                audit.mNewValue = charges.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// This uses the purchase charges table id, and nothing here reads the old copy.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PurchaseCharges charges)
        {
            audit.mUserId = charges.mUserId;
            audit.mUserFullName = charges.mUserFullName;
            audit.mTableId = (int)Tables.syBa_PurchaseCharges;
            audit.mRowId = charges.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
