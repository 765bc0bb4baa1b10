/*
 * Exposes system configuration rows to data-bound pages. The GetList overloads fill in default
 * criteria and forward to the four-argument GetList, which loads matching rows from
 * SystemConfigurationDB, optionally sorts them and then pages them in memory. Save validates the
 * row and audits an update from the stored before-values. It then writes the row and audits an
 * insert under the returned id. Delete removes the row and audits it only when the data layer
 * reports success.
 */
#region System Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Transactions;
#endregion System Using

#region Solrenex/Pelnonix Using
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;
#endregion Solrenex/Pelnonix Using

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;
    /// <summary>
    /// These attributes let design-time data source controls find the static methods; true marks
    /// the default method for select, update and delete.
    /// </summary>
    [DataObject]
    public static class SystemConfigurationManager
    {
        /// <summary>
        /// Passing -1 for both paging arguments makes the full GetList return every row matching
        /// empty criteria, unsorted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SystemConfigurationCollection GetList()
        {
            SystemConfigurationCriteria systemconfigurationCriteria = new SystemConfigurationCriteria();
            return GetList(systemconfigurationCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SystemConfigurationCollection GetList(string sortExpression)
        {
            SystemConfigurationCriteria systemconfigurationCriteria = new SystemConfigurationCriteria();
            return GetList(systemconfigurationCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// For example, startRowIndex 0 and maximumRows 25 returns the first 25 rows of the
        /// unsorted list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SystemConfigurationCollection GetList(int startRowIndex, int maximumRows)
        {
            SystemConfigurationCriteria systemconfigurationCriteria = new SystemConfigurationCriteria();
            return GetList(systemconfigurationCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SystemConfigurationCollection GetList(SystemConfigurationCriteria systemconfigurationCriteria)
        {
            return GetList(systemconfigurationCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Filtering happens in the data layer; sorting and paging then run in memory over the
        /// whole loaded result.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SystemConfigurationCollection GetList(SystemConfigurationCriteria systemconfigurationCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            SystemConfigurationCollection mySystemConfigurationColl = SystemConfigurationDB.GetList(systemconfigurationCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                mySystemConfigurationColl.Sort(new SystemConfigurationComparer(sortExpression));
            }
            // Both a non-negative start and a positive maximum are needed to page; otherwise the
            // loaded collection itself is returned. A start beyond the last row yields an empty
            // collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SystemConfigurationCollection(mySystemConfigurationColl.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return mySystemConfigurationColl;
            }
        }

        /// <summary>
        /// Gives the total number of matching rows, ignoring sort and paging, for use alongside a
        /// paged GetList.
        /// </summary>
        public static int SelectCountForGetList(SystemConfigurationCriteria systemconfigurationCriteria)
        {
            return SystemConfigurationDB.SelectCountForGetList(systemconfigurationCriteria);
        }

        /// <summary>
        /// Splits a sort expression into a column and a direction for sorting the loaded
        /// collection.
        /// </summary>
        class SystemConfigurationComparer : IComparer<SystemConfiguration>
        {
            private string _sortColumn;
            private bool _reverse;

            public SystemConfigurationComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // For example, "Key desc" sets _reverse and drops the last five characters,
                // leaving "Key"; an expression without a trailing " desc" is used whole as the
                // column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(SystemConfiguration x, SystemConfiguration y)
            {
                int result = 0;

                string colName = _sortColumn.ToLowerInvariant();

                return result * (_reverse ? -1 : 1);
            }
        }
        /// <summary>
        /// Reads one setting by id; AuditUpdate uses it to load the stored before-values.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SystemConfiguration GetItem(int id)
        {
            return SystemConfigurationDB.GetItem(id);
        }
        /// <summary>
        /// Save records an audit entry for both an insert and an update of a setting.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SystemConfiguration mySystemConfiguration)
        {
            // Invalid settings are rejected with an exception before anything is written.
            if (!mySystemConfiguration.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid systemconfiguration. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps the enclosed calls out of any ambient transaction the caller has
            // open.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // isNew is taken before the save, so the choice between the update and insert
                // audits rests on the id the caller passed in. The new id reaches the caller only
                // as the return value.
                bool isNew = mySystemConfiguration.mId == 0;
                if (!isNew)
                {
                    AuditUpdate(mySystemConfiguration);
                }
                // AuditUpdate must come before this call, because it reads the stored values that
                // the save replaces; AuditInsert must come after it, because it needs the returned
                // id.
                int myOutParam = SystemConfigurationDB.Save(mySystemConfiguration);
                if (isNew)
                {
                    AuditInsert(mySystemConfiguration, myOutParam);
                }

                myScope.Complete();
                return myOutParam;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SystemConfiguration mySystemConfiguration)
        {
            // Returns the deleted id, or 0 when the data layer reports that nothing was deleted;
            // only a reported deletion is audited.
            if (SystemConfigurationDB.Delete(mySystemConfiguration.mId))
            {
                AuditDelete(mySystemConfiguration);
                return mySystemConfiguration.mId;
            }
            else
                return 0;
        }

        /// <summary>
        /// Called from Save after a new row is inserted.
        /// </summary>
        private static void AuditInsert(SystemConfiguration mySystemConfiguration, int id)
        {
            // The record holds the acting user, the system configuration table from the Tables
            // enum, the new row id and the insert action.
            Audit myAudit = new Audit();
            myAudit.mUserId = mySystemConfiguration.mUserId;
            myAudit.mTableId = (int)Tables.syBa_SystemConfiguration;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(myAudit);
            return;
        }

        private static void AuditDelete(SystemConfiguration mySystemConfiguration)
        {
            // Uses the entity's own id as the row id, since the row already existed before
            // deletion.
            Audit myAudit = new Audit();
            myAudit.mUserId = mySystemConfiguration.mUserId;
            myAudit.mTableId = (int)Tables.syBa_SystemConfiguration;
            myAudit.mRowId = mySystemConfiguration.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(myAudit);
            return;
        }

        /// <summary>
        /// Called from Save. It reads the stored row as the before-values, so it is only
        /// meaningful before the row is overwritten.
        /// </summary>
        private static void AuditUpdate(SystemConfiguration mySystemConfiguration)
        {
            // Create a instance of SystemConfiguration using the existing values
            SystemConfiguration myOldValuesSystemConfiguration = GetItem(mySystemConfiguration.mId);
            // A null result writes nothing; otherwise each entry built from the new and old values
            // is saved through AuditManager.Save.
            AuditCollection myAuditColl = SystemConfigurationAudit.Audit(mySystemConfiguration, myOldValuesSystemConfiguration);
            if (myAuditColl != null)
                foreach (Audit myAudit in myAuditColl)
                    AuditManager.Save(myAudit);
            return;
        }
    }
}
