/*
 * Reads and writes supplier category detail rows, each tied to a parent category by
 * supplier_category_id and holding a name and a decimal percent. Every public method builds its
 * own command from AppConfiguration.CreateCommand, opens the connection, runs the command and
 * closes the connection again. Lookups go either by detail id through a stored procedure, or by
 * parent id plus name through an inline parameterized SELECT; both map rows with the private
 * FillDataRecord. GetList and SelectCountForGetList call the same search procedure filtered only
 * by parent id, and the count version reads an @record_count parameter instead of rows. Save
 * validates first and treats a zero-row write as a concurrency conflict.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using System.Resources;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Summary description for SupplierCategoryDetailDB.  
    /// </summary>			
    public class SupplierCategoryDetailDB
    {
        /// <summary>
        /// This method returns a SupplierCategoryDetail for the passed in Id
        /// </summary>
        public static SupplierCategoryDetail GetItem(int supplier_categorydetailId)
        {
            // Null is returned when no detail has this id.
            SupplierCategoryDetail supplier_categorydetail = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDetailSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", supplier_categorydetailId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        supplier_categorydetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return supplier_categorydetail;
        }

        /// <summary>
        /// This method returns a SupplierCategoryDetail for the passed in Criteria Name
        /// </summary>
        public static SupplierCategoryDetail GetItemName(int supplier_category_id, string criteria_name)
        {
            SupplierCategoryDetail supplier_categorydetail = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Values are passed as parameters rather than pasted into the text, so any name
                // string is matched literally. SELECT * must still yield every column that
                // FillDataRecord reads.
                cmd.CommandText = "SELECT * FROM syBa_SupplierCategoryDetail WHERE supplier_category_id = @supplier_category_id AND name = @criteria_name";
                Helpers.CreateParameter(cmd, DbType.Int32, "@supplier_category_id", supplier_category_id);
                // The name is compared with SQL equality, so matching follows the database's
                // comparison rules rather than .NET string comparison.
                Helpers.CreateParameter(cmd, DbType.String, "@criteria_name", criteria_name);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // If several rows share the parent and name, only the first one the server
                    // returns is used; without ORDER BY, that order is not fixed.
                    if (reader.Read())
                    {
                        supplier_categorydetail = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return supplier_categorydetail;
        }

        /// <summary>
        /// This methods gets a collection of SupplierCategoryDetail objects based on critieria specified in the
        /// SupplierCategoryDetailCriteria object passed in
        /// </summary>
        /// <param name="supplier_categorydetailCriteria"></param>
        /// <returns></returns>
        public static SupplierCategoryDetailCollection GetList(SupplierCategoryDetailCriteria supplier_categorydetailCriteria)
        {
            // The collection is created up front, so a parent with no details yields an empty
            // collection and never null.
            SupplierCategoryDetailCollection supplier_categorydetailsList = new SupplierCategoryDetailCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDetailSearchList";
                // Only the parent id filters the search, and the criteria object must not be null.
                Helpers.CreateParameter(cmd, DbType.Int32, "@supplier_category_id", supplier_categorydetailCriteria.mSupplierCategoryId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // The empty collection is replaced with another empty one before filling
                        // it, which changes nothing for the caller.
                        supplier_categorydetailsList = new SupplierCategoryDetailCollection();
                        while (reader.Read())
                        {
                            supplier_categorydetailsList.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return supplier_categorydetailsList;
        }

        /// <summary>
        /// This methods gets a count of SupplierCategoryDetail returned based on critieria specified in the
        /// SupplierCategoryDetailCriteria object passed in
        /// </summary>
        public static int SelectCountForGetList(SupplierCategoryDetailCriteria supplier_categorydetailCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDetailSearchList";
                // @record_count goes in as 0 and comes back holding the procedure's value after
                // execution.
                DbParameter outputParameter = cmd.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                cmd.Parameters.Add(outputParameter);

                // This is the same single filter as in GetList, so both calls give the procedure
                // the same parent id.
                Helpers.CreateParameter(cmd, DbType.Int32, "@supplier_category_id", supplier_categorydetailCriteria.mSupplierCategoryId);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The value is read after Close, because the output value stays on the parameter
                // once the command has finished.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        ///  This methods inserts or updates the passed in SupplierCategoryDetail object
        /// </summary>
        public static int Save(SupplierCategoryDetail mySupplierCategoryDetail)
        {
            //if the object is not valid - then throw!
            //This method calls the shared validation object
            if (!mySupplierCategoryDetail.Validate())
            {
                // Validation runs before a connection is opened, so an invalid detail never
                // reaches the database.
                throw new InvalidSaveOperationException("Can't save a supplier_categorydetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int rc = 0;
            //Save data
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDetailInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@supplier_category_id", mySupplierCategoryDetail.mSupplierCategoryId);
                // mCriteriaName is written to the name column and mCriteriaPercent to percent,
                // which are the same columns FillDataRecord reads back.
                Helpers.CreateParameter(cmd, DbType.String, "@name", mySupplierCategoryDetail.mCriteriaName);
                Helpers.CreateParameter(cmd, DbType.Decimal, "@percent", mySupplierCategoryDetail.mCriteriaPercent);
                // Helpers.SetSaveParameters receives the whole object and adds its parameters
                // after the three field parameters.
                Helpers.SetSaveParameters(cmd, mySupplierCategoryDetail);

                cmd.Connection.Open();
                int nRowsAffected = cmd.ExecuteNonQuery();
                // Only zero counts as a conflict. The connection is closed by hand first because
                // the throw skips the Close below.
                if (nRowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update supplier_categorydetail as it has been updated by someone else");
                }
                // The returned id comes from the command via Helpers.GetBusinessBaseId while the
                // connection is still open.
                rc = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();
            }
            return rc;
        }

        /// <summary>
        /// This method deletes the row from the database where id in the database matches the id passed in
        /// </summary>
        public static bool Delete(int id)
        {
            int nRowsAffected = 0;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spSupplierCategoryDetailDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                cmd.Connection.Open();
                nRowsAffected = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            // Returns true when at least one row was reported deleted.
            return nRowsAffected > 0;
        }

        /// <summary>
        /// This method takes in an IDataRecord (as returned from a stored proc) and fills up the SupplierCategoryDetail object
        /// </summary>
        private static SupplierCategoryDetail FillDataRecord(IDataRecord myDataRecord)
        {
            SupplierCategoryDetail mySupplierCategoryDetail = new SupplierCategoryDetail();
            // mId and mSupplierCategoryDetailId both take the same id column, so the two always
            // hold equal values after a read.
            mySupplierCategoryDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierCategoryDetail.mSupplierCategoryDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mySupplierCategoryDetail.mSupplierCategoryId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_category_id"));
            mySupplierCategoryDetail.mCriteriaName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            // percent is read as decimal, matching the DbType.Decimal used when saving.
            mySupplierCategoryDetail.mCriteriaPercent = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("percent"));
            mySupplierCategoryDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return mySupplierCategoryDetail;
        }
    }
}
