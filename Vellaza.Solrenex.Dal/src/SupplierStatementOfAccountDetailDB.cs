/*
 * Provides data access for supplier statement of account detail rows, each tied to a parent
 * statement through soa_id, with one stored procedure per operation. Every method makes its own
 * command and opens and closes the connection within the call, so calls share no state. GetItem
 * and GetList map rows through FillDataRecord; GetList and SelectCountForGetList call the same
 * search procedure filtered by the parent soa id, the count version adding an in/out @record_count
 * parameter and running without a reader. Save validates, sends the parent id with the parameters
 * SetSaveParameters builds, and treats zero affected rows as a concurrency conflict before reading
 * back the id.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Supplier statement of account detail data access.
    /// </summary>
    public class SupplierStatementOfAccountDetailDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static SupplierStatementOfAccountDetail GetItem(int id)
        {
            SupplierStatementOfAccountDetail item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSupplierStatementOfAccountDetailSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is used; any further rows are ignored.
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returned empty, never null, when nothing matches.
        /// </summary>
        public static SupplierStatementOfAccountDetailCollection GetList(SupplierStatementOfAccountDetailCriteria criteria)
        {
            SupplierStatementOfAccountDetailCollection collection = new SupplierStatementOfAccountDetailCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSupplierStatementOfAccountDetailSearchList";
                // Details are filtered by the parent soa id; a null criteria throws
                // NullReferenceException as this field is read.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@soa_id", criteria.mSoaId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // Rows are added in the order the procedure returns them, each mapped
                            // as in GetItem.
                            collection.Add(FillDataRecord(dataReader));
                        }
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Counts the rows GetList returns for the same criteria.
        /// </summary>
        public static int SelectCountForGetList(SupplierStatementOfAccountDetailCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSupplierStatementOfAccountDetailSearchList";

                // This in/out parameter carries the count back; it is seeded with 0 as input, and
                // the method returns whatever the procedure leaves in it.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@soa_id", criteria.mSoaId);

                dbCommand.Connection.Open();
                // Executed without a reader, so any result set is dropped and only the parameter
                // is read.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Output values are available only after execution; a NULL left by the procedure
                // arrives as DBNull, and the cast to int throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(SupplierStatementOfAccountDetail mySupplierStatementOfAccountDetail)
        {
            // Validation runs before any command exists, so an invalid detail never reaches the
            // database.
            if (!mySupplierStatementOfAccountDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a supplierstatementofaccountdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSupplierStatementOfAccountDetailInsertUpdateSingleItem";
                // The parent soa id is sent separately from the parameters SetSaveParameters takes
                // from the entity.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@soa_id", mySupplierStatementOfAccountDetail.mSoaId);
                Helpers.SetSaveParameters(dbCommand, mySupplierStatementOfAccountDetail);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // Only exactly 0 affected rows raises the conflict; any other count, negative ones
                // included, continues to the id lookup.
                if (noOfRowAffected == 0)
                {
                    // Closed here because the Close after the id lookup is skipped once the
                    // exception is thrown.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update supplierstatementofaccountdetail as it has been updated by someone else");
                }
                // Follows the execute because the id is the one the procedure reported in that
                // call.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Returns true when the procedure reports one or more affected rows, and false when it
        /// reports 0 or less.
        /// </summary>
        public static bool Delete(int id)
        {
            int noOfRowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSupplierStatementOfAccountDetailDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return noOfRowAffected > 0;
        }

        /// <summary>
        /// Sets id, soa_id and disable by column name; a missing column makes GetOrdinal throw, and
        /// a NULL value makes the typed getter throw. Members not read here keep their constructor
        /// values.
        /// </summary>
        private static SupplierStatementOfAccountDetail FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierStatementOfAccountDetail item = new SupplierStatementOfAccountDetail();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mSoaId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("soa_id"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
