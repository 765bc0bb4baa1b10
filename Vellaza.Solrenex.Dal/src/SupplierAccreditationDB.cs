/*
 * Reads, counts, saves and deletes supplier accreditation rows through stored procedures, turning
 * each row into a SupplierAccreditation object. Every method is static and builds its own command
 * from AppConfiguration.CreateCommand, opening and closing the connection within that one call, so
 * no state is carried between calls. GetItem and GetList both map rows through FillDataRecord, so
 * the select procedures must return every column it reads. GetList and SelectCountForGetList call
 * the same search procedure with the same supplier filter; the count comes back in an output
 * parameter rather than as rows. Save validates the entity first, then inserts or updates through
 * one procedure and treats a zero row count as a concurrency conflict.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
namespace Vellaza.Solrenex.Dal
{
	/// <summary>
    /// Supplies properties and methods for accessing data.
	/// </summary>
	public class SupplierAccreditationDB
	{
		#region "GetList"
        /// <summary>
        /// Reads a supplier accreditation record from the database.
        /// </summary>
        /// <param name="supplieraccreditationId">Identifier of the record to read.</param>
        /// <returns>The supplier accreditation, or null when no record is found.</returns>
        public static SupplierAccreditation GetItem(int supplieraccreditationId)
        {
            // Stays null unless the reader yields a row, which is how callers tell a missing id
            // from a found one.
            SupplierAccreditation mySupplierAccreditation = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationSelectSingleItem";
                // The requested id is the only parameter, added under the name @id.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id",supplieraccreditationId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns for the
                    // same id are ignored.
                    if (myDataReader.Read())
                    {
                        mySupplierAccreditation = FillDataRecord(myDataReader);

                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return mySupplierAccreditation;
        }
        /// <summary>
        /// Reads supplier accreditation records from the database.
        /// </summary>
        /// <param name="supplieraccreditationCriteria">Criteria object whose supplier filters the records to be read.</param>
        /// <returns>The supplier accreditations that meet the filter criteria.</returns>
        public static SupplierAccreditationCollection GetList(SupplierAccreditationCriteria supplieraccreditationCriteria)
        {
            // Starting with an empty collection means a search with no matches returns an empty
            // collection, never null.
            SupplierAccreditationCollection mySupplierAccreditations = new SupplierAccreditationCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationSearchList";

                // The supplier id is the only filter sent, and SelectCountForGetList sends the
                // same one, so the count describes the same rows this list returns.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraccreditationCriteria.mSupplierId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // When the result has no rows this block is skipped and the empty collection
                    // created above is returned.
                    if (myDataReader.HasRows)
                    {
                        mySupplierAccreditations = new SupplierAccreditationCollection();
                        while (myDataReader.Read())
                        {
                            // Each row becomes a fresh object, added in the order the procedure
                            // returns the rows.
                            mySupplierAccreditations.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySupplierAccreditations;
        }
        /// <summary>
        /// Get total number of records for the current search criteria
        /// </summary>
        /// <param name="supplieraccreditationCriteria">Criteria</param>
        /// <returns>Total number of filtered records.</returns>
        public static int SelectCountForGetList(SupplierAccreditationCriteria supplieraccreditationCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationSearchList";
                // The total is returned through @record_count, declared InputOutput with a
                // starting value of 0, instead of as a result set.
                DbParameter myRecordCountParam = myCommand.CreateParameter();
                myRecordCountParam.DbType = DbType.Int32;
                myRecordCountParam.Direction = ParameterDirection.InputOutput;
                myRecordCountParam.ParameterName = "@record_count";
                myRecordCountParam.Value = 0;
                myCommand.Parameters.Add(myRecordCountParam);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraccreditationCriteria.mSupplierId);

                myCommand.Connection.Open();
                // ExecuteNonQuery runs the procedure without reading any rows; the output value
                // stays on the parameter object, so it can still be read after the connection is
                // closed.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The output value is unboxed straight to int, so a DBNull in @record_count makes
                // this cast throw InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion
		#region "Save"
        /// <summary>
        /// Saves the specified supplier accreditation record.
        /// </summary>
        /// <param name="mySupplierAccreditation">Supplier accreditation instance to save</param>
        /// <returns>Newly saved id or 0 in case of updates</returns>
        public static int Save(SupplierAccreditation mySupplierAccreditation)
        {
            //First validate the object to see whether it can be saved.
            if (!mySupplierAccreditation.Validate())
            {
                //The object can't be saved
                throw new InvalidSaveOperationException("Can't save a supplieraccreditation in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int newId = 0;
            //$ Create the database object.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationInsertUpdateSingleItem";
                // Only the *_by_id values are sent; the prepared, checked and approved names that
                // FillDataRecord reads are not among these parameters.
                Helpers.CreateParameter(myCommand, DbType.DateTime, "@date", mySupplierAccreditation.mDate);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", mySupplierAccreditation.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_category_id", mySupplierAccreditation.mSupplierCategoryId);
                Helpers.CreateParameter(myCommand, DbType.String, "@material", mySupplierAccreditation.mMaterial);
                Helpers.CreateParameter(myCommand, DbType.String, "@status", mySupplierAccreditation.mStatus);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@prepared_by_id", mySupplierAccreditation.mPreparedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@checked_by_id", mySupplierAccreditation.mCheckedById);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@approved_by_id", mySupplierAccreditation.mApprovedById);
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", mySupplierAccreditation.mRemarks);

                // The remaining parameters come from Helpers.SetSaveParameters, which is given the
                // whole entity; it runs before the connection opens so all parameters are in place
                // when the procedure executes.
                Helpers.SetSaveParameters(myCommand, mySupplierAccreditation);

                myCommand.Connection.Open();
                // The row count reported by the procedure decides the outcome: zero rows is
                // treated as a failed save.
                int rowsAffected = myCommand.ExecuteNonQuery();

                if (rowsAffected == 0)
                {
                    // The connection is closed by hand before throwing; disposing the command in
                    // the using block follows as the exception leaves it.
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update supplieraccreditation as it has been updated by someone else");
                }

                // This has to come after ExecuteNonQuery because the id is taken from the executed
                // command.
                newId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion
		#region "Delete"
        /// <summary>
        /// Deletes the specified supplier accreditation record.
        /// </summary>
        /// <param name="id">Identifier of the record to delete.</param>
        /// <returns>True when a record was deleted.</returns>
        public static bool Delete(int id)
        {
            Int32 result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

            }
            // Any positive row count means the record was removed; a count of 0, as for an id that
            // does not exist, gives false.
            return result > 0;
        }
        #endregion
		#region "FillDataRecord"
        /// <summary>
        /// Helper method that gets a datarecord and populates a supplier accreditation object.
        /// </summary>
        /// <param name="myDataRecord">The data record that contains the supplier accreditation record</param>
        /// <returns>Newly created supplier accreditation object filled from data record.</returns>
        private static SupplierAccreditation FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierAccreditation mySupplierAccreditation = new SupplierAccreditation();
            // Columns are found by name through GetOrdinal, so their order in the result does not
            // matter, but a missing column throws IndexOutOfRangeException and the typed getters
            // throw on a DBNull value.
            mySupplierAccreditation.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierAccreditation.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            mySupplierAccreditation.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            mySupplierAccreditation.mSupplierCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_category_id"));
            mySupplierAccreditation.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));
            mySupplierAccreditation.mMaterial = myDataRecord.GetString(myDataRecord.GetOrdinal("material"));
            mySupplierAccreditation.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            mySupplierAccreditation.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            mySupplierAccreditation.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            mySupplierAccreditation.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            mySupplierAccreditation.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // These three name columns must be present in every row the select procedures return,
            // alongside the matching *_by_id columns, or mapping the row fails.
            mySupplierAccreditation.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            mySupplierAccreditation.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            mySupplierAccreditation.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            return mySupplierAccreditation;
        }
        #endregion
	}
}
