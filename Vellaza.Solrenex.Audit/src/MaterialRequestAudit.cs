/*
 * Produces the change log for an edited MaterialRequest. Audit compares ten tracked values of the
 * new object with the old one, from number down to post. For each difference it adds an entry
 * whose user, table, row and update action come from LoadCommonData, and whose field label and old
 * and new texts are set in place. The entries keep check order, and the collection is empty when
 * all ten values match.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class MaterialRequestAudit
    {
        static public AuditCollection Audit(MaterialRequest materialrequest, MaterialRequest materialrequestOld)
        {
            // Neither argument may be null; the first comparison reads members of both.
            AuditCollection itemAudit = new AuditCollection();
            Audit auditItem = new Audit();

            if (materialrequest.mNumber != materialrequestOld.mNumber)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "number";
                auditItem.mOldValue = materialrequestOld.mNumber.ToString();
                auditItem.mNewValue = materialrequest.mNumber.ToString();
                itemAudit.Add(auditItem);
            }

            if (materialrequest.mDate != materialrequestOld.mDate)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "date";
                auditItem.mOldValue = materialrequestOld.mDate.ToString();
                auditItem.mNewValue = materialrequest.mDate.ToString();
                itemAudit.Add(auditItem);
            }

            // A request moved to another project and department gives a project_id entry followed
            // by a department_id entry.
            if (materialrequest.mProjectId != materialrequestOld.mProjectId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "project_id";
                auditItem.mOldValue = materialrequestOld.mProjectId.ToString();
                auditItem.mNewValue = materialrequest.mProjectId.ToString();
                itemAudit.Add(auditItem);
            }

            if (materialrequest.mDepartmentId != materialrequestOld.mDepartmentId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "department_id";
                auditItem.mOldValue = materialrequestOld.mDepartmentId.ToString();
                auditItem.mNewValue = materialrequest.mDepartmentId.ToString();
                itemAudit.Add(auditItem);
            }

            // The priority level is stored as text as well: a change from 1 to 3 yields an entry
            // with mOldValue the text of 1 and mNewValue the text of 3.
            if (materialrequest.mPriorityLevel != materialrequestOld.mPriorityLevel)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "priority_level";
                auditItem.mOldValue = materialrequestOld.mPriorityLevel.ToString();
                auditItem.mNewValue = materialrequest.mPriorityLevel.ToString();
                itemAudit.Add(auditItem);
            }

            // The non-inventory flag is recorded the same way, with the old and new values as
            // their ToString text.
            if (materialrequest.mIsNonInventory != materialrequestOld.mIsNonInventory)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "is_non_inventory";
                auditItem.mOldValue = materialrequestOld.mIsNonInventory.ToString();
                auditItem.mNewValue = materialrequest.mIsNonInventory.ToString();
                itemAudit.Add(auditItem);
            }

            // The requested-by, checked-by and approved-by values are compared one by one, so
            // assigning only an approver adds just an approved_by_id entry.
            if (materialrequest.mRequestedById != materialrequestOld.mRequestedById)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "requested_by_id";
                auditItem.mOldValue = materialrequestOld.mRequestedById.ToString();
                auditItem.mNewValue = materialrequest.mRequestedById.ToString();
                itemAudit.Add(auditItem);
            }

            if (materialrequest.mCheckedById != materialrequestOld.mCheckedById)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "checked_by_id";
                auditItem.mOldValue = materialrequestOld.mCheckedById.ToString();
                auditItem.mNewValue = materialrequest.mCheckedById.ToString();
                itemAudit.Add(auditItem);
            }

            if (materialrequest.mApprovedById != materialrequestOld.mApprovedById)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "approved_by_id";
                auditItem.mOldValue = materialrequestOld.mApprovedById.ToString();
                auditItem.mNewValue = materialrequest.mApprovedById.ToString();
                itemAudit.Add(auditItem);
            }

            // Changing post together with the date gives two entries, date then post, because date
            // is checked earlier.
            if (materialrequest.mPost != materialrequestOld.mPost)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, materialrequest);
                auditItem.mField = "post";
                auditItem.mOldValue = materialrequestOld.mPost.ToString();
                auditItem.mNewValue = materialrequest.mPost.ToString();
                itemAudit.Add(auditItem);
            }

            return itemAudit;
        }

        /// <summary>
        /// All entries share this stamp. The user id, full name and row id come from the new
        /// object, never the old one. The table id is fixed to the material request table, the
        /// action is fixed to update, and mId itself is not compared.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, MaterialRequest materialrequest)
        {
            audit.mUserId = materialrequest.mUserId;
            audit.mUserFullName = materialrequest.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.MATERIAL_REQUEST;
            audit.mRowId = materialrequest.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
