/*
 * Loads, searches, counts, saves and deletes material request line items through stored
 * procedures, and FillDataRecord maps each row into a MaterialRequestDetail. Each public method
 * makes its own command from AppConfiguration, opens the connection for that call only and closes
 * it before the command is disposed, so nothing is shared between calls. The list and the count
 * both use the search procedure: the list sends no parameters, and the count sends only
 * @record_count. Save sends the line fields and throws on a zero affected row count, while Delete
 * reports success as a Boolean.
 */
using System;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Holds no fields and exposes only static methods, so every call is self-contained.
    /// </summary>
    public class MaterialRequestDetailDB
    {
        /// <summary>
        /// Gets a MaterialRequestDetail with the id materialrequestdetailId
        /// </summary>
        /// <param name="materialrequestdetailId">The id of the MaterialRequestDetail</param>
        /// <returns>MaterialRequestDetail</returns>
        public static MaterialRequestDetail GetItem(Int32 materialrequestdetailId)
        {
            // Stays null if the procedure finds no line with this id.
            MaterialRequestDetail myMaterialRequestDetail = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestDetailSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", materialrequestdetailId);

                myDbCommand.Connection.Open();
                using (IDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Only the first row is turned into an entity; further rows are skipped.
                    if (myDataReader.Read())
                    {
                        myMaterialRequestDetail = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();
            }
            return myMaterialRequestDetail;
        }


        /// <summary>
        /// Gets MaterialRequestDetailCollection collection
        /// </summary>
        /// <param name="materialrequestdetailCriteria">Search criteria</param>
        /// <returns>MaterialRequestDetailCollection collection</returns>
        public static MaterialRequestDetailCollection GetList(MaterialRequestDetailCriteria materialrequestdetailCriteria)
        {
            // An empty result yields an empty collection, not null.
            MaterialRequestDetailCollection myMaterialRequestDetailCollection = new MaterialRequestDetailCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;

                // No parameters are added before the call, so the rows returned depend on the
                // procedure alone.
                myDbCommand.CommandText = "syBa_spMaterialRequestDetailSearchList";

                myDbCommand.Connection.Open();

                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Each Read moves one row forward, and the mapped entity is appended, keeping
                    // the procedure's order.
                    if (myDataReader.HasRows)
                    {
                        myMaterialRequestDetailCollection = new MaterialRequestDetailCollection();
                        while (myDataReader.Read())
                        {
                            myMaterialRequestDetailCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myDbCommand.Connection.Close();
            }
            return myMaterialRequestDetailCollection;
        }


        /// <summary>
        /// Get the number of total records that match the specified criteria (without paging)
        /// </summary>
        /// <param name="materialrequestdetailCriteria">Search criteria</param>
        /// <returns>total number of records</returns>
        public static Int32 SelectCountForGetList(MaterialRequestDetail materialrequestdetailCriteria)
        {
            // Calls the search procedure only to read back the total it writes into @record_count.
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestDetailSearchList";

                DbParameter parameter = myDbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                // Goes in as 0 and is replaced by whatever value the procedure assigns; if it
                // assigns none, 0 comes back.
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                myDbCommand.Parameters.Add(parameter);

                myDbCommand.Connection.Open();
                // The output parameter is filled once ExecuteNonQuery returns.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // The cast throws InvalidCastException if the procedure sets @record_count to
                // NULL.
                return (Int32)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a MaterialRequestDetail
        /// </summary>
        /// <param name="myMaterialRequestDetail">MaterialRequestDetail</param>
        /// <returns>The new materialrequestdetail id or id if no insert was performed</returns>
        public static Int32 Save(MaterialRequestDetail myMaterialRequestDetail)
        {
            Int32 iMaterialRequestDetailId = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestDetailInsertUpdateSingleItem";

                // material_request_id ties the line to its parent request and is sent exactly as
                // the entity holds it.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@material_request_id", myMaterialRequestDetail.mMaterialRequestId);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@product_id", myMaterialRequestDetail.mProductId);		
                // quantity and current_stock_lvl are sent as Decimal, matching the GetDecimal
                // reads in FillDataRecord.
                Helpers.CreateParameter(myDbCommand, DbType.Decimal, "@quantity", myMaterialRequestDetail.mQuantity);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@unit_id", myMaterialRequestDetail.mUnitId);		
                Helpers.CreateParameter(myDbCommand, DbType.Decimal, "@current_stock_lvl", myMaterialRequestDetail.mCurrentStockLvl);		
                // The expiry date is sent as DateTime. Because FillDataRecord reads it with
                // GetDateTime, a NULL in expiry_date would make that line unreadable.
                Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@expiry_date", myMaterialRequestDetail.mExpiryDate);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@receiving_id", myMaterialRequestDetail.mReceivingId);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myMaterialRequestDetail.mRemarks);		
   			
                // Helpers.SetSaveParameters appends more parameters from the entity. The id read
                // by GetBusinessBaseId comes from this same command.
                Helpers.SetSaveParameters(myDbCommand, myMaterialRequestDetail);

                myDbCommand.Connection.Open();

                // The number of rows the procedure affected; -1, reported when a provider gives no
                // count, passes the check below.
                int iNumRows = myDbCommand.ExecuteNonQuery();

                // Zero rows is handled as a concurrent change: the connection is closed, then
                // DBConcurrencyException is thrown without returning an id.
                if (iNumRows == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update materialrequestdetail as it has been updated by someone else");
                }
                // Read after execution so anything the procedure wrote back into the command is
                // available.
                iMaterialRequestDetailId = Helpers.GetBusinessBaseId(myDbCommand);
                myDbCommand.Connection.Close();
            }

            return iMaterialRequestDetailId;
        }


        /// <summary>
        /// Deletes a MaterialRequestDetail with the id id
        /// </summary>
        /// <param name="id">The id of the MaterialRequestDetail</param>
        /// <returns>The success of the operation</returns>
        public static Boolean Delete(Int32 id)
        {
            Int32 iNumRows = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestDetailDeleteSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                iNumRows = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            // True when at least one row was affected; a missing id gives false.
            return iNumRows > 0;
        }


        /// <summary>
        /// Fills a MaterialRequestDetail object with the datarecord.		
        /// </summary>
        /// <param name="myDataRecord">DataRecord containing MaterialRequestDetail</param>
        /// <returns>MaterialRequestDetail</returns>
        private static MaterialRequestDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Each column is found by name, so order is free, but a column the procedure does not
            // return throws from GetOrdinal.
            MaterialRequestDetail myMaterialRequestDetail = new MaterialRequestDetail();
            // A database NULL in any column read here makes the typed getter throw, so for example
            // receiving_id and remarks must always hold values.
            myMaterialRequestDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));		
            myMaterialRequestDetail.mMaterialRequestId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("material_request_id"));		
            myMaterialRequestDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));		
            myMaterialRequestDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));		
            myMaterialRequestDetail.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));		
            myMaterialRequestDetail.mCurrentStockLvl = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("current_stock_lvl"));		
            myMaterialRequestDetail.mExpiryDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("expiry_date"));	
            myMaterialRequestDetail.mReceivingId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_id"));		
            myMaterialRequestDetail.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));		
            // mDisable comes from the row, but Save adds no @disable parameter itself.
            myMaterialRequestDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));		

            return myMaterialRequestDetail;
        }
    }
}
