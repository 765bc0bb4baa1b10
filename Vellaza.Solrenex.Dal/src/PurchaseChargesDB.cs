/*
 * Moves purchase charge records between the database and PurchaseCharges entities through stored
 * procedures. Every static method creates a command from AppConfiguration.CreateCommand, binds
 * parameters through Helpers, opens the attached connection, executes, and closes it before
 * disposal, so nothing is shared across calls. Reads convert rows through FillDataRecord, and a
 * purchase charge carries code, name, post and disable but no remarks. GetList and
 * SelectCountForGetList use one search procedure, the second reading back a count instead of rows.
 * Save checks Validate first and treats zero affected rows as a concurrency conflict.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static-only with no fields, so methods can be called independently in any order.
    /// </summary>
    public class PurchaseChargesDB
    {
        /// <summary>
        /// The result is null when no row is returned for the id; only the first row is mapped if
        /// there are several.
        /// </summary>
        public static PurchaseCharges GetItem(int purchaseChargesId)
        {
            PurchaseCharges myPurchaseCharges = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spPurchaseChargesSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", purchaseChargesId);

                // CreateCommand supplies the connection already attached to the command, but it
                // still has to be opened here.
                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myPurchaseCharges = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                cmd.Connection.Close();
            }

            return myPurchaseCharges;
        }

        /// <summary>
        /// The same filters as the count below are passed, so the two agree.
        /// </summary>
        public static PurchaseChargesCollection GetList(PurchaseChargesCriteria purchaseChargesCriteria)
        {
            // An empty collection is returned as is when the search matches nothing, so the result
            // is never null.
            PurchaseChargesCollection purchaseChargesCollection = new PurchaseChargesCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spPurchaseChargesSearchList";

                // The code and name filters are bound only when they are non-empty, so null or
                // empty input omits them from the call.
                if (!String.IsNullOrEmpty(purchaseChargesCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", purchaseChargesCriteria.mCode);

                if (!String.IsNullOrEmpty(purchaseChargesCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", purchaseChargesCriteria.mName);

                // The id filter is always bound, including the value 0.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", purchaseChargesCriteria.mId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        purchaseChargesCollection = new PurchaseChargesCollection();

                        while (dataReader.Read())
                        {
                            purchaseChargesCollection.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return purchaseChargesCollection;
        }

        public static int SelectCountForGetList(PurchaseChargesCriteria purchaseChargesCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spPurchaseChargesSearchList";

                // The InputOutput parameter is seeded with 0 and filled with the match count by
                // the search procedure.
                DbParameter recordCountDBParam = cmd.CreateParameter();
                recordCountDBParam.DbType = DbType.Int32;
                recordCountDBParam.Direction = ParameterDirection.InputOutput;
                recordCountDBParam.ParameterName = "@record_count";
                recordCountDBParam.Value = 0;
                cmd.Parameters.Add(recordCountDBParam);

                if (!String.IsNullOrEmpty(purchaseChargesCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", purchaseChargesCriteria.mCode);

                if (!String.IsNullOrEmpty(purchaseChargesCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", purchaseChargesCriteria.mName);

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", purchaseChargesCriteria.mId);

                cmd.Connection.Open();
                // ExecuteNonQuery is used because no row data is needed; the output parameter is
                // readable once the call returns.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The returned value must be an integer; if the procedure leaves DBNull, the
                // unboxing cast throws InvalidCastException.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        public static int Save(PurchaseCharges myPurchaseCharges)
        {
            // No connection is opened for an entity that fails Validate; the exception is thrown
            // first.
            if (!myPurchaseCharges.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int purchaseChargesId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spPurchaseChargesInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@code", myPurchaseCharges.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myPurchaseCharges.mName);
                // Unlike the project save methods, no remarks parameter is sent, matching the
                // fields FillDataRecord reads.
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myPurchaseCharges.mPost);
                // Helpers adds whatever further save parameters it derives from the entity.
                Helpers.SetSaveParameters(cmd, myPurchaseCharges);

                cmd.Connection.Open();

                int rowAffected = cmd.ExecuteNonQuery();

                // A result of zero affected rows means the save did not take effect, and it is
                // raised as DBConcurrencyException.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }

                // The saved record's id is read back from the command after execution and before
                // the connection closes.
                purchaseChargesId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return purchaseChargesId;
        }

        public static bool Delete(int id)
        {
            int rowAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spPurchaseChargesDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();

                rowAffected = cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }

            // Returns true only when the procedure reports one or more affected rows.
            return rowAffected > 0;
        }

        /// <summary>
        /// Reads each column by name, so the order in the result set does not matter, but a missing
        /// or NULL column makes the lookup or typed getter throw.
        /// </summary>
        private static PurchaseCharges FillDataRecord(IDataRecord myDataRecord)
        {
            PurchaseCharges myPurchaseCharges = new PurchaseCharges();
            myPurchaseCharges.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myPurchaseCharges.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myPurchaseCharges.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myPurchaseCharges.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myPurchaseCharges.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myPurchaseCharges;
        }
    }
}
