/*
 * Reads, lists, counts, saves and deletes return-to-supplier shipping label rows through one
 * stored procedure per operation. Every method builds its own command from
 * AppConfiguration.CreateCommand and opens and closes the connection around a single execute, so
 * no state carries over between calls. GetItem and GetList both turn rows into entities through
 * FillDataRecord, which sets the columns every select procedure must return. GetList and
 * SelectCountForGetList call the same search procedure with the same return-to-supplier filter;
 * the count version adds an in/out @record_count parameter and runs without a reader. Save
 * validates first, then executes and reads back the id only when a row was affected.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Return-to-supplier shipping label data access.
    /// </summary>
    public class ReturnToSupplierShippingLabelDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static ReturnToSupplierShippingLabel GetItem(int id)
        {
            ReturnToSupplierShippingLabel item = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReturnToSupplierShippingLabelSelectSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped; if the procedure returns more than one, the
                    // rest are ignored.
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
        public static ReturnToSupplierShippingLabelCollection GetList(ReturnToSupplierShippingLabelCriteria criteria)
        {
            ReturnToSupplierShippingLabelCollection collection = new ReturnToSupplierShippingLabelCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReturnToSupplierShippingLabelSearchList";
                // The criteria object is read before any database work, so passing null throws
                // NullReferenceException here.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_supplier_id", criteria.mReturnToSupplierId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // Rows are added in the order the procedure returns them, each mapped
                            // the same way as in GetItem.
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
        public static int SelectCountForGetList(ReturnToSupplierShippingLabelCriteria criteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReturnToSupplierShippingLabelSearchList";

                // The count comes back in this in/out parameter, seeded with 0 as its input value;
                // the method returns whatever the procedure leaves in it.
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_supplier_id", criteria.mReturnToSupplierId);

                dbCommand.Connection.Open();
                // Any result set the procedure produces is discarded; only the parameter value is
                // used.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Output values are read after execution; if the procedure leaves NULL, it arrives
                // as DBNull and the unboxing cast to int throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates and returns the id reported by the procedure.
        /// </summary>
        public static int Save(ReturnToSupplierShippingLabel myReturnToSupplierShippingLabel)
        {
            // Validation runs before a command is built, so an entity that fails it never reaches
            // the database.
            if (!myReturnToSupplierShippingLabel.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a returntosuppliershippinglabel in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReturnToSupplierShippingLabelInsertUpdateSingleItem";
                // The parent return-to-supplier id is added here, alongside the parameters
                // SetSaveParameters takes from the entity.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@return_to_supplier_id", myReturnToSupplierShippingLabel.mReturnToSupplierId);
                Helpers.SetSaveParameters(dbCommand, myReturnToSupplierShippingLabel);

                dbCommand.Connection.Open();
                int noOfRowAffected = dbCommand.ExecuteNonQuery();
                // Only exactly zero is treated as a lost update; any other count ExecuteNonQuery
                // returns, including a negative one, goes on to read the id.
                if (noOfRowAffected == 0)
                {
                    // Closed here because the Close after GetBusinessBaseId is skipped once the
                    // exception leaves the block.
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update returntosuppliershippinglabel as it has been updated by someone else");
                }
                // Must come after ExecuteNonQuery, because the id is the one the procedure reports
                // during that call.
                id = Helpers.GetBusinessBaseId(dbCommand);
                dbCommand.Connection.Close();
            }

            return id;
        }

        /// <summary>
        /// Returns true when the procedure reports at least one affected row, and false for a count
        /// of 0 or less.
        /// </summary>
        public static bool Delete(int id)
        {
            int noOfRowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spReturnToSupplierShippingLabelDeleteSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                noOfRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }

            return noOfRowAffected > 0;
        }

        /// <summary>
        /// Columns are looked up by name, so their order in the result does not matter, but id,
        /// return_to_supplier_id and disable must all be present: GetOrdinal throws for a missing
        /// name, and the typed getters throw on a NULL value. Any other member keeps the value the
        /// constructor gave it.
        /// </summary>
        private static ReturnToSupplierShippingLabel FillDataRecord(IDataRecord myDataRecord)
        {
            ReturnToSupplierShippingLabel item = new ReturnToSupplierShippingLabel();
            item.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            item.mReturnToSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_to_supplier_id"));
            item.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return item;
        }
    }
}
