/*
 * Creates, reads, updates and deletes detail rows that belong to a non-conforming materials
 * report, linked through ncm_id, using four stored procedures. Each call builds one command with
 * AppConfiguration.CreateCommand and opens its connection only around execution. GetList and
 * SelectCountForGetList filter the search procedure by the parent's id; the count form reads an
 * @record_count InputOutput parameter instead of rows. Save validates, sends the parent id plus
 * the @id/@concurrency_id pair from Helpers.SetSaveParameters, throws DBConcurrencyException when
 * no row changed, and returns the id the procedure writes into @id.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Non-conforming materials detail data access.
    /// </summary>
    public class NonConfirmingMaterialsDetailDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static NonConfirmingMaterialsDetail GetItem(int id)
        {
            // Stays null when no detail row has the id; only the first row read is mapped.
            NonConfirmingMaterialsDetail item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spNonConfirmingMaterialsDetailSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        item = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                // Closed explicitly, because disposing the command at the end of the using block
                // does not close its connection.
                dbCommand.Connection.Close();
            }

            return item;
        }

        /// <summary>
        /// Returned empty, never null, when nothing matches.
        /// </summary>
        public static NonConfirmingMaterialsDetailCollection GetList(NonConfirmingMaterialsDetailCriteria criteria)
        {
            NonConfirmingMaterialsDetailCollection collection = new NonConfirmingMaterialsDetailCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spNonConfirmingMaterialsDetailSearchList";
                // Filters by parent report, so the list holds the details of the single report
                // whose id is criteria.mNcmId.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@ncm_id", criteria.mNcmId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // HasRows only skips the loop; a report without details yields an empty
                    // collection, not null.
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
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
        public static int SelectCountForGetList(NonConfirmingMaterialsDetailCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spNonConfirmingMaterialsDetailSearchList";

                // InputOutput with a starting value of 0, so the procedure can replace it with the
                // count; ExecuteNonQuery discards any detail rows.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // Uses the same parent filter as GetList, so the count matches the list for the
                // same criteria.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@ncm_id", criteria.mNcmId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The output value survives Close; the cast needs an int, and throws
                // InvalidCastException if the procedure leaves DBNull.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(NonConfirmingMaterialsDetail myNonConfirmingMaterialsDetail)
        {
            // Validation happens before the command is built, so an invalid detail never reaches
            // the database.
            if (!myNonConfirmingMaterialsDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a nonconfirmingmaterialsdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spNonConfirmingMaterialsDetailInsertUpdateSingleItem";
                // The parent report's id is sent on every save, for inserts and updates alike.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@ncm_id", myNonConfirmingMaterialsDetail.mNcmId);
                // Adds @id (DBNull when mId is 0) and the 8-byte @concurrency_id, both InputOutput
                // so the procedure can write them back.
                Helpers.SetSaveParameters(dbCommand, myNonConfirmingMaterialsDetail);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // When the save changes no row, this is reported as a concurrency conflict after
                // the connection is closed.
                if (noOfRowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update nonconfirmingmaterialsdetail as it has been updated by someone else");
                }
                // Returns the procedure's @id value, for example 21 for a newly inserted detail
                // sent with a DBNull @id; the object's mId is not updated.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Removes one detail by its own id; the result is true when at least one row was affected
        /// and false otherwise.
        /// </summary>
        public static bool Delete(int id)
        {
            int noOfRowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spNonConfirmingMaterialsDetailDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return noOfRowAffected > 0;
        }

        /// <summary>
        /// id, ncm_id and disable are read with typed getters that throw on NULL, so each must be
        /// set; a missing column name throws from GetOrdinal.
        /// </summary>
        private static NonConfirmingMaterialsDetail FillDataRecord(IDataRecord myDataRecord)
        {
            NonConfirmingMaterialsDetail item = new NonConfirmingMaterialsDetail();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mNcmId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("ncm_id"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
