/*
 * Compares an updated canvass detail alias code with its earlier copy. It returns one Audit entry
 * for each differing field among alias code, alias description and canvass id, checked in that
 * order. LoadCommonData stamps each entry with the user, the canvass_detail_alias_code table, the
 * row id and the Updated action. The collection is returned unsaved, and it is empty when nothing
 * differs.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CanvassDetailAliasCodeAudit
    {
        #region public methods
        public static AuditCollection Audit(CanvassDetailAliasCode canvassdetailaliascode,
                                                        CanvassDetailAliasCode canvassdetailaliascodeOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (canvassdetailaliascode.mAliascode != canvassdetailaliascodeOld.mAliascode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailaliascode);
                // The names "aliasCode" and "aliasDescription" are camelCase, unlike "canvass_id"
                // below, so readers of the log must match them exactly as written.
                audit.mField = "aliasCode";
                audit.mOldValue = canvassdetailaliascodeOld.mAliascode.ToString();
                audit.mNewValue = canvassdetailaliascode.mAliascode.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetailaliascode.mAliasdescription != canvassdetailaliascodeOld.mAliasdescription)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailaliascode);
                audit.mField = "aliasDescription";
                audit.mOldValue = canvassdetailaliascodeOld.mAliasdescription.ToString();
                audit.mNewValue = canvassdetailaliascode.mAliasdescription.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetailaliascode.mCanvassId != canvassdetailaliascodeOld.mCanvassId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailaliascode);
                audit.mField = "canvass_id";
                audit.mOldValue = canvassdetailaliascodeOld.mCanvassId.ToString();
                audit.mNewValue = canvassdetailaliascode.mCanvassId.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }
        #endregion

        #region private methods
        /// <summary>
        /// The shared data comes from the new object, so the user recorded is the one attached to
        /// the updated record, and the row is its mId.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CanvassDetailAliasCode canvassdetailaliascode)
        {
            audit.mUserId = canvassdetailaliascode.mUserId;
            audit.mUserFullName = canvassdetailaliascode.mUserFullName;
            audit.mTableId = (short)Tables.canvass_detail_alias_code;
            audit.mRowId = canvassdetailaliascode.mId;
            audit.mActionId = (byte)ActionAudit.Updated;
        }
        #endregion
    }
}
