/*
 * Loads, searches, counts, saves and deletes supplier replacement records through stored
 * procedures, and each public static method opens and closes its own connection. GetItem and
 * GetList hand each row to FillDataRecord, which also reads supplier and signer names, so the
 * select and search procedures must return those joined columns. GetList and SelectCountForGetList
 * call the same search procedure with the same optional date filters, and the count adds an
 * @record_count output. Save validates the entity and treats zero affected rows as a concurrency
 * conflict.
 */
using System;
using System.Text;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Vellaza.Solrenex.Dal
{
    public class ReplacementFromSupplierDB
    {
        //=================
        //PUBLIC METHODS
        //=================
        #region "Public methods"

        public static ReplacementFromSupplier GetItem(int replacementfromsupplierId)
        {
            // Stays null when no row comes back; only the first row is read.
            ReplacementFromSupplier myReplacementFromSupplier = null;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReplacementFromSupplierSelectSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", replacementfromsupplierId);

                DbCommand.Connection.Open();
                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myReplacementFromSupplier = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                DbCommand.Connection.Close();
            }
            return myReplacementFromSupplier;
        }

        public static ReplacementFromSupplierCollection GetList(ReplacementFromSupplierCriteria replacementfromsupplierCriteria)
        {
            // Starts empty, so a search with no rows returns an empty collection rather than null.
            ReplacementFromSupplierCollection myReplacementFromSupplierCollection = new ReplacementFromSupplierCollection();

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReplacementFromSupplierSearchList";

                // Unlike the barcode search, an unset date is left out of the command altogether
                // instead of being sent as SqlDateTime.MinValue. The procedure then uses whatever
                // default it declares for that parameter, if it has one.
                if (replacementfromsupplierCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@start_date", replacementfromsupplierCriteria.mStartDate);
                if (replacementfromsupplierCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(DbCommand, DbType.DateTime, "@end_date", replacementfromsupplierCriteria.mEndDate);

                DbCommand.Connection.Open();

                using (DbDataReader dataReader = DbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        // Replaces the collection only when rows exist. The reader is closed here
                        // in that branch and by the using block otherwise.
                        myReplacementFromSupplierCollection = new ReplacementFromSupplierCollection();

                        while (dataReader.Read())
                        {
                            myReplacementFromSupplierCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                DbCommand.Connection.Close();
            }

            return myReplacementFromSupplierCollection;
        }
        public static int SelectCountForGetList(ReplacementFromSupplierCriteria replacementfromsupplierCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spReplacementFromSupplierSearchList";

                DbParameter dbParameter = cmd.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                dbParameter.Value = 0;

                cmd.Parameters.Add(dbParameter);

                if (replacementfromsupplierCriteria.mStartDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", replacementfromsupplierCriteria.mStartDate);
                if (replacementfromsupplierCriteria.mEndDate != DateTime.MinValue)
                    Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", replacementfromsupplierCriteria.mEndDate);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The cast needs the procedure to have left a boxed int. Reading the value after
                // the connection is closed works because output values are filled in when
                // execution completes.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Validates before touching the database, then sends the record's fields to the
        /// insert-or-update procedure. Helpers.SetSaveParameters adds to the same command, and the
        /// id from Helpers.GetBusinessBaseId is returned.
        /// </summary>
        public static int Save(ReplacementFromSupplier myReplacementFromSupplier)
        {
            if (!myReplacementFromSupplier.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a replacementfromsupplier in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int _id = 0;
            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReplacementFromSupplierInsertUpdateSingleItem";

                // The date and the remarks are passed with no conversion: a DateTime.MinValue date
                // is sent as it is, and a null remarks string is handed to Helpers.CreateParameter
                // as null.
                Helpers.CreateParameter(DbCommand, DbType.DateTime, "@date", myReplacementFromSupplier.mDate);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@return_to_supplier_id", myReplacementFromSupplier.mReturnToSupplierId);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@prepared_by_id", myReplacementFromSupplier.mPreparedById);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@checked_by_id", myReplacementFromSupplier.mCheckedById);
                Helpers.CreateParameter(DbCommand, DbType.Int32, "@approved_by_id", myReplacementFromSupplier.mApprovedById);
                Helpers.CreateParameter(DbCommand, DbType.String, "@remarks", myReplacementFromSupplier.mRemarks);
                Helpers.CreateParameter(DbCommand, DbType.Boolean, "@post", myReplacementFromSupplier.mPost);

                Helpers.SetSaveParameters(DbCommand, myReplacementFromSupplier);

                DbCommand.Connection.Open();

                // Only exactly 0 is treated as a lost update, and the connection is closed before
                // throwing. A -1 from a procedure with row counts off passes this check.
                int rows = DbCommand.ExecuteNonQuery();

                if (rows == 0)
                {
                    DbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update replacementfromsupplier as it has been updated by someone else");
                }

                _id = Helpers.GetBusinessBaseId(DbCommand);

                DbCommand.Connection.Close();
            }

            return _id;
        }

        /// <summary>
        /// Returns true only when the delete procedure reports at least one affected row.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;

            using (DbCommand DbCommand = AppConfiguration.CreateCommand())
            {
                DbCommand.CommandType = CommandType.StoredProcedure;
                DbCommand.CommandText = "syBa_spReplacementFromSupplierDeleteSingleItem";

                Helpers.CreateParameter(DbCommand, DbType.Int32, "@id", id);

                DbCommand.Connection.Open();

                result = DbCommand.ExecuteNonQuery();

                DbCommand.Connection.Close();
            }
            return result > 0;
        }

        #endregion "Public Methods"

        //=================
        //PRIVATE METHODS
        //=================

        #region "Private methods"

        private static ReplacementFromSupplier FillDataRecord(IDataRecord myDataRecord)
        {
            // Every column is read with a typed getter and no NULL check, so each column named
            // below must be present and non-NULL in every row from the select and search
            // procedures.
            ReplacementFromSupplier myReplacementFromSupplier = new ReplacementFromSupplier();

            myReplacementFromSupplier.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myReplacementFromSupplier.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            myReplacementFromSupplier.mReturnToSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("return_to_supplier_id"));
            myReplacementFromSupplier.mNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("number"));
            myReplacementFromSupplier.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            // These are read with GetBoolean, so post and disable must come back as boolean (bit)
            // values or the getter throws.
            myReplacementFromSupplier.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myReplacementFromSupplier.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            // Supplier and signer names are taken from the row for display only; Save writes back
            // just the ids.
            myReplacementFromSupplier.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myReplacementFromSupplier.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myReplacementFromSupplier.mPreparedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("prepared_by_id"));
            myReplacementFromSupplier.mPreparedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("prepared_by_name"));
            myReplacementFromSupplier.mCheckedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("checked_by_id"));
            myReplacementFromSupplier.mCheckedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("checked_by_name"));
            myReplacementFromSupplier.mApprovedById = myDataRecord.GetInt32(myDataRecord.GetOrdinal("approved_by_id"));
            myReplacementFromSupplier.mApprovedByName = myDataRecord.GetString(myDataRecord.GetOrdinal("approved_by_name"));
            myReplacementFromSupplier.mReturnToSupplierNo = myDataRecord.GetString(myDataRecord.GetOrdinal("return_to_supplier_no"));
            return myReplacementFromSupplier;
        }

        #endregion "Private methods"
    }
}
