/*
 * Records which of a department's code, name and post values changed between an old and a new
 * copy. It adds one Audit entry per differing field, each stamped by LoadCommonData with the user,
 * table, row id and an update action.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class DepartmentAudit
    {
        /// <summary>
        /// The checks run code, name, post in that order, so entries come out in that order. If
        /// nothing differs, the returned collection is empty.
        /// </summary>
        public static AuditCollection Audit(Department department, Department departmentOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (department.mCode != departmentOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, department);
                audit.mField = "code";
                audit.mOldValue = departmentOld.mCode.ToString();
                audit.mNewValue = department.mCode.ToString();
                auditcollection.Add(audit);
            }

            if (department.mName != departmentOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, department);
                audit.mField = "name";
                audit.mOldValue = departmentOld.mName.ToString();
                audit.mNewValue = department.mName.ToString();
                auditcollection.Add(audit);
            }

            if (department.mPost != departmentOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, department);
                audit.mField = "post";
                audit.mOldValue = departmentOld.mPost.ToString();
                audit.mNewValue = department.mPost.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// User and row id come from the new department. The table id is the department table's
        /// enum value cast to int.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Department department)
        {
            audit.mUserId = department.mUserId;
            audit.mUserFullName = department.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Department;
            audit.mRowId = department.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
