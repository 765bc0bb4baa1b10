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
            if (producttracking.Code != producttrackingOld.Code)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.Field = "code";
                audit.OldValue = producttrackingOld.Code.ToString();
                audit.NewValue = producttracking.Code.ToString();

                lackAuditDetails.Add(audit);
            }
            if (producttracking.Name != producttrackingOld.Name)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.Field = "name";
                audit.OldValue = producttrackingOld.Name.ToString();
                audit.NewValue = producttracking.Name.ToString();

                lackAuditDetails.Add(audit);
            }
            if (producttracking.Post != producttrackingOld.Post)
            {
                audit = new Audit();
                LoadCommonData(ref audit, producttracking);
                audit.Field = "post";
                audit.OldValue = producttrackingOld.Post.ToString();
                audit.NewValue = producttracking.Post.ToString();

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
            audit.UserId = producttracking.UserId;
            audit.UserFullName = producttracking.UserFullName;
            audit.TableId = 80;
            audit.RowId = producttracking.Id;
            audit.ActionId = 2;
        }

        #endregion
    }
    #endregion
}
