/*
 * Moves replacement-from-supplier detail rows between stored procedures and entity objects. Each
 * public method builds its own command from AppConfiguration.CreateCommand, names a stored
 * procedure, adds parameters, opens the command's connection, executes and closes it again, so
 * calls share no state and need no order. Rows are turned into entities only through
 * FillDataRecord, which maps one reader row onto a new object. GetList and SelectCountForGetList
 * call the same search procedure with the same two filters: one reads the rows, the other reads
 * only a count written back through an output parameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// All members are static and the class declares no fields, so nothing carries over from one
    /// call to the next.
    /// </summary>
    public class ReplacementFromSupplierDetailDB
    {
        /// <summary>
        /// Returns null rather than an empty entity when the procedure yields no row for the id.
        /// Only the first row is mapped, and any further rows are left unread.
        /// </summary>
        public static ReplacementFromSupplierDetail GetItem(int replacementfromsupplierdetailId)
        {
            ReplacementFromSupplierDetail myReplacementFromSupplierDetail = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReplacementFromSupplierDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", replacementfromsupplierdetailId);

                // The connection is opened by hand because ExecuteReader needs an open connection.
                // It is closed only after the reader has been read and closed.
                myCommand.Connection.Open();
                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myReplacementFromSupplierDetail = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myReplacementFromSupplierDetail;
        }

        /// <summary>
        /// Returns an empty collection, never null, when nothing matches, because the collection is
        /// created before the query runs.
        /// </summary>
        public static ReplacementFromSupplierDetailCollection GetList(ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria)
        {
            ReplacementFromSupplierDetailCollection replacementfromsupplierdetailCollection = new ReplacementFromSupplierDetailCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReplacementFromSupplierDetailSearchList";

				// Both filters are always passed, even when they hold zero, so the procedure alone
				// decides how an unset filter is treated.
				Helpers.CreateParameter(myCommand, DbType.Int32, "@replacement_from_supplier_id", replacementfromsupplierdetailCriteria.mReplacementFromSupplierId);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_detail_id", replacementfromsupplierdetailCriteria.mReturnToSupplierDetailId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // Replaces the collection created above with a fresh one. Nothing has been
                        // added yet, so the result is the same either way.
                        replacementfromsupplierdetailCollection = new ReplacementFromSupplierDetailCollection();
                        while (myDataReader.Read())
                        {
                            replacementfromsupplierdetailCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }

                myCommand.Connection.Close();
            }

            return replacementfromsupplierdetailCollection;
        }

        public static int SelectCountForGetList(ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReplacementFromSupplierDetailSearchList";

                DbParameter myDBParam = myCommand.CreateParameter();
                myDBParam.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 means the parameter is bound on the way
                // in and read back after execution.
                myDBParam.Direction = ParameterDirection.InputOutput;
                myDBParam.ParameterName = "@record_count";
                myDBParam.Value = 0;
                myCommand.Parameters.Add(myDBParam);

				Helpers.CreateParameter(myCommand, DbType.Int32, "@replacement_from_supplier_id", replacementfromsupplierdetailCriteria.mReplacementFromSupplierId);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_detail_id", replacementfromsupplierdetailCriteria.mReturnToSupplierDetailId);

                myCommand.Connection.Open();
                // ExecuteNonQuery is enough because only the output parameter is used. Any rows
                // the procedure returns are discarded.
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // The value is read after the connection closes, which works because output
                // parameters are filled once execution completes. The unboxing cast requires the
                // procedure to have set an integer.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Returns the id obtained from Helpers.GetBusinessBaseId after the insert-or-update
        /// procedure runs. An entity that fails Validate never reaches the database.
        /// </summary>
        public static int Save(ReplacementFromSupplierDetail myReplacementFromSupplierDetail)
        {
            if (!myReplacementFromSupplierDetail.Validate())
            {
                throw new
                        InvalidSaveOperationException("Can't save a replacementfromsupplierdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultValue = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReplacementFromSupplierDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@replacement_from_supplier_id", myReplacementFromSupplierDetail.mReplacementFromSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@return_to_supplier_detail_id", myReplacementFromSupplierDetail.mReturnToSupplierDetailId);
                // A null reason is sent as an empty string, so the procedure always receives text
                // for @reason.
                Helpers.CreateParameter(myCommand, DbType.String, "@reason", (myReplacementFromSupplierDetail.mReason != null) ? myReplacementFromSupplierDetail.mReason : "");
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@is_delivered", myReplacementFromSupplierDetail.mIsDelivered);

                // Adds the shared save parameters for the entity after the field parameters and
                // before the connection opens.
                Helpers.SetSaveParameters(myCommand, myReplacementFromSupplierDetail);

                myCommand.Connection.Open();
                int result = myCommand.ExecuteNonQuery();
                // Zero affected rows means the procedure matched no row for the save parameters,
                // reported as a concurrent edit; the connection is closed before the exception.
                if (result == 0)
                {
                    myCommand.Connection.Close();
                    throw new
                        DBConcurrencyException("Can't update replacementfromsupplierdetail as it has been updated by someone else");
                }

                // Reached only after a non-zero row count, so the exception path above never reads
                // an id.
                resultValue = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }

            return resultValue;
        }

        /// <summary>
        /// Returns true when the procedure reports at least one affected row. It returns false for
        /// zero, such as an id that matches no row.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spReplacementFromSupplierDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }

        /// <summary>
        /// Maps the reader's current row by column name, so column order in the result set does not
        /// matter. The caller must already have positioned the reader on a row with Read.
        /// </summary>
        private static ReplacementFromSupplierDetail FillDataRecord(IDataRecord myDataRecord)
        {
            ReplacementFromSupplierDetail myReplacementFromSupplierDetail = new ReplacementFromSupplierDetail();

            myReplacementFromSupplierDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReplacementFromSupplierDetail.mReplacementFromSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("replacement_from_supplier_id"));
            myReplacementFromSupplierDetail.mReturnToSupplierDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_to_supplier_detail_id"));
            myReplacementFromSupplierDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            // quantity is read as an integer and widened to decimal, so a stored 5 becomes 5m. A
            // column of another type would make GetInt32 throw.
            myReplacementFromSupplierDetail.mQuantity = (decimal)myDataRecord.GetInt32(myDataRecord.GetOrdinal("quantity"));
            // The price column fills mUnitCost.
            myReplacementFromSupplierDetail.mUnitCost = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));

            // unit_name is the only column checked for DBNull. When it is null, mUnitName keeps
            // whatever the constructor set. The other typed getters throw on a null column, so
            // those columns must come back non-null.
            if (myDataRecord["unit_name"] != DBNull.Value) myReplacementFromSupplierDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));

            myReplacementFromSupplierDetail.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            myReplacementFromSupplierDetail.mReason = myDataRecord.GetString(myDataRecord.GetOrdinal("reason"));
            myReplacementFromSupplierDetail.mIsDelivered = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_delivered"));

            myReplacementFromSupplierDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myReplacementFromSupplierDetail;
        }
    }
}
