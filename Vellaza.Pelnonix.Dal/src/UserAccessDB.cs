/*
 * Reads and writes per-user, per-module permission rows through stored procedures, with one
 * command and connection per call built from AppConfiguration.CreateCommand. There are two
 * single-row lookups: one by row id, and one by user and module that goes through the search
 * procedure and keeps only the first match. GetList and SelectCountForGetList send the same user
 * and module filters, but SelectCountForGetList takes its result from the @record_count output
 * parameter rather than from rows. Every read maps rows through FillDataRecord. Save sends the ten
 * permission flags with the user and module ids, and throws DBConcurrencyException when no row is
 * affected.
 */
using System;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;
using System.Data.Common;
using System.Data;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Static data-access methods for per-user, per-module permission flags.
    /// </summary>
    public class UserAccessDB
    {
        #region Get Methods

        /// <summary>
        /// Returns null when no permission row has the given id.
        /// </summary>
        public static UserAccess GetItem(int useraccessId)
        {
            UserAccess useraccessReturn = null;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spUserAccessSelectSingleItem";

                // Only the row id is sent; the user and module play no part in this lookup.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", useraccessId);

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    // If several rows came back, only the first would be mapped.
                    if (dbReader.Read())
                    {
                        useraccessReturn = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbcmd.Connection.Close();
            }
            return useraccessReturn;
        }

        /// <summary>
        /// Looks up the permission for a user and module through the search procedure. Only the
        /// first row is used, so duplicates for the same pair are ignored.
        /// </summary>
        public static UserAccess GetItem(UserAccessCriteria useraccessCriteria)
        {
            UserAccess useraccessReturn = null;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                // This uses the same procedure and filters as GetList, so it returns the first of
                // the rows GetList would return for the same criteria.
                dbcmd.CommandText = "qaQt_spUserAccessSearchList";

                // A null criteria object throws NullReferenceException here, before any connection
                // is opened.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@user_id", useraccessCriteria.mUserId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@module_id", useraccessCriteria.mModuleId);

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    // When nothing matches, Read returns false and the result stays null; a user
                    // with no row for a module gets null, not an object with every flag false.
                    if (dbReader.Read())
                    {
                        useraccessReturn = FillDataRecord(dbReader);
                    }
                    dbReader.Close();
                }
                dbcmd.Connection.Close();
            }
            return useraccessReturn;
        }
        
        /// <summary>
        /// Unlike the other GetList methods here, the user and module ids are sent as filters. An
        /// empty result gives an empty collection.
        /// </summary>
        public static UserAccessCollection GetList(UserAccessCriteria useraccessCriteria)
        {
            UserAccessCollection useraccessCollectionReturn = new UserAccessCollection();
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spUserAccessSearchList";

                // Both ids are sent as filters, so the procedure narrows the rows by user and
                // module before they are mapped.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@user_id", useraccessCriteria.mUserId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@module_id", useraccessCriteria.mModuleId);

                dbcmd.Connection.Open();
                using (DbDataReader dbReader = dbcmd.ExecuteReader())
                {
                    if (dbReader.HasRows)
                    {
                        // This replaces the empty collection only when rows exist, so a filter
                        // that matches nothing still returns an empty, non-null collection.
                        useraccessCollectionReturn = new UserAccessCollection();
                        while (dbReader.Read())
                        {
                            useraccessCollectionReturn.Add(FillDataRecord(dbReader));
                        }
                        dbReader.Close();
                    }
                }
                dbcmd.Connection.Close();
            }
            return useraccessCollectionReturn;
        }

        public static int SelectCountForGetList(UserAccessCriteria useraccessCriteria)
        {
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spUserAccessSearchList";

                DbParameter dbparamRecordCount = dbcmd.CreateParameter();
                dbparamRecordCount.DbType = DbType.Int32;
                dbparamRecordCount.Direction = ParameterDirection.InputOutput;
                dbparamRecordCount.ParameterName = "@record_count";
                // Set to 0 and sent as InputOutput, so the procedure receives a starting value it
                // can overwrite.
                dbparamRecordCount.Value = 0;
                dbcmd.Parameters.Add(dbparamRecordCount);

                // The filters are added after @record_count; all parameters are named, and the
                // count is read back by name after execution.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@user_id", useraccessCriteria.mUserId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@module_id", useraccessCriteria.mModuleId);

                dbcmd.Connection.Open();
                dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();

                // The cast needs the procedure to leave a non-null integer in @record_count;
                // DBNull there would throw InvalidCastException.
                return (int)dbcmd.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region Save and Delete Methods

        /// <summary>
        /// Saves all permission flags for one user and module and returns the id the procedure
        /// reports.
        /// </summary>
        public static int Save(UserAccess myUserAccess)
        {
            // Validation runs before any command is built, so an invalid object never opens a
            // connection.
            if (!myUserAccess.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a useraccess in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int iRet = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spUserAccessInsertUpdateSingleItem";

                // The user and module ids identify the permission; the flags that follow are each
                // sent as a Boolean.
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@user_id", myUserAccess.mUserId);
                Helpers.CreateParameter(dbcmd, DbType.Int32, "@module_id", myUserAccess.mModuleId);
                // Names such as @select and @delete must match the procedure's parameters exactly.
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@select", myUserAccess.mSelect);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@insert", myUserAccess.mInsert);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@update", myUserAccess.mUpdate);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@delete", myUserAccess.mDelete);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@print", myUserAccess.mPrint);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@is_approved", myUserAccess.mIsApproved);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@is_checked", myUserAccess.mIsChecked);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@is_noted", myUserAccess.mIsNoted);
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@is_prepared", myUserAccess.mIsPrepared);
                // All ten flag values are sent on every save, so each one must already hold its
                // intended value, for example by loading the object with GetItem before changing a
                // single flag.
                Helpers.CreateParameter(dbcmd, DbType.Boolean, "@is_received", myUserAccess.mIsReceived);

                // Must run before execution because GetConcurrencyId and GetBusinessBaseId read
                // back from the parameters it sets.
                Helpers.SetSaveParameters(dbcmd, myUserAccess);

                dbcmd.Connection.Open();
                // Only 0 counts as failure; any positive count is treated as a successful save.
                int iRowAffected = dbcmd.ExecuteNonQuery();
                // Zero affected rows is taken as a concurrent change, not as a missing row.
                if (iRowAffected == 0)
                {
                    dbcmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update useraccess as it has been updated by someone else");
                }
                // Keeping the new concurrency_id lets the same object be saved again.
                myUserAccess.mConcurrencyId = Helpers.GetConcurrencyId(dbcmd);
                // The returned id is read from the command, not from myUserAccess.mId, which this
                // method does not change.
                iRet = Helpers.GetBusinessBaseId(dbcmd);
                dbcmd.Connection.Close();
            }
            return iRet;
        }

        /// <summary>
        /// True only when a row was deleted.
        /// </summary>
        public static bool Delete(int id)
        {
            // Starts at 0, so the result stays false unless a deleted row is reported.
            int iRowAffected = 0;
            using (DbCommand dbcmd = AppConfiguration.CreateCommand())
            {
                dbcmd.CommandType = CommandType.StoredProcedure;
                dbcmd.CommandText = "qaQt_spUserAccessDeleteSingleItem";

                Helpers.CreateParameter(dbcmd, DbType.Int32, "@id", id);

                dbcmd.Connection.Open();
                // ExecuteNonQuery gives -1 if the procedure suppresses row counts, and Delete then
                // returns false.
                iRowAffected = dbcmd.ExecuteNonQuery();
                dbcmd.Connection.Close();
            }
            return (iRowAffected > 0);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Title, group_key and sub_group are read here but not sent by Save, so they come from the
        /// procedure. Each column must be non-null, or the matching Get call throws.
        /// </summary>
        private static UserAccess FillDataRecord(IDataRecord myDataRecord)
        {
            UserAccess myUserAccess = new UserAccess();
            // Each column is looked up by name with GetOrdinal, so a missing column throws
            // IndexOutOfRangeException and column order does not matter.
            myUserAccess.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myUserAccess.mUserId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("user_id"));
            myUserAccess.mModuleId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("module_id"));
            myUserAccess.mSelect = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("select"));
            myUserAccess.mInsert = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("insert"));
            myUserAccess.mUpdate = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("update"));
            myUserAccess.mDelete = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("delete"));
            myUserAccess.mPrint = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("print"));
            myUserAccess.mTitle = myDataRecord.GetString(myDataRecord.GetOrdinal("title"));
            myUserAccess.mGroupKey = myDataRecord.GetString(myDataRecord.GetOrdinal("group_key"));
            myUserAccess.mSubGroup = myDataRecord.GetString(myDataRecord.GetOrdinal("sub_group"));
            myUserAccess.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // Read as a raw byte array through GetValue and a cast; later saves of this object
            // carry that array.
            myUserAccess.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            // The five status flags come after concurrency_id here, but since every lookup is by
            // name, their order has no effect.
            myUserAccess.mIsApproved = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_approved"));
            myUserAccess.mIsChecked = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_checked"));
            myUserAccess.mIsNoted = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_noted"));
            myUserAccess.mIsPrepared = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_prepared"));
            myUserAccess.mIsReceived = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_received"));
            return myUserAccess;
        }

        #endregion
    }
}
