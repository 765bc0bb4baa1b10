/*
 * Reads, counts, saves and deletes shipping method rows through stored procedures, and turns each
 * result row into a ShippingMethod with FillDataRecord. Each public method builds its own command
 * from AppConfiguration.CreateCommand and opens the connection just before it runs the procedure.
 * It closes the connection afterwards, so calls share no connection or state. GetList and
 * SelectCountForGetList call the same search procedure with the same criteria parameters. The
 * count adds an @record_count in/out parameter and reads that back instead of rows. Save checks
 * Validate first and treats zero affected rows as a concurrency conflict.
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
    /// DAL class for ShippingMethod table
    /// </summary>
    public class ShippingMethodDB
    {
        #region Public Methods

        /// <summary>
        /// Gets the ShippingMethod single item based on shipping method ID.
        /// </summary>
        /// <param name="shippingMethodId">The ID.</param>
        public static ShippingMethod GetItem(int shippingMethodId)
        {
            // Stays null when the procedure returns no row, so callers must test for null rather
            // than expect an empty object.
            ShippingMethod shippingMethod = null;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spShippingMethodSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", shippingMethodId);

                cmd.Connection.Open();
                // The finally block closes the connection even when ExecuteReader or
                // FillDataRecord throws.
                try
                {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; any further rows the procedure returns are
                    // ignored.
                    if (reader.Read())
                    {
                        shippingMethod = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }

            return shippingMethod;
        }

        /// <summary>
        /// Gets the list of shipping methods.
        /// </summary>
        /// <param name="shippingMethodCriteria">The search criteria.</param>
        public static ShippingMethodCollection GetList(ShippingMethodCriteria shippingMethodCriteria)
        {
            // Created up front so that an empty collection, not null, comes back when nothing
            // matches. The second construction inside the HasRows branch replaces it with another
            // empty one before rows are added.
            ShippingMethodCollection oShippingMethodCollection = new ShippingMethodCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                // The criteria are sent the same way as in the count method, so this list is
                // narrowed by code, name and ID.
                cmd.CommandText = "syBa_spShippingMethodSearchList";
                // Code and name are sent only when non-empty, while the ID is sent every time, 0
                // included. For example, code "" and name "Air" send only @name and @id.
                if (!string.IsNullOrEmpty(shippingMethodCriteria.mCode)) Helpers.CreateParameter(cmd, DbType.String, "@code", shippingMethodCriteria.mCode);
                if (!string.IsNullOrEmpty(shippingMethodCriteria.mName)) Helpers.CreateParameter(cmd, DbType.String, "@name", shippingMethodCriteria.mName);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", shippingMethodCriteria.mId);

                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Close runs only on this branch; the using block disposes the reader either
                    // way.
                    if (reader.HasRows)
                    {
                        oShippingMethodCollection = new ShippingMethodCollection();

                        while (reader.Read())
                        {
                            oShippingMethodCollection.Add(FillDataRecord(reader));
                        }

                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return oShippingMethodCollection;
        }

        /// <summary>
        /// Selects the count for get list.
        /// </summary>
        public static int SelectCountForGetList(ShippingMethodCriteria shippingMethodCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spShippingMethodSearchList";

                // @record_count is InputOutput and starts at 0. The procedure's value for it is
                // read from the parameter after ExecuteNonQuery, not from a reader.
                DbParameter returnValue;
                returnValue = cmd.CreateParameter();
                returnValue.DbType = DbType.Int32;
                returnValue.Direction = ParameterDirection.InputOutput;
                returnValue.ParameterName = "@record_count";
                returnValue.Value = 0;
                cmd.Parameters.Add(returnValue);
                // These must match GetList's parameters so that the count describes the same list
                // the same criteria produce.
                if (!string.IsNullOrEmpty(shippingMethodCriteria.mCode)) Helpers.CreateParameter(cmd, DbType.String, "@code", shippingMethodCriteria.mCode);
                if (!string.IsNullOrEmpty(shippingMethodCriteria.mName)) Helpers.CreateParameter(cmd, DbType.String, "@name", shippingMethodCriteria.mName);
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", shippingMethodCriteria.mId);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Output parameter values are filled in when execution completes, so reading after
                // the connection is closed still sees the procedure's count.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves ShippingMethod.
        /// </summary>
        /// <param name="myShippingMethod">My ShippingMethod.</param>
        public static int Save(ShippingMethod myShippingMethod)
        {
            // Validation runs before any database work. A false result throws
            // InvalidSaveOperationException and nothing is sent.
            if (!myShippingMethod.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a producttracking in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int id = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spShippingMethodInsertUpdateSingleItem";

                #region Set Database Parameters.
                Helpers.CreateParameter(cmd, DbType.String, "@code", myShippingMethod.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myShippingMethod.mName);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myShippingMethod.mPost);

                // Adds further parameters taken from the entity. Helpers.GetBusinessBaseId later
                // reads the saved ID back from this same command, so both must work on cmd.
                Helpers.SetSaveParameters(cmd, myShippingMethod);
                #endregion

                cmd.Connection.Open();
                try
                {
                int recordsAffected = cmd.ExecuteNonQuery();
                // Zero affected rows throws DBConcurrencyException, so the ID is only read after
                // at least one row changed.
                if (recordsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update producttracking as it has been updated by someone else");
                }

                id = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }

            return id;
        }

        /// <summary>
        /// Deletes the ShippingMethod based on shipping method ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        public static bool Delete(int id)
        {
            int affectedRows = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spShippingMethodDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();
                affectedRows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            // True when at least one row was deleted, false when the ID matched nothing.
            return affectedRows > 0 ? true : false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the data record with data from database. This method is used internally by other
        /// methods in this class that generate an ShippingMethods from a IDataRecord instance.
        /// </summary>
        /// <param name="myDataRecord">The data record.</param>
        private static ShippingMethod FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            // Columns are found by name through GetOrdinal, so their order in the result may
            // change but the names id, code, name, post and disable must all be present. No DBNull
            // check is made, so each column is read as a non-null value.
            ShippingMethod shippingMethod = new ShippingMethod();

            shippingMethod.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            shippingMethod.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            shippingMethod.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            shippingMethod.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            shippingMethod.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return shippingMethod;
        }
        #endregion
    }
}
