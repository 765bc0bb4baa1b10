/*
 * Compares a new and an old product location on code, name and post and returns one audit entry
 * for each field that differs, in that order. When all three match, it returns an empty
 * collection. Every entry is a fresh object stamped by LoadCommonData with the new location's user
 * and row id, the product location table id and the Update action. It then gets the field label
 * and both values as text.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class ProductLocationAudit
    {
        /// <summary>
        /// For example, a location whose name and post both changed yields two entries, name first
        /// and post second.
        /// </summary>
        public static AuditCollection Audit(ProductLocation productlocation, ProductLocation productlocationOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (productlocation.mCode != productlocationOld.mCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productlocation);
                audit.mField = "code";
                audit.mOldValue = productlocationOld.mCode.ToString();
                audit.mNewValue = productlocation.mCode.ToString();
                auditCollection.Add(audit);
            }
            if (productlocation.mName != productlocationOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productlocation);
                audit.mField = "name";
                audit.mOldValue = productlocationOld.mName.ToString();
                audit.mNewValue = productlocation.mName.ToString();
                auditCollection.Add(audit);
            }
            if (productlocation.mPost != productlocationOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productlocation);
                audit.mField = "post";
                audit.mOldValue = productlocationOld.mPost.ToString();
                audit.mNewValue = productlocation.mPost.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Sets the product location table id. This lets these entries be told apart from the
        /// operator and grouping entries, which use the same code, name and post labels.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, ProductLocation productlocation)
        {
            audit.mUserId = productlocation.mUserId;
            audit.mUserFullName = productlocation.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProductLocation;
            audit.mRowId = productlocation.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
