#region Using Directives

using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;

#endregion

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// This class lets you perform various action with the DefaultModuleSettings business class and the collection of DefaultModuleSettings called DefaultModuleSettingsCollection.
    /// You can fetch a list of or single DefaultModuleSettings, save, update and delete DefaultModuleSettings object to the database.
    /// </summary>
	[DataObject(true)]
    public static class DefaultModuleSettingsManager
    {
		#region Selecting


		#region NO CRITERIA

		#region GetList

        /// <summary>
        /// Fetches the list of defaultmodulesettings without filter.
        /// </summary>
        /// <returns>A collection of DefaultModuleSettings objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, true)]
		public static DefaultModuleSettingsCollection GetList()
		{
			// The empty criteria and -1 paging values ask the full GetList overload for every
			// setting, unsorted and unpaged.
			DefaultModuleSettingsCriteria defaultmodulesettingsCriteria = new DefaultModuleSettingsCriteria();
            return GetList(defaultmodulesettingsCriteria, string.Empty, -1, -1);
		}

		/// <summary>
        /// Fetches the list of defaultmodulesettings without filter.
        /// </summary>
        /// <param name="sortExpression">Sort expression to sort the records in the collection.</param>
        /// <returns>A collection of DefaultModuleSettings objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static DefaultModuleSettingsCollection GetList(string sortExpression)
        { 
			DefaultModuleSettingsCriteria defaultmodulesettingsCriteria = new DefaultModuleSettingsCriteria();
            // Passing -1 for both paging values returns the whole sorted collection.
            return GetList(defaultmodulesettingsCriteria, sortExpression, -1, -1);
		}

		/// <summary>
        /// Fetches the list of defaultmodulesettings without filter.
        /// </summary>
        /// <param name="startRowIndex">Start row index (0 is the first).</param>
        /// <param name="maximumRows">Number of total records to fetch.</param>
        /// <returns>A collection of DefaultModuleSettings objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static DefaultModuleSettingsCollection GetList(int startRowIndex, int maximumRows)
		{
			DefaultModuleSettingsCriteria defaultmodulesettingsCriteria = new DefaultModuleSettingsCriteria();
            // No filter is applied, so paging runs over every setting.
            return GetList(defaultmodulesettingsCriteria, string.Empty, startRowIndex, maximumRows);
		}

		#endregion 

		#endregion

		#region WITH CRITERIA

		#region GetList

		/// <summary>
        /// Fetches the list of defaultmodulesettings. Filtered with defaultmodulesettingsCriteria.
        /// </summary>
        /// <param name="defaultmodulesettingsCriteria">An DefaultModuleSettingsCriteria object with the filter.</param>
        /// <returns>A collection of DefaultModuleSettings objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultModuleSettingsCollection GetList(DefaultModuleSettingsCriteria defaultmodulesettingsCriteria)
		{
			// An empty sort expression keeps the order in which the data layer returned the
			// records.
			return GetList(defaultmodulesettingsCriteria, string.Empty, -1, -1);
		}

		/// <summary>
        /// Fetches the list of defaultmodulesettings. Filtered with defaultmodulesettingsCriteria and sorted by sortExpression.
        /// </summary>
        /// <param name="defaultmodulesettingsCriteria">An DefaultModuleSettingsCriteria object with the filter.</param>
        /// <param name="sortExpression">Sort expression to sort the records in the collection.</param>
        /// <returns>A collection of DefaultModuleSettings objects.</returns>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultModuleSettingsCollection GetList(DefaultModuleSettingsCriteria defaultmodulesettingsCriteria, string sortExpression,
                                                              int startRowIndex, int maximumRows)
        {
            // The whole filtered set is loaded before sorting and paging, so both happen in
            // memory.
            DefaultModuleSettingsCollection collection = DefaultModuleSettingsDB.GetList(defaultmodulesettingsCriteria);

			// A null or empty expression leaves the data-layer order as it is.
			if (!string.IsNullOrEmpty(sortExpression))
			{
				collection.Sort(new DefaultModuleSettingsComparer(sortExpression));
			}

			// Paging applies only when the start is zero or more and the maximum is above zero.
			// For example, start 0 with maximum 20 returns the first 20 items, and start -1
			// returns everything.
			if (startRowIndex >= 0 && maximumRows > 0)
			{
				// The page is copied into a new collection that is separate from the one that was
				// loaded.
				return new DefaultModuleSettingsCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
			}
			else
			{
				return collection;
			}
		}

        /// <summary>
        /// The count uses the same criteria without paging, so it gives the total across all pages.
        /// </summary>
        public static int SelectCountForGetList(DefaultModuleSettingsCriteria defaultmodulesettingsCriteria)
		{
            return DefaultModuleSettingsDB.SelectCountForGetList(defaultmodulesettingsCriteria);
		}
		#endregion

		#endregion

		#region GetItem
		/// <summary>
        /// Returns a DefaultModuleSettings object that has the id.
        /// </summary>
        /// <param name="id">Identification number of DefaultModuleSettings</param>
        /// <returns>An DefaultModuleSettings object</returns>
        /// <remarks>An DefaultModuleSettings object.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultModuleSettings GetItem(int id)
		{
            // The data-layer result for the id is returned unchanged.
            return DefaultModuleSettingsDB.GetItem(id);
		}
		#endregion

		#endregion  //Selecting


		#region Saving
		
		/// <summary>
        /// Saves a defaultmodulesettings into the database.
        /// </summary>
        /// <param name="myDefaultModuleSettings">DefaultModuleSettings class</param>
        /// <returns>The Identity of the DefaultModuleSettings record in the database.</returns>
		[DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(DefaultModuleSettings myDefaultModuleSettings)
		{            
			//validate first.
            if (!myDefaultModuleSettings.Validate())
			{
                // Validation runs before any audit or database call, so an invalid record writes
                // nothing.
                throw new InvalidSaveOperationException("Can't save an invalid defaultmodulesettings. Please make sure Validate() returns true before you call Save.");
			}

			// Suppress runs the audit and save calls outside any ambient transaction the caller
			// may hold.
			using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
			{
                //for updating id not equal to 0
                //compare new values to old then make an entry to audit table.
                if (myDefaultModuleSettings.mId != 0)
                    AuditUpdate(myDefaultModuleSettings);

                // The update audit has to read the stored row before this call overwrites it.
                int id = DefaultModuleSettingsDB.Save(myDefaultModuleSettings);

                //for adding id = mId = 0
                if (myDefaultModuleSettings.mId == 0)
                    AuditInsert(myDefaultModuleSettings, id);

                // The id is assigned only after the insert check, which relies on mId still being
                // 0 for a new record.
                myDefaultModuleSettings.mId = id;
				scope.Complete();
				return id;
			}
		}
		#endregion // Saving

		#region Deleting

		/// <summary>
        /// Deletes a defaultmodulesettings from the database.
        /// </summary>
        /// <param name="myDefaultModuleSettings">DefaultModuleSettings class</param>
        /// <returns>The Identity of the DefaultModuleSettings record deleted in the database.</returns>
		[DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(DefaultModuleSettings myDefaultModuleSettings)
		{
            // An audit entry is written and the id returned only when the delete succeeded;
            // otherwise the result is 0.
            if (DefaultModuleSettingsDB.Delete(myDefaultModuleSettings.mId))
            {
                AuditDelete(myDefaultModuleSettings);

                return myDefaultModuleSettings.mId;
            }
			else
				return 0;
		}
		#endregion // Deleting

		#region Auditing

        /// <summary>
        /// Inserts an entry about the record that has been inserted.
        /// </summary>
        /// <param name="myDefaultModuleSettings">DefaultModuleSettings class</param>
        static void AuditInsert(DefaultModuleSettings myDefaultModuleSettings, int id)
        {
            // The audit uses the id returned by the save, since mId is still 0 here.
            AuditManager.AuditInsert(false, myDefaultModuleSettings.mUserFullName, (int)Tables.qaQt_DefaultModuleSettings, id, "Insert");
        }



        /// <summary>
        /// Inserts an entry about the record that has been deleted.
        /// </summary>
        /// <param name="myDefaultModuleSettings">DefaultModuleSettings class</param>
        static void AuditDelete(DefaultModuleSettings myDefaultModuleSettings)
        {
            AuditManager.AuditDelete(false, myDefaultModuleSettings.mUserFullName, (int)Tables.qaQt_DefaultModuleSettings, myDefaultModuleSettings.mId, "Delete");
        }

        /// <summary>
        /// Inserts an entry about the record that has been updated.
        /// </summary>
        /// <param name="myDefaultModuleSettings">DefaultModuleSettings class</param>
        static void AuditUpdate(DefaultModuleSettings myDefaultModuleSettings)
        {
            // This reads the currently stored row so the incoming values can be compared with it.
            DefaultModuleSettings nDefaultModuleSettings = GetItem(myDefaultModuleSettings.mId);
            AuditCollection nAuditCollection = DefaultModuleSettingsAudit.Audit(myDefaultModuleSettings, nDefaultModuleSettings);

            // A null collection means no audit entries are saved.
            if (nAuditCollection != null)
            {
                foreach (BusinessEntities.Audit nAudit in nAuditCollection)
                {
                    AuditManager.AuditSave(false, nAudit);
                }
            }
        }

        #endregion // Auditing

        /// <summary>
        /// This class is used for sorting.
        /// </summary>
        private class DefaultModuleSettingsComparer : IComparer<DefaultModuleSettings>
		{
			private string _sortColumn;
			private Boolean _reverse;

            public DefaultModuleSettingsComparer(string sortExpression)
			{
				if (string.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// Because the check looks for a leading space, an expression that is exactly
				// "desc" sorts ascending.
				_reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

				if (_reverse)
				{
					// Five characters are removed, the length of " desc". For example, "field
					// desc" becomes "field".
					_sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
				}
				else
				{
					_sortColumn = sortExpression;
				}
			}

            public int Compare(DefaultModuleSettings x, DefaultModuleSettings y)
			{
				int value = 0;
				// Only FIELD compares anything, using mRemarks; any other column leaves all pairs
				// equal.
				switch (_sortColumn.ToUpperInvariant())
				{
					case "REMARKS":
					case "FIELD":
						value = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
						break;
				}

				int multipler = 1;
                if (_reverse)
                {
                    multipler = -1;
                }

                // Multiplying by -1 reverses the order for descending sorts.
                return value * multipler;
			}
		}
    }
}
