/*
 * Reads and writes branch rows through stored procedures. Each public static method builds its own
 * command from AppConfiguration.CreateCommand, binds parameters, opens the connection, runs one
 * procedure and closes the connection, so the methods share no state between calls. GetItem and
 * GetList turn rows into Branch objects through FillDataRecord, and SelectCountForGetList reads a
 * count from an output parameter of the same search procedure. Save validates the entity, writes
 * it and copies back the new concurrency value and id, and Delete reports whether any row was
 * removed.
 */
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal 
{ 
    /// <summary>
    /// DataBase logic for Branch
    /// </summary>
    public class BranchDB
    {
        /// <summary>
        /// Looks up one branch by its key and returns null when the procedure yields no row. Only
        /// the first row is mapped, so any further rows are ignored.
        /// </summary>
        public static Branch GetItem(int branchId)
        {
            Branch branch = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spBranchSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", branchId);

                cmd.Connection.Open();

                using(IDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                        branch = FillDataRecord(rdr);

                    rdr.Close();
                }

                cmd.Connection.Close();
            }

            return branch;
        }

        public static BranchCollection GetList(BranchCriteria branchCriteria)
        {
            // The collection is created before the query, so a result with no rows returns an
            // empty collection rather than null.
            BranchCollection branchCollection = new BranchCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spBranchSearchList";

                cmd.Connection.Open();
  
                using(DbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.HasRows)
                    {
                        branchCollection = new BranchCollection();
                        while (rdr.Read())
                        {
                            branchCollection.Add(FillDataRecord(rdr));
                        }

                        rdr.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return branchCollection;
        }

        public static int SelectCountForGetList(BranchCriteria branchCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spBranchSearchList";

                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                // Sent as InputOutput with a starting value of 0 so the parameter has a value
                // going in. It is read back once ExecuteNonQuery returns, and if the procedure
                // leaves it DBNull the int cast below throws.
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Rejects an entity that fails Validate before any database work. Otherwise it writes the
        /// entity with the insert-or-update procedure and returns the id read back from the
        /// command.
        /// </summary>
        public static int Save(Branch myBranch)
        {
            if (!myBranch.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save a branch in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spBranchInsertUpdateSingleItem";
            	Helpers.CreateParameter(cmd, DbType.String, "@name", myBranch.mName);
            	Helpers.CreateParameter(cmd, DbType.String, "@remarks", myBranch.mRemarks);
            
                // Called before Open, so whatever it adds to the command goes out with name and
                // remarks in the same procedure call.
                Helpers.SetSaveParameters(cmd, myBranch);

            	cmd.Connection.Open();
                int result = cmd.ExecuteNonQuery();
                // Zero affected rows is treated as a failed concurrency check. The connection is
                // closed by hand first because the throw skips the Close further down.
                if (result == 0) { cmd.Connection.Close(); throw new System.Data.DBConcurrencyException("Can't update branch as it has been updated by someone else"); }
                // Both values are read from the command after execution, so they must follow
                // ExecuteNonQuery. The new concurrency value is stored on the entity that was
                // passed in.
                myBranch.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }

            return id;
        }

        public static bool Delete(int id)
        {
            int recordsAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spBranchDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                recordsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            // Returns true when the procedure affected at least one row. An id that matches
            // nothing gives false rather than an exception.
            return recordsAffected > 0;
        }

        /// <summary>
        /// Maps the current reader row by column name. A NULL in any mapped column makes its typed
        /// getter throw, and concurrency_id must hold a byte array for the cast to succeed.
        /// </summary>
        private static Branch FillDataRecord(IDataRecord myDataRecord)
        {
            Branch myBranch = new Branch();
            myBranch.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")); 
            myBranch.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name")); 
            myBranch.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks")); 
            myBranch.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable")); 
            myBranch.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myBranch;
        }
    }
}
