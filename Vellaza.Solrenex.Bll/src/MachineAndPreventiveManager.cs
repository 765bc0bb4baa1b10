/*
 * Business-layer gateway for MachineAndPreventive records. List reads go to MachineAndPreventiveDB
 * and are then sorted and paged in memory, while single reads and counts pass straight through.
 * Writes are paired with audit entries. Save validates first, records field-level changes for an
 * existing row before writing it, and records an insert audit once a new row has its id. Delete
 * audits only when the data layer reports success. The DataObject attributes expose these static
 * methods to ObjectDataSource-style data binding, with the parameterless GetList marked as the
 * default select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    [DataObject]
    public static class MachineAndPreventiveManager
    {
        #region Select

        /// <summary>
        /// Uses an empty criteria object, no sort and the -1 paging sentinels, so the full unsorted
        /// list from the data layer comes back.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static MachineAndPreventiveCollection GetList()
        {
            MachineAndPreventiveCriteria lMachineAndPreventiveCriteria = new MachineAndPreventiveCriteria();

            return GetList(lMachineAndPreventiveCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MachineAndPreventiveCollection GetList(string sortExpression)
        {
            MachineAndPreventiveCriteria lMachineAndPreventiveCriteria = new MachineAndPreventiveCriteria();

            return GetList(lMachineAndPreventiveCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MachineAndPreventiveCollection GetList(int startRowIndex, int maximumRows)
        {
            MachineAndPreventiveCriteria lMachineAndPreventiveCriteria = new MachineAndPreventiveCriteria();

            return GetList(lMachineAndPreventiveCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MachineAndPreventiveCollection GetList(MachineAndPreventiveCriteria machineAndPreventiveCriteria)
        {
            return GetList(machineAndPreventiveCriteria, string.Empty, -1, -1);
        }


        /// <summary>
        /// Every GetList overload ends here. The whole result set for the criteria is fetched first
        /// and then sorted and sliced in memory, so paging never reduces what the data layer reads.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MachineAndPreventiveCollection GetList(MachineAndPreventiveCriteria machineAndPreventiveCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            MachineAndPreventiveCollection coll = MachineAndPreventiveDB.GetList(machineAndPreventiveCriteria);
            // A null or empty sort expression keeps the data layer's order, and the comparer is
            // only built for a non-empty expression.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                coll.Sort(new MachineAndPreventiveComparer(sortExpression));
            }

            // Paging applies only when both values are usable, so the -1 sentinels from the
            // shorter overloads fall through to the full list. Example: startRowIndex 20 and
            // maximumRows 10 skip 20 items and return items 21 to 30, or fewer near the end.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new MachineAndPreventiveCollection(coll.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return coll;
        }

        /// <summary>
        /// Counts rows for the same criteria without sort or paging, which gives a pager the total
        /// to go with the paged GetList overload.
        /// </summary>
        public static int SelectCountForGetList(MachineAndPreventiveCriteria machineAndPreventiveCriteria)
        {
            return MachineAndPreventiveDB.SelectCountForGetList(machineAndPreventiveCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static MachineAndPreventive GetItem(int id)
        {
            return MachineAndPreventiveDB.GetItem(id);
        }

        #endregion

        #region Save Delete

        /// <summary>
        /// Returns the id reported by the data layer. An entity that fails Validate() throws
        /// InvalidSaveOperationException before any database or audit call is made.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(MachineAndPreventive myMachineAndPreventive)
        {
            if (!myMachineAndPreventive.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }
            else
            {
                // Suppress runs the audit and save calls with no ambient transaction, so each
                // write stands on its own and an audit row already written is not undone if a
                // later call throws.
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Suppress))
                {

                    // A non-zero mId marks an existing row. Its change audit must run before the
                    // save because it reads the stored row to compare the old values with the new
                    // ones.
                    if (myMachineAndPreventive.mId != 0)
                        AuditUpdate(myMachineAndPreventive);
                    int id = MachineAndPreventiveDB.Save(myMachineAndPreventive);
                    // mId still holds its pre-save value here because it is only replaced with id
                    // below, so this check separates a new row from an update. The insert audit
                    // needs the id that the save returned.
                    if (myMachineAndPreventive.mId == 0)
                    {
                        AuditInsert(myMachineAndPreventive, id);
                    }
                    // Writing the id back means a later Save of the same object takes the update
                    // path.
                    myMachineAndPreventive.mId = id;

                    tx.Complete();
                    return id;
                }
            }
        }
        /// <summary>
        /// Returns the row's id when the data layer reports a delete and 0 otherwise, and no audit
        /// entry is written in the 0 case.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(MachineAndPreventive myMachineAndPreventive)
        {
            if (MachineAndPreventiveDB.Delete(myMachineAndPreventive.mId))
            {
                AuditDelete(myMachineAndPreventive);
                return myMachineAndPreventive.mId;
            }
            else
                return 0;
        }
        #endregion

        #region Sorting Functionality
        /// <summary>
        /// Parses a sort expression such as 'Column' or 'Column desc' for the in-memory sort in
        /// GetList.
        /// </summary>
        private class MachineAndPreventiveComparer : IComparer<MachineAndPreventive>
        {
            private string _sortColumn;
            /// <summary>
            /// Set when the expression ends in ' desc', and Compare then multiplies its result by
            /// -1.
            /// </summary>
            private bool _reverse;

            public MachineAndPreventiveComparer(string sortExpression)
            {
                // GetList only builds the comparer for a non-empty expression, so this default is
                // not reached from there.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so ' desc' and ' DESC' both count. Example: 'Name
                // desc' sets _reverse and the five characters of ' desc' are cut, leaving 'Name',
                // while 'Name' alone stays ascending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(MachineAndPreventive x, MachineAndPreventive y)
            {
                int cmpVal = 0;

                // Toggle the result if we are sorting in descending order.
                int retval = 1;
                if (_reverse)
                {
                    retval = -1;
                }

                return (retval * cmpVal);
            }
        }
        #endregion

        #region Audit
        /// <summary>
        /// Writes one Inserted audit row attributed to the entity's mUserId. It is keyed by the id
        /// the save returned, because the entity's own mId is still 0 when this runs.
        /// </summary>
        private static void AuditInsert(MachineAndPreventive myMachineAndPreventive, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMachineAndPreventive.mUserId;

            myAudit.mTableId = (short)TableClass.MachinePreventive;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Inserted;

            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Runs only after the data layer confirms the delete, and keys the audit row by the
        /// entity's current mId.
        /// </summary>
        private static void AuditDelete(MachineAndPreventive myMachineAndPreventive)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myMachineAndPreventive.mUserId;
            myAudit.mTableId = (short)TableClass.MachinePreventive;
            myAudit.mRowId = myMachineAndPreventive.mId;
            myAudit.mActionId = (byte)Actions.Deleted;
            AuditDB.Save(myAudit);
        }
        /// <summary>
        /// Loads the stored version of the row by id and passes the old and new versions to
        /// MachineAndPreventiveAudit.Audit, which returns the entries to save. A null result writes
        /// nothing. Each entry goes through AuditManager.AuditSave with false, while the insert and
        /// delete paths write through AuditDB directly.
        /// </summary>
        private static void AuditUpdate(MachineAndPreventive myMachineAndPreventive)
        {
            MachineAndPreventive oldMachineAndPreventive = GetItem(myMachineAndPreventive.mId);
            AuditCollection Audits = Vellaza.Solrenex.Audit.MachineAndPreventiveAudit.Audit(myMachineAndPreventive, oldMachineAndPreventive);
            if (Audits != null)
                foreach (Audit myAudit in Audits)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
        }
        #endregion


    }
}
