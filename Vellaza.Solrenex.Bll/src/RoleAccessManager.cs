/*
 * Backs data-bound controls for RoleAccess records. Lists are read whole through RoleAccessDB and
 * then sorted and paged in memory. Save validates the record and audits an update against the
 * stored row before overwriting it. It then saves the record and saves each attached
 * RoleAccessDetail under the returned id. An insert is audited only once the database has issued
 * an id, and that id is then written back to the caller's object. Delete audits only a removal the
 * database confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.Data.Common;
using System.Data;

namespace Vellaza.Solrenex.Bll 
{
    [DataObject]
    public static partial class RoleAccessManager
    {
        #region -- Select --
        /// <summary>
        /// Returns all the RoleAccess items. The items are loaded and not lazyloaded.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static RoleAccessCollection GetList()
        {
            RoleAccessCriteria roleaccessCriteria = new RoleAccessCriteria();

            // With -1 for both paging arguments and an empty sort, the full overload returns the
            // database list unsorted and unpaged.
            return GetList(roleaccessCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessCollection GetList(string sortExpression)
        {
            RoleAccessCriteria roleaccessCriteria = new RoleAccessCriteria();
            return GetList(roleaccessCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessCollection GetList(int startRowIndex, int maximumRows)
        {
            RoleAccessCriteria roleaccessCriteria = new RoleAccessCriteria();
            return GetList(roleaccessCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessCollection GetList(RoleAccessCriteria roleaccessCriteria)
        {
            return GetList(roleaccessCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccessCollection GetList(RoleAccessCriteria roleaccessCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every matching row is loaded first, and the sorting and paging below work on this
            // list in memory rather than in the query.
            RoleAccessCollection roleaccesses = RoleAccessDB.GetList(roleaccessCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                roleaccesses.Sort(new RoleAccessComparer(sortExpression));
            }

            // Paging needs a non-negative start and a positive size. Start 20 with size 10 returns
            // positions 20 to 29, or fewer if the list is shorter; size 0 or start -1 returns the
            // full list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new RoleAccessCollection(roleaccesses.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return roleaccesses;
        }

        /// <summary>
        /// Counts with the same criteria and ignores sort and paging, giving the total that paged
        /// GetList calls slice from.
        /// </summary>
        public static int SelectCountForGetList(RoleAccessCriteria roleaccessCriteria)
        {
            return RoleAccessDB.SelectCountForGetList(roleaccessCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static RoleAccess GetItem(int id)
        {
            return RoleAccessDB.GetItem(id);
        }

        #endregion

        #region -- Save --
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(RoleAccess myRoleAccess)
        {
            if (!myRoleAccess.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid roleaccess. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this block out of any ambient transaction, so each database call
            // stands alone and a failure part way leaves earlier writes in place.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                int id;
                // A non-zero id marks an existing row. The audit must run before RoleAccessDB.Save
                // because it reads the stored version to compare against.
                if (myRoleAccess.mId != 0)
                    AuditUpdate(myRoleAccess);
                id = RoleAccessDB.Save(myRoleAccess);

                if (myRoleAccess.mRoleAccessDetailCollection != null)
                {
                    foreach (RoleAccessDetail mySetRoleAccessDetail in myRoleAccess.mRoleAccessDetailCollection)
                    {
                        // Each detail takes the id returned by the parent save, so a new parent's
                        // details point at the row just created, and each carries the parent's
                        // user id.
                        mySetRoleAccessDetail.mRoleAccessId = id;
                        mySetRoleAccessDetail.mUserId = myRoleAccess.mUserId;
                        RoleAccessDetailManager.Save(mySetRoleAccessDetail);
                    }
                }

                // mId still holds the caller's value here, so 0 means this call inserted; the
                // value is replaced only on the next line.
                if (myRoleAccess.mId == 0)
                    AuditInsert(myRoleAccess, id);

                myRoleAccess.mId = id;

                myScope.Complete();
                return id;
            }

        }
		#endregion

		#region -- Delete --

		[DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(RoleAccess myRoleAccess)
        {
            // Returns the deleted id on success. Returns 0 when the database reports nothing
            // removed, and then writes no audit row.
            if (RoleAccessDB.Delete(myRoleAccess.mId))
            {
                AuditDelete(myRoleAccess);
                return myRoleAccess.mId;
            }
            else
                return 0;
        }
		#endregion

		#region -- Private --
        
		private static void AuditInsert(RoleAccess myRoleAccess, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myRoleAccess.mUserId;
            myAudit.mTableId = (short)BusinessEntities.Tables.RoleAccess;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)BusinessEntities.Actions.INSERT;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(RoleAccess myRoleAccess)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myRoleAccess.mUserId;
            myAudit.mTableId = (short)Tables.RoleAccess;
            myAudit.mRowId = myRoleAccess.mId;
            myAudit.mActionId = (byte)Actions.DELETE;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(RoleAccess myRoleAccess)
        {
            // Reads the stored version so RoleAccessAudit can compare it with the incoming values.
            // A null collection means nothing to log; otherwise each entry goes to
            // AuditManager.Save.
            RoleAccess oldRoleAccess = GetItem(myRoleAccess.mId);
            AuditCollection myAuditCollection = Solrenex.Audit.RoleAccessAudit.Audit(myRoleAccess, oldRoleAccess);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        private class RoleAccessComparer : IComparer<RoleAccess>
		{
			private string _sortColumn;
			private bool _reverse;

			public RoleAccessComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// A trailing " desc" in any casing sets descending order and is cut off, so "Name
				// DESC" gives column "Name" (9 characters minus 5). Other suffixes such as " asc"
				// stay in the column name.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
				_sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
			}

			public int Compare(RoleAccess x, RoleAccess y)
			{
				int result = 0;

				// The switch has no cases, so result stays 0 for every column and the sign flip
				// below changes nothing.
				switch (_sortColumn.ToLowerInvariant())
				{
				}

				// Invert if needed
				return result *= _reverse ? -1 : 1;
			}

		}
		#endregion

	}
}
