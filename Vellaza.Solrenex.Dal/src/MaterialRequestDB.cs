/*
 * Loads, searches, counts, saves and deletes material request headers through stored procedures,
 * and FillDataRecord maps each row into a MaterialRequest. Each public method creates one command
 * from AppConfiguration, opens its connection for that call and closes it before the using block
 * disposes the command, so calls are independent. GetList and SelectCountForGetList use the same
 * search procedure: the list sends no parameters, and the count sends only @record_count. Save
 * sends the header fields and treats a zero affected row count as a concurrency conflict, while
 * Delete turns the row count into a Boolean.
 */
using System;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// A static class in effect: no fields and no instance members, so every call works only with
    /// the command it creates.
    /// </summary>
    public class MaterialRequestDB
    {
        /// <summary>
        /// Gets a MaterialRequest with the id materialrequestId
        /// </summary>
        /// <param name="materialrequestId">The id of the MaterialRequest</param>
        /// <returns>MaterialRequest</returns>
        public static MaterialRequest GetItem(Int32 materialrequestId)
        {
            // Null is returned when the procedure yields no row for this id.
            MaterialRequest myMaterialRequest = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", materialrequestId);

                myDbCommand.Connection.Open();
                using (IDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Maps just the first row; any extra rows are not read.
                    if (myDataReader.Read())
                    {
                        myMaterialRequest = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();
            }
            return myMaterialRequest;
        }


        /// <summary>
        /// Gets MaterialRequestCollection collection
        /// </summary>
        /// <param name="materialrequestCriteria">Search criteria</param>
        /// <returns>MaterialRequestCollection collection</returns>
        public static MaterialRequestCollection GetList(MaterialRequestCriteria materialrequestCriteria)
        {
            // No matches gives an empty collection rather than null.
            MaterialRequestCollection myMaterialRequestCollection = new MaterialRequestCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;

                // The search procedure is called with no parameters, so which rows come back is
                // decided by the procedure alone.
                myDbCommand.CommandText = "syBa_spMaterialRequestSearchList";

                myDbCommand.Connection.Open();

                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Rows are read one at a time, and each is mapped by FillDataRecord and
                    // appended, so the procedure's order is kept.
                    if (myDataReader.HasRows)
                    {
                        myMaterialRequestCollection = new MaterialRequestCollection();
                        while (myDataReader.Read())
                        {
                            myMaterialRequestCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myDbCommand.Connection.Close();
            }
            return myMaterialRequestCollection;
        }


        /// <summary>
        /// Get the number of total records that match the specified criteria (without paging)
        /// </summary>
        /// <param name="materialrequestCriteria">Search criteria</param>
        /// <returns>total number of records</returns>
        public static Int32 SelectCountForGetList(MaterialRequest materialrequestCriteria)
        {
            // Calls the search procedure again, this time only for the value it writes into
            // @record_count.
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestSearchList";

                DbParameter parameter = myDbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                // InputOutput and starting at 0: the procedure can overwrite it, and otherwise 0
                // comes back.
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                myDbCommand.Parameters.Add(parameter);

                myDbCommand.Connection.Open();
                // ExecuteNonQuery completes the call, so the output parameter holds its final
                // value afterwards.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // A NULL written to @record_count reaches this cast as DBNull and throws
                // InvalidCastException.
                return (Int32)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a MaterialRequest
        /// </summary>
        /// <param name="myMaterialRequest">MaterialRequest</param>
        /// <returns>The new materialrequest id or id if no insert was performed</returns>
        public static Int32 Save(MaterialRequest myMaterialRequest)
        {
            Int32 iMaterialRequestId = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestInsertUpdateSingleItem";

                // number is sent as a string and date as DbType.DateTime, so the time of day is
                // sent along with the date.
                Helpers.CreateParameter(myDbCommand, DbType.String, "@number", myMaterialRequest.mNumber);		
                Helpers.CreateParameter(myDbCommand, DbType.DateTime, "@date", myMaterialRequest.mDate);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@project_id", myMaterialRequest.mProjectId);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@department_id", myMaterialRequest.mDepartmentId);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@priority_level", myMaterialRequest.mPriorityLevel);		
                // The two flags go out as Boolean and come back through GetBoolean in
                // FillDataRecord.
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@is_non_inventory", myMaterialRequest.mIsNonInventory);	
                // The requested, checked and approved person ids are all sent as Int32, whatever
                // value the entity holds, including 0.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@requested_by_id", myMaterialRequest.mRequestedById);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@checked_by_id", myMaterialRequest.mCheckedById);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@approved_by_id", myMaterialRequest.mApprovedById);		
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myMaterialRequest.mPost);		
                // Helpers.SetSaveParameters adds more parameters from the entity.
                // GetBusinessBaseId reads the id from this same command after execution.
                Helpers.SetSaveParameters(myDbCommand, myMaterialRequest);

                myDbCommand.Connection.Open();

                // The affected row count; a provider's -1 for no reported count passes the zero
                // check below.
                int iNumRows = myDbCommand.ExecuteNonQuery();

                // A count of zero is reported as a concurrent update. The connection is closed
                // before DBConcurrencyException is thrown.
                if (iNumRows == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update materialrequest as it has been updated by someone else");
                }
                // Taken from the command after execution, so values written back by the procedure
                // are present.
                iMaterialRequestId = Helpers.GetBusinessBaseId(myDbCommand);
                myDbCommand.Connection.Close();
            }

            return iMaterialRequestId;
        }


        /// <summary>
        /// Deletes a MaterialRequest with the id id
        /// </summary>
        /// <param name="id">The id of the MaterialRequest</param>
        /// <returns>The success of the operation</returns>
        public static Boolean Delete(Int32 id)
        {
            Int32 iNumRows = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMaterialRequestDeleteSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                iNumRows = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            // True only when at least one row was affected; an unknown id gives false.
            return iNumRows > 0;
        }


        /// <summary>
        /// Fills a MaterialRequest object with the datarecord.		
        /// </summary>
        /// <param name="myDataRecord">DataRecord containing MaterialRequest</param>
        /// <returns>MaterialRequest</returns>
        private static MaterialRequest FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are looked up by name, so their order is free, but a missing column throws
            // from GetOrdinal.
            MaterialRequest myMaterialRequest = new MaterialRequest();
            // Every typed getter here throws on a database NULL. In particular, the
            // requested_by_id, checked_by_id and approved_by_id columns must all hold a value for
            // the row to be read.
            myMaterialRequest.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));		
            myMaterialRequest.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));		
            myMaterialRequest.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));	
            myMaterialRequest.mProjectId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_id"));		
            myMaterialRequest.mDepartmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("department_id"));		
            myMaterialRequest.mPriorityLevel = myDataRecord.GetString(myDataRecord.GetOrdinal("priority_level"));		
            myMaterialRequest.mIsNonInventory = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_non_inventory"));	
            myMaterialRequest.mRequestedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("requested_by_id"));		
            myMaterialRequest.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));		
            myMaterialRequest.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));		
            myMaterialRequest.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));		
            // mDisable is read from the row, while Save adds no @disable parameter of its own.
            myMaterialRequest.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));		

            return myMaterialRequest;
        }
    }
}
