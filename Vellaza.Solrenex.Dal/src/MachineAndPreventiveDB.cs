/*
 * Loads, searches, counts, saves and deletes machine records through stored procedures, with each
 * result row turned into a MachineAndPreventive by FillDataRecord. Each public method creates its
 * own command from AppConfiguration, opens the connection for that call only, and closes it before
 * the using block disposes the command. Search and count send the criteria the same way: code and
 * name only when they are non-empty, and id every time. Save requires the entity to validate
 * before it touches the database and treats a zero affected row count as a concurrency conflict.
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
    /// Only static methods and no fields, so there is no instance state and each call stands alone.
    /// </summary>
    public class MachineAndPreventiveDB
    {
        /// <summary>
        /// Gets a MachineAndPreventive with the id machineAndPreventiveId
        /// </summary>
        /// <param name="machineAndPreventiveId">The id of the MachineAndPreventive</param>
        /// <returns>MachineAndPreventive</returns>
        public static MachineAndPreventive GetItem(Int32 machineAndPreventiveId)
        {
            // Remains null when no row matches the id; callers must check for null before using
            // the result.
            MachineAndPreventive myMachineAndPreventive = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMachineAndPreventiveSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", machineAndPreventiveId);

                myDbCommand.Connection.Open();
                using (IDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Only the first returned row is mapped; any others are ignored.
                    if (myDataReader.Read())
                    {
                        myMachineAndPreventive = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();
            }
            return myMachineAndPreventive;
        }


        /// <summary>
        /// Gets MachineAndPreventiveCollection collection
        /// </summary>
        /// <param name="machineAndPreventiveCriteria">Search criteria</param>
        /// <returns>MachineAndPreventiveCollection collection</returns>
        public static MachineAndPreventiveCollection GetList(MachineAndPreventiveCriteria machineAndPreventiveCriteria)
        {
            // An empty collection is returned when nothing matches, so callers can iterate the
            // result without a null check.
            MachineAndPreventiveCollection myMachineAndPreventiveCollection = new MachineAndPreventiveCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;

                // The criteria are sent the same way as in SelectCountForGetList, so both match.
                myDbCommand.CommandText = "syBa_spMachineAndPreventiveSearchList";
                // An empty or null code or name leaves that parameter out entirely, so the
                // procedure must declare a default for it. Here null and "" behave the same.
                // Example: criteria with mCode "PX" and mName "" send only @code and @id.
                if (!string.IsNullOrEmpty(machineAndPreventiveCriteria.mCode)) Helpers.CreateParameter(myDbCommand, DbType.String, "@code", machineAndPreventiveCriteria.mCode);
                if (!string.IsNullOrEmpty(machineAndPreventiveCriteria.mName)) Helpers.CreateParameter(myDbCommand, DbType.String, "@name", machineAndPreventiveCriteria.mName);
                // @id goes out on every search, including when the criteria id is 0.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", machineAndPreventiveCriteria.mId);

                myDbCommand.Connection.Open();

                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // When rows exist, each Read advances one row and FillDataRecord maps it, so
                    // the collection follows the procedure's row order.
                    if (myDataReader.HasRows)
                    {
                        myMachineAndPreventiveCollection = new MachineAndPreventiveCollection();
                        while (myDataReader.Read())
                        {
                            myMachineAndPreventiveCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myDbCommand.Connection.Close();
            }
            return myMachineAndPreventiveCollection;
        }


        /// <summary>
        /// Get the number of total records that match the specified criteria (without paging)
        /// </summary>
        /// <param name="machineAndPreventiveCriteria">Search criteria</param>
        /// <returns>total number of records</returns>
        public static Int32 SelectCountForGetList(MachineAndPreventiveCriteria machineAndPreventiveCriteria)
        {
            // Runs the same search procedure as GetList, plus @record_count, so the procedure can
            // return a total without rows being read here.
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMachineAndPreventiveSearchList";

                DbParameter parameter = myDbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                // Sent as 0 and overwritten by the procedure. If the procedure never assigns it, 0
                // is what comes back.
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                myDbCommand.Parameters.Add(parameter);

                if (!string.IsNullOrEmpty(machineAndPreventiveCriteria.mCode)) Helpers.CreateParameter(myDbCommand, DbType.String, "@code", machineAndPreventiveCriteria.mCode);
                if (!string.IsNullOrEmpty(machineAndPreventiveCriteria.mName)) Helpers.CreateParameter(myDbCommand, DbType.String, "@name", machineAndPreventiveCriteria.mName);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", machineAndPreventiveCriteria.mId);

                myDbCommand.Connection.Open();
                // Executed without a reader, so the output value is filled by the time the call
                // returns.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // A DBNull left in @record_count makes this unboxing cast throw
                // InvalidCastException.
                return (Int32)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a MachineAndPreventive
        /// </summary>
        /// <param name="myMachineAndPreventive">MachineAndPreventive</param>
        /// <returns>The new meter id or id if no insert was performed</returns>
        public static Int32 Save(MachineAndPreventive myMachineAndPreventive)
        {
            // An entity that fails Validate throws InvalidSaveOperationException before any
            // command is built, so nothing reaches the database.
            if (!myMachineAndPreventive.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            Int32 machineAndPreventiveId = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMachineAndPreventiveInsertUpdateSingleItem";

                // Unlike the search, code and name are always sent here, even when null or empty.
                // How a null value is passed is left to Helpers.CreateParameter.
                Helpers.CreateParameter(myDbCommand, DbType.String, "@code", myMachineAndPreventive.mCode);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myMachineAndPreventive.mName);
                // DbType.Date describes a date without a time of day. FillDataRecord later reads
                // the column back with GetDateTime.
                Helpers.CreateParameter(myDbCommand, DbType.Date, "@acquisition_date", myMachineAndPreventive.mAcquisitionDate);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@serial_no", myMachineAndPreventive.mSerialNo);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@equipment_model", myMachineAndPreventive.mEquipmentModel);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@machine_specification", myMachineAndPreventive.mMachineSpecification);		
                // Supplier and location are sent as Int32 ids; status and remarks go out as
                // strings as they stand.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@supplier_id", myMachineAndPreventive.mSupplierId);		
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@location_id", myMachineAndPreventive.mLocationId);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@status", myMachineAndPreventive.mStatus);		
                Helpers.CreateParameter(myDbCommand, DbType.String, "@remarks", myMachineAndPreventive.mRemarks);		
                // Helpers.SetSaveParameters appends more parameters built from the entity.
                // GetBusinessBaseId later reads the saved id from this same command.
                Helpers.SetSaveParameters(myDbCommand, myMachineAndPreventive);

                myDbCommand.Connection.Open();

                // The affected row count from the procedure. A -1, which providers use when no
                // count is reported, does not trip the zero check.
                int iNumRows = myDbCommand.ExecuteNonQuery();

                // No affected rows means the update is treated as lost to a concurrent change: the
                // connection is closed and DBConcurrencyException is thrown instead of returning
                // an id.
                if (iNumRows == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }
                // Read only after execution, so values the procedure placed in the command's
                // parameters are available.
                machineAndPreventiveId = Helpers.GetBusinessBaseId(myDbCommand);
                myDbCommand.Connection.Close();
            }

            return machineAndPreventiveId;
        }


        /// <summary>
        /// Deletes a MachineAndPreventive with the id id
        /// </summary>
        /// <param name="id">The id of the MachineAndPreventive</param>
        /// <returns>The success of the operation</returns>
        public static Boolean Delete(Int32 id)
        {
            Int32 iNumRows = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spMachineAndPreventiveDeleteSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                iNumRows = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            // Returns true when at least one row was affected, and false for an id that matched
            // nothing.
            return iNumRows > 0;
        }


        /// <summary>
        /// Fills a MachineAndPreventive object with the datarecord.		
        /// </summary>
        /// <param name="myDataRecord">DataRecord containing MachineAndPreventive</param>
        /// <returns>MachineAndPreventive</returns>
        private static MachineAndPreventive FillDataRecord(IDataRecord myDataRecord)
        {
            // Each column is located by name, so column order is free, but a column the procedure
            // does not return makes GetOrdinal throw.
            MachineAndPreventive myMachineAndPreventive = new MachineAndPreventive();
            // The typed getters throw on a database NULL, so every column read here must hold a
            // value, for example remarks and machine_specification.
            myMachineAndPreventive.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));		
            myMachineAndPreventive.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));		
            myMachineAndPreventive.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));		
    		// acquisition_date is read as a full DateTime, even though Save sends it with
    		// DbType.Date.
    		myMachineAndPreventive.mAcquisitionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("acquisition_date"));
            myMachineAndPreventive.mSerialNo = myDataRecord.GetString(myDataRecord.GetOrdinal("serial_no"));		
            myMachineAndPreventive.mEquipmentModel = myDataRecord.GetString(myDataRecord.GetOrdinal("equipment_model"));		
            myMachineAndPreventive.mMachineSpecification = myDataRecord.GetString(myDataRecord.GetOrdinal("machine_specification"));		
            myMachineAndPreventive.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));		
            myMachineAndPreventive.mLocationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("location_id"));		
            myMachineAndPreventive.mStatus = myDataRecord.GetString(myDataRecord.GetOrdinal("status"));		
            myMachineAndPreventive.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));		
            // mDisable is filled from the row, but Save itself adds no @disable parameter.
            myMachineAndPreventive.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));		

            return myMachineAndPreventive;
        }
    }
}
