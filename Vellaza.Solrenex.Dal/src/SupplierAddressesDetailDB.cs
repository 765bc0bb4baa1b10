/*
 * Reads, counts, saves and deletes supplier address rows through stored procedures, mapping each
 * row into a SupplierAddressesDetail. Each static method creates its own command through
 * AppConfiguration.CreateCommand and opens and closes the connection within that call, so nothing
 * is shared between calls. GetItem and GetList both rely on FillDataRecord, which looks every
 * column up by name. GetList and SelectCountForGetList run the same search procedure filtered only
 * by supplier id, the second reading the total from an output parameter. Save validates the
 * entity, sends each address text field with null replaced by an empty string, and treats a zero
 * row count as a concurrency conflict.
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
	public class SupplierAddressesDetailDB
	{
		#region "GetList"
        /// <summary>
        /// Reads a supplier address record from the database.
        /// </summary>
        /// <param name="supplieraddressesdetailId">Identifier of the record to read.</param>
        /// <returns>The supplier address, or null when no record is found.</returns>
        public static SupplierAddressesDetail GetItem(int supplieraddressesdetailId)
        {
            // Remains null when the procedure returns no row for the id, which is the not-found
            // signal to callers.
            SupplierAddressesDetail mySupplierAddressesDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAddressesDetailSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id",supplieraddressesdetailId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // A single Read call maps at most the first row; extra rows for the same id
                    // are never looked at.
                    if (myDataReader.Read())
                    {
                        mySupplierAddressesDetail = FillDataRecord(myDataReader);

                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return mySupplierAddressesDetail;
        }
        /// <summary>
        /// Reads supplier address records from the database.
        /// </summary>
        /// <param name="supplieraddressesdetailCriteria">Criteria object whose supplier filters the records to be read.</param>
        /// <returns>The supplier addresses that meet the filter criteria.</returns>
        public static SupplierAddressesDetailCollection GetList(SupplierAddressesDetailCriteria supplieraddressesdetailCriteria)
        {
            // An empty collection is the result when nothing matches, so callers can iterate
            // without a null check.
            SupplierAddressesDetailCollection mySupplierAddressesDetails = new SupplierAddressesDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAddressesDetailSearchList";

                // Supplier id is the only filter; SelectCountForGetList must send the same value
                // for its total to match this list.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraddressesdetailCriteria.mSupplierId);
                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // With no rows this block is skipped and the empty collection made above is
                    // what gets returned.
                    if (myDataReader.HasRows)
                    {
                        mySupplierAddressesDetails = new SupplierAddressesDetailCollection();
                        while (myDataReader.Read())
                        {
                            // Every row is turned into a new object and added in the order the
                            // procedure returns them.
                            mySupplierAddressesDetails.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return mySupplierAddressesDetails;
        }
        /// <summary>
        /// Get total number of records for the current search criteria
        /// </summary>
        /// <param name="supplieraddressesdetailCriteria">Criteria</param>
        /// <returns>Total number of filtered records.</returns>
        public static int SelectCountForGetList(SupplierAddressesDetailCriteria supplieraddressesdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAddressesDetailSearchList";
                // The total is carried back in @record_count, an InputOutput parameter that starts
                // at 0, rather than in a result set.
                DbParameter myRecordCountParam = myCommand.CreateParameter();
                myRecordCountParam.DbType = DbType.Int32;
                myRecordCountParam.Direction = ParameterDirection.InputOutput;
                myRecordCountParam.ParameterName = "@record_count";
                myRecordCountParam.Value = 0;
                myCommand.Parameters.Add(myRecordCountParam);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", supplieraddressesdetailCriteria.mSupplierId);

                myCommand.Connection.Open();
                // No rows are read here; once the procedure has run, the output value is held on
                // the parameter object, so it remains readable after Close.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The value is unboxed directly to int; if the procedure leaves @record_count as
                // DBNull this cast throws InvalidCastException.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion
		#region "Save"
        /// <summary>
        /// Saves the specified supplier address record.
        /// </summary>
        /// <param name="mySupplierAddressesDetail">Supplier address instance to save</param>
        /// <returns>Newly saved id or 0 in case of updates</returns>
        public static int Save(SupplierAddressesDetail mySupplierAddressesDetail)
        {
            //First validate the object to see whether it can be saved.
            if (!mySupplierAddressesDetail.Validate())
            {
                //The object can't be saved
                throw new InvalidSaveOperationException("Can't save a supplieraddressesdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int newId = 0;
            //$ Create the database object.
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAddressesDetailInsertUpdateSingleItem";
                // Supplier id and the default flag are sent as they are, with no null
                // substitution.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", mySupplierAddressesDetail.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_default", mySupplierAddressesDetail.mIsDefault);
                // Each text field is sent as an empty string when null, so no text parameter
                // carries null: for example an entity with mCity set and mZipCode null sends its
                // city text and an empty @zip_code.
                Helpers.CreateParameter(myCommand, DbType.String, "@contact_address", mySupplierAddressesDetail.mContactAddress ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@email_address", mySupplierAddressesDetail.mEmail ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@lot_no", mySupplierAddressesDetail.mLotNo ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@street", mySupplierAddressesDetail.mStreet ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@subdivision", mySupplierAddressesDetail.mSubdivision ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@barangay", mySupplierAddressesDetail.mBarangay ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@city", mySupplierAddressesDetail.mCity ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@province", mySupplierAddressesDetail.mProvince ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@zip_code", mySupplierAddressesDetail.mZipCode ?? string.Empty);
                Helpers.CreateParameter(myCommand, DbType.String, "@country", mySupplierAddressesDetail.mCountry ?? string.Empty);
                // Helpers.SetSaveParameters receives the whole entity and adds the rest of the
                // parameters; it must run before the connection opens and the procedure executes.
                Helpers.SetSaveParameters(myCommand, mySupplierAddressesDetail);

                myCommand.Connection.Open();
                // The procedure's reported row count decides success; zero rows means neither an
                // insert nor an update took effect.
                int rowsAffected = myCommand.ExecuteNonQuery();

                if (rowsAffected == 0)
                {
                    // The connection is closed before the exception leaves the method; the using
                    // block still disposes the command afterwards.
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update supplieraddressesdetail as it has been updated by someone else");
                }

                // Only valid after ExecuteNonQuery has run, since the id is read from the executed
                // command.
                newId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion
		#region "Delete"
        /// <summary>
        /// Deletes the specified supplier address record.
        /// </summary>
        /// <param name="id">Identifier of the record to delete.</param>
        /// <returns>True when a record was deleted.</returns>
        public static bool Delete(int id)
        {
            Int32 result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spSupplierAddressesDetailDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

            }
            // A positive count, such as 1 for one removed row, gives true; 0, as when the id does
            // not exist, gives false.
            return result > 0;
        }
        #endregion
		#region "FillDataRecord"
        /// <summary>
        /// Helper method that gets a datarecord and populates a supplier address object.
        /// </summary>
        /// <param name="myDataRecord">The data record that contains the supplier address record</param>
        /// <returns>Newly created supplier address object filled from data record.</returns>
        private static SupplierAddressesDetail FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierAddressesDetail mySupplierAddressesDetail = new SupplierAddressesDetail();
            // Every column is located by name with GetOrdinal, so column order is free, but a
            // missing column throws IndexOutOfRangeException.
            mySupplierAddressesDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierAddressesDetail.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            mySupplierAddressesDetail.mIsDefault = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_default"));
            // GetString throws on a DBNull value, so each address text column must hold text, even
            // if empty, for the row to map.
            mySupplierAddressesDetail.mContactAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_address"));
            mySupplierAddressesDetail.mEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("email_address"));
            mySupplierAddressesDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            mySupplierAddressesDetail.mLotNo = myDataRecord.GetString(myDataRecord.GetOrdinal("lot_no"));
            mySupplierAddressesDetail.mStreet = myDataRecord.GetString(myDataRecord.GetOrdinal("street"));
            mySupplierAddressesDetail.mSubdivision = myDataRecord.GetString(myDataRecord.GetOrdinal("subdivision"));
            mySupplierAddressesDetail.mBarangay = myDataRecord.GetString(myDataRecord.GetOrdinal("barangay"));
            mySupplierAddressesDetail.mCity = myDataRecord.GetString(myDataRecord.GetOrdinal("city"));
            mySupplierAddressesDetail.mProvince = myDataRecord.GetString(myDataRecord.GetOrdinal("province"));
            mySupplierAddressesDetail.mZipCode = myDataRecord.GetString(myDataRecord.GetOrdinal("zip_code"));
            mySupplierAddressesDetail.mCountry = myDataRecord.GetString(myDataRecord.GetOrdinal("country"));
            return mySupplierAddressesDetail;
        }
        #endregion
	}
}
