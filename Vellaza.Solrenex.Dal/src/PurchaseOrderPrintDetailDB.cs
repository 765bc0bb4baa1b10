#region StyleCop generated using statements
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;

#endregion
namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Summary description for PurchaseOrderPrintDetail.
    /// </summary>
    public class PurchaseOrderPrintDetailDB
    {
        #region CRUD Methods

        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchaseorderprintdetailId">int : The integer value of PurchaseOrderPrintDetailId</param>
        /// <returns>returns an object with the matching database values</returns>
        public static PurchaseOrderPrintDetail GetItem(int purchaseorderprintdetailId)
        {
            // Stays null when the procedure returns no row, so callers must check for null rather
            // than expect an exception for a missing id.
            PurchaseOrderPrintDetail myPurchaseOrderPrintDetail = null;

            // The command comes with its connection already attached; the using block disposes the
            // command even if Open or ExecuteReader throws.
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchaseOrderPrintDetailSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", purchaseorderprintdetailId);

                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is read; any further rows the procedure returns are
                    // ignored.
                    if (myDataReader.Read())
                    {
                        // FillDataRecord reads columns by name, so a renamed or missing column
                        // throws here rather than returning a partial object.
                        myPurchaseOrderPrintDetail = FillDataRecord(myDataRecord:myDataReader);
                    }

                    myDataReader.Close();
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchaseOrderPrintDetail;
        }

        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchaseorderprintdetailCriteria">object of type PurchaseOrderPrintDetailCriteria. It can be null to get all </param>
        /// <returns>returns a collection with the matching database values or empty collection</returns>
        public static PurchaseOrderPrintDetailCollection GetList(PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria)
        {
            // Created up front so an empty result returns an empty collection, never null.
            PurchaseOrderPrintDetailCollection myPurchaseOrderPrintDetailCollection = new PurchaseOrderPrintDetailCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchaseOrderPrintDetailSearchList";

                // Open the database connection
                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // With no rows the pre-built empty collection is returned unchanged.
                    if (myDataReader.HasRows)
                    {
                        myPurchaseOrderPrintDetailCollection = new PurchaseOrderPrintDetailCollection();
                        
                        // populate the collection
                        while (myDataReader.Read())
                        {
                            myPurchaseOrderPrintDetailCollection.Add(item: FillDataRecord(myDataRecord:myDataReader));
                        }

                        myDataReader.Close();
                    }
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchaseOrderPrintDetailCollection;
        }

        /// <summary>
        /// This method will return the count of the search results from the database
        /// </summary>
        /// <param name="purchaseorderprintdetailCriteria">PurchaseOrderPrintDetailCriteria : The purchaseorderprintdetailCriteria value</param>
        /// <returns>Returns the count of the result</returns>
        public static int SelectCountForGetList(PurchaseOrderPrintDetailCriteria purchaseorderprintdetailCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchaseOrderPrintDetailSearchList";

                // The count comes back through @record_count rather than as a result set, so the
                // command runs with ExecuteNonQuery.
                DbParameter outputParameter = dbCommand.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                // InputOutput with a starting value of 0 means a procedure that never assigns it
                // still yields 0.
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                dbCommand.Parameters.Add(value:outputParameter);
                
                // Open the database connection
                dbCommand.Connection.Open();

                dbCommand.ExecuteNonQuery();

                // close the database connection
                dbCommand.Connection.Close();
                // Read after the command has run, because output parameter values are only filled
                // in once execution completes.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// This method saves a object of the class and returns the id of the row that was created
        /// or updated. If the ID < 0 a new row is created. Id Id > 0, the row with that ID is updated.
        /// </summary>
        /// <param name="myPurchaseOrderPrintDetail">PurchaseOrderPrintDetail : The myPurchaseOrderPrintDetail value</param>
        /// <returns>Returns an integer</returns>
        public static int Save(PurchaseOrderPrintDetail myPurchaseOrderPrintDetail)
        {
            // Validation runs before any database work, so an invalid object never opens a
            // connection or changes its printed count.
            if (!myPurchaseOrderPrintDetail.Validate())
            {
                throw new InvalidSaveOperationException(message: "Can't save a purchaseorderprintdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            var id = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchaseOrderPrintDetailInsertUpdateSingleItem";

                // When PurchaseOrderId more than Zero, Add Increment 1 to the PrintedCount
                if (myPurchaseOrderPrintDetail.mPurchaseOrderId > 0)
                {
                    // This lookup runs on its own connection and commits nothing, so two saves for
                    // the same order at the same moment can both read the same maximum.
                    var purchasePrintedCount = GetCurrentPrintedCount(myPurchaseOrderPrintDetail.mPurchaseOrderId);
                    // This overwrites the PrintedCount on the object the caller passed in, so the
                    // caller sees the new value after Save.
                    myPurchaseOrderPrintDetail.mPrintedCount = purchasePrintedCount + 1;
                }

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@purchase_order_id", myPurchaseOrderPrintDetail.mPurchaseOrderId);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@datetime_printed", myPurchaseOrderPrintDetail.mDatetimePrinted);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@printed_count", myPurchaseOrderPrintDetail.mPrintedCount);
                Helpers.CreateParameter(dbCommand, DbType.String, "@printed_by", myPurchaseOrderPrintDetail.mPrintedBy);
                Helpers.CreateParameter(dbCommand, DbType.String, "@status", myPurchaseOrderPrintDetail.mStatus);
                // Adds the shared save parameters, including the id that GetBusinessBaseId reads
                // back afterwards.
                Helpers.SetSaveParameters(myCommand: dbCommand, myBaseObject: myPurchaseOrderPrintDetail);

                dbCommand.Connection.Open();

                int rowAffected = dbCommand.ExecuteNonQuery();
                // Zero rows affected is treated as another user having changed the row first, so
                // Save throws instead of returning an id.
                if (rowAffected == 0)
                {
                    dbCommand.Connection.Close();
                    throw new DBConcurrencyException(message: "Can't update purchaseorderprintdetail as it has been updated by someone else");
                }

                // Read only after ExecuteNonQuery, when the procedure has set the id of the
                // inserted or updated row.
                id = Helpers.GetBusinessBaseId(myCommand: dbCommand);

                // close the database connection
                dbCommand.Connection.Close();
            }

            return id; 
        }

        /// <summary>
        /// Returns the highest printed count stored for the order, or 0 when the order has no print
        /// rows yet, so the first save gets 1.
        /// </summary>
        private static int GetCurrentPrintedCount(int purchaseOrderId)
        {
            const string sql = @"SELECT MAX(printed_count) FROM syBa_PurchaseOrderPrintDetail WHERE purchase_order_id = @purchaseOrderId";
            using (DbCommand dbCommand = AppConfiguration.CreateCommand()) {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = sql;
                Helpers.CreateParameter(cmd: dbCommand, dbType: DbType.Int32, parameterName: "@purchaseOrderId", parameterValue: purchaseOrderId);

                dbCommand.Connection.Open(); // open the database connection

                var result = dbCommand.ExecuteScalar();

                dbCommand.Connection.Close(); // close the database connection

                // MAX over no rows gives SQL NULL, which ExecuteScalar returns as DBNull.Value.
                // That case maps to 0 here instead of failing in Convert.
                return result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
        }

        /// <summary>
        /// This method deletes the row with matching ID.
        /// </summary>
        /// <param name="id">int : The integer value of id</param>
        /// <returns>Returns a boolean value</returns>
        public static bool Delete(int id)
        {
            var rowAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Set the name of the SP
                dbCommand.CommandText = "syBa_spPurchaseOrderPrintDetailDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                // Open the database connection
                dbCommand.Connection.Open();

                rowAffected = dbCommand.ExecuteNonQuery();

                // close the database connection
                dbCommand.Connection.Close();
            }

            // False means no row matched the id; it is not an error.
            return rowAffected > 0; 
        }

        #endregion
        #region Private Method
        /// <summary>
        /// This function takes in a data record and fills into into a object of the PurchaseOrderPrintDetail type. This function is private
        /// and is used by other functions of this class on a need to basis.
        /// </summary>
        /// <param name="myDataRecord">ByVal myPurchaseOrderPrintDetail As System.Data.IDataRecord : The myDataRecord value</param>
        /// <returns>Returns a PurchaseOrderPrintDetail object</returns>
        private static PurchaseOrderPrintDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Every column is read with a typed getter that throws on a database NULL, so the
            // procedures must return non-null values for all six columns.
            return new PurchaseOrderPrintDetail
                        {
				            mId = myDataRecord.GetInt32(i: myDataRecord.GetOrdinal(name: "id")),
				            mPurchaseOrderId = myDataRecord.GetInt32(i: myDataRecord.GetOrdinal(name: "purchase_order_id")),
				            mDatetimePrinted = myDataRecord.GetDateTime(i: myDataRecord.GetOrdinal(name: "datetime_printed")),
				            mPrintedCount = myDataRecord.GetInt32(i: myDataRecord.GetOrdinal(name: "printed_count")),
				            mPrintedBy = myDataRecord.GetString(i: myDataRecord.GetOrdinal(name: "printed_by")),
				            mStatus = myDataRecord.GetString(i: myDataRecord.GetOrdinal(name: "status"))
                        };
        }
        #endregion


    }
}
