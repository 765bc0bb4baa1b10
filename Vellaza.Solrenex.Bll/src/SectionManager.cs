/*
 * Business layer for sections, following the same shape as the other managers. The list overloads
 * funnel into one GetList that loads all matching rows and then sorts and pages them in memory,
 * while Save and Delete wrap SectionDB and record audit rows. A section has no child collections,
 * so Save writes only the single row. Audit entries are filed under the product table group.
 */
using System.ComponentModel;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Linq;
using System.Collections.Generic;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class SectionManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SectionCollection GetList()
        {
            SectionCriteria mySectionCriteria = new SectionCriteria();
            return GetList(mySectionCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SectionCollection GetList(string sortExpression)
        {
            SectionCriteria mySectionCriteria = new SectionCriteria();
            return GetList(mySectionCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SectionCollection GetList(int startRowIndex, int maximumRows)
        {
            SectionCriteria mySectionCriteria = new SectionCriteria();
            return GetList(mySectionCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SectionCollection GetList(SectionCriteria sectionCriteria)
        {
            return GetList(sectionCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Sorting runs over the full result before paging. Paging applies only when startRowIndex
        /// is zero or more and maximumRows is positive: start 0 with max 25 returns the first 25
        /// rows, and -1 for either argument returns everything.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SectionCollection GetList(SectionCriteria sectionCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            SectionCollection sectionCollection = SectionDB.GetList(sectionCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                sectionCollection.Sort(new SectionComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SectionCollection(sectionCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return sectionCollection;
            }
        }  

        /// <summary>
        /// The database computes the count for the same criteria, for pagers that need a total row
        /// count.
        /// </summary>
        public static int SelectCountForGetList(SectionCriteria sectionCriteria)
        {
            return SectionDB.SelectCountForGetList(sectionCriteria);
        }
        /// <summary>
        /// Orders sections for a sort expression; a trailing " desc" in any casing reverses the
        /// order.
        /// </summary>
        private class SectionComparer : IComparer<Section>
        {
            private string _sortColumn;
            private bool _reverse;

            public SectionComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // For example, "Field desc" sets reverse and drops five characters to leave
                // "Field"; "Field" on its own sorts ascending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", System.StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(Section x, Section y)
            {
                int result = 0;
                // Only the upper-cased column "FIELD" is mapped, and it orders by mRemarks
                // ignoring case. Any other name keeps result at 0, so all sections compare equal
                // and the multiplication below leaves that 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, System.StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int inv = 1;
                if (_reverse)
                {
                    inv = -1;
                }

                return result * inv;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Section GetItem(int id)
        {
            return SectionDB.GetItem(id);
        }

        /// <summary>
        /// Returns the saved id and also stores it in mId, so the caller's object carries a newly
        /// generated id.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Section mySection)
        {
            if (!mySection.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid section. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any ambient transaction, so the audit writes and
            // the row write each commit separately.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {

                // For an existing section, the audit comparison has to read the stored row before
                // SectionDB.Save replaces it.
                if (mySection.mId != 0) AuditUpdate(mySection);
                int id = SectionDB.Save(mySection);               

                // mId is checked again before it is reassigned, so this test still detects a new
                // section; the insert audit uses the generated id.
                if (mySection.mId == 0) AuditInsert(mySection, id);
                mySection.mId = id;
                ts.Complete();
                return id;
            }
        }

        /// <summary>
        /// Returns the section's id when the database delete succeeds, otherwise 0; the audit row
        /// is written only after a successful delete.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Section mySection)
        {
            if (SectionDB.Delete(mySection.mId))
            {

                AuditDelete(mySection);
                return mySection.mId;
            }
            else
            {
                return 0;
            }
        }

        #region AUDIT
        /// <summary>
        /// Records one insert row under ProductTableEnum.Section, keyed by the new id because the
        /// entity's mId is still 0 at this point.
        /// </summary>
        private static void AuditInsert(Section mySection, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySection.mUserId;            
            myAudit.mTableId = (short)Table.ProductTableEnum.Section;
            myAudit.mRowId = id;            
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Insert;
            Vellaza.Solrenex.Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Section mySection)
        {
            Vellaza.Solrenex.BusinessEntities.Audit myAudit = new Vellaza.Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySection.mUserId;            
            myAudit.mTableId = (short)Table.ProductTableEnum.Section;
            myAudit.mRowId = mySection.mId;            
            myAudit.mActionId = (byte)ActionType.ActionTypeEnum.Delete;
            Vellaza.Solrenex.Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// SectionAudit.Audit compares the incoming section with the stored one; a null result
        /// records nothing, otherwise each entry goes through AuditManager.AuditSave.
        /// </summary>
        private static void AuditUpdate(Section mySection)
        {
            Section oldSection = GetItem(mySection.mId);
            AuditCollection auditcoll = SectionAudit.Audit(mySection, oldSection);

            if (auditcoll != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit audit in auditcoll)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }
        #endregion

        

    }
}
