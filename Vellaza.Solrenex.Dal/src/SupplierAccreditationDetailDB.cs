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
	public class SupplierAccreditationDetailDB
	{
		#region "GetList"
        /// <summary>
        /// Reads a supplier accreditation detail record from the database.
        /// </summary>
        /// <param name="supplieraccreditationdetailId">Identifier of the record to read.</param>
        /// <returns>The supplier accreditation detail, or null when no record is found.</returns>
        public static SupplierAccreditationDetail GetItem(int supplieraccreditationdetailId)
        {
            // Null means no detail record has this id.
            SupplierAccreditationDetail mySupplierAccreditationDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDetailSelectSingleItem";
                // The id is the only argument the procedure takes.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id",supplieraccreditationdetailId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Only the first row, if any, is mapped.
                    if (myDataReader.Read())
                    {
                        mySupplierAccreditationDetail = FillDataRecord(myDataReader);

                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return mySupplierAccreditationDetail;
        }
        /// <summary>
        /// Reads supplier accreditation detail records from the database.
        /// </summary>
        /// <param name="supplieraccreditationdetailCriteria">Criteria object whose supplier filters the records to be read.</param>
        /// <returns>The supplier accreditation details that meet the filter criteria.</returns>
        public static SupplierAccreditationDetailCollection GetList(SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria)
        {
            // Returned as-is when no rows come back, so callers get an empty collection rather
            // than null.
            SupplierAccreditationDetailCollection mySupplierAccreditationDetails = new SupplierAccreditationDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDetailSearchList";
                // The supplier id is always passed, including 0.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraccreditationdetailCriteria.mSupplierId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        mySupplierAccreditationDetails = new SupplierAccreditationDetailCollection();
                        while (myDataReader.Read())
                        {
                            mySupplierAccreditationDetails.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySupplierAccreditationDetails;
        }

        /// <summary>
        /// Reads the accreditation detail history of a supplier from the database.
        /// </summary>
        /// <param name="criteria">Criteria object whose supplier filters the records to be read.</param>
        /// <returns>The accreditation detail history of the supplier.</returns>
        public static SupplierAccreditationDetailCollection GetListSupplierAccreditationDetail(SupplierAccreditationDetailCriteria criteria)
        {
            // Stays empty when the supplier has no history rows.
            SupplierAccreditationDetailCollection collection = new SupplierAccreditationDetailCollection();

            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                // This history procedure returns a different column set from the search procedure,
                // so it is paired with its own fill method below.
                command.CommandText = "syBa_GetSupplierAccreditationDetailsHistory";
                Helpers.CreateParameter(command, DbType.Int32, "@supplier_id", criteria.mSupplierId);
                command.Connection.Open();

                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        collection = new SupplierAccreditationDetailCollection();
                        while (reader.Read())
                        {
                            // Uses the history mapper; FillDataRecord would throw here because
                            // columns such as id are not expected in this result.
                            collection.Add(FillDataSupplierAccreditationDetail(reader));
                        }
                        reader.Close();
                    }
                }
                command.Connection.Close();
            }
            return collection;
        }
        /// <summary>
        /// Get total number of records for the current search criteria
        /// </summary>
        /// <param name="supplieraccreditationdetailCriteria">Criteria</param>
        /// <returns>Total number of filtered records.</returns>
        public static int SelectCountForGetList(SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDetailSearchList";
                // The count is returned through an InputOutput parameter that starts at 0, from
                // the same search procedure GetList uses.
                DbParameter myRecordCountParam = myCommand.CreateParameter();
                myRecordCountParam.DbType = DbType.Int32;
                myRecordCountParam.Direction = ParameterDirection.InputOutput;
                myRecordCountParam.ParameterName = "@record_count";
                myRecordCountParam.Value = 0;
                myCommand.Parameters.Add(myRecordCountParam);

                // Same supplier filter as GetList, so the count and the list agree.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraccreditationdetailCriteria.mSupplierId);

                myCommand.Connection.Open();
                // The output parameter is only populated after this call.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The procedure must assign the count; a DBNull value would make this cast throw.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion
		#region "Save"
        /// <summary>
        /// Saves the specified supplier accreditation detail record.
        /// </summary>
        /// <param name="mySupplierAccreditationDetail">Supplier accreditation detail instance to save</param>
        /// <returns>Newly saved id or 0 in case of updates</returns>
        public static int Save(SupplierAccreditationDetail mySupplierAccreditationDetail)
        {
            //First validate the object to see whether it can be saved.
            if (!mySupplierAccreditationDetail.Validate())
            {
                //The object can't be saved
                throw new InvalidSaveOperationException("Can't save a supplieraccreditationdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            // 0 unless the helper reports a newly created id.
            int newId = 0;
            //$ Create the database object.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", mySupplierAccreditationDetail.mSupplierId);
                // The field named for the category detail is sent as the criterion id.
                // FillDataRecord reads it back from the same column.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_criteria_id", mySupplierAccreditationDetail.mSupplierCategoryDetailId);
                // The rate is an integer; a fractional score is not possible through this
                // parameter.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@rate", mySupplierAccreditationDetail.mRate);

                // Appended after the field parameters on the same command.
                Helpers.SetSaveParameters(myCommand, mySupplierAccreditationDetail);

                myCommand.Connection.Open();
                int rowsAffected = myCommand.ExecuteNonQuery();

                // Zero rows affected is reported as a concurrent change by another user.
                if (rowsAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update supplieraccreditationdetail as it has been updated by someone else");
                }

                // Read after execution, while the connection is still open.
                newId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion
		#region "Delete"
        /// <summary>
        /// Deletes the specified supplier accreditation detail record.
        /// </summary>
        /// <param name="id">Identifier of the record to delete.</param>
        /// <returns>True when a record was deleted.</returns>
        public static bool Delete(int id)
        {
            Int32 result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAccreditationDetailDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

            }
            // False when no row matched the id.
            return result > 0;
        }
        #endregion
		#region "FillDataRecord"
        /// <summary>
        /// Helper method that gets a datarecord and populates a supplier accreditation detail object.
        /// </summary>
        /// <param name="myDataRecord">The data record that contains the supplier accreditation detail record</param>
        /// <returns>Newly created supplier accreditation detail object filled from data record.</returns>
        private static SupplierAccreditationDetail FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierAccreditationDetail mySupplierAccreditationDetail = new SupplierAccreditationDetail();
            // Every column must exist and be non-null, or the typed getter throws.
            mySupplierAccreditationDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierAccreditationDetail.mSupplierCategoryDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_criteria_id"));
            mySupplierAccreditationDetail.mRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rate"));
            mySupplierAccreditationDetail.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            mySupplierAccreditationDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            mySupplierAccreditationDetail.mCriteriaName = myDataRecord.GetString(myDataRecord.GetOrdinal("criteria_name"));
            // The criterion weight is read as an int from the joined percentage column.
            mySupplierAccreditationDetail.mCriteriaPercent = myDataRecord.GetInt32(myDataRecord.GetOrdinal("percentage"));
            // The same id column fills both mId and mMyId, so they always hold the same value
            // after a read.
            mySupplierAccreditationDetail.mMyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));

            return mySupplierAccreditationDetail;
        }
        /// <summary>  
        /// Helper method that gets a datarecord and populates a supplier accreditation detail history object.  
        /// </summary>  
        /// <param name="myDataRecord">The data record that contains the history record</param>  
        /// <returns>Newly created supplier accreditation detail object filled from data record.</returns>  
        private static SupplierAccreditationDetail FillDataSupplierAccreditationDetail(IDataRecord myDataRecord)
        {
            // Only history columns are mapped; the id and supplier fields keep their defaults.
            // Objects from here carry no id to save or delete with.
            SupplierAccreditationDetail mySupplierAccrreditationDetail = new SupplierAccreditationDetail();
            // Every column is required and must be non-null; a missing or DBNull value throws.
            mySupplierAccrreditationDetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            mySupplierAccrreditationDetail.mCategory = myDataRecord.GetString(myDataRecord.GetOrdinal("category"));
            mySupplierAccrreditationDetail.mCriteriaName = myDataRecord.GetString(myDataRecord.GetOrdinal("criteria"));
            mySupplierAccrreditationDetail.mCriteriaPercent = myDataRecord.GetInt32(myDataRecord.GetOrdinal("percentage"));
            mySupplierAccrreditationDetail.mRate = myDataRecord.GetInt32(myDataRecord.GetOrdinal("rate"));
            mySupplierAccrreditationDetail.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));

            return mySupplierAccrreditationDetail;
        }
        #endregion
	}
}
