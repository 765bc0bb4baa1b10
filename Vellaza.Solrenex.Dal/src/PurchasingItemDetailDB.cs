#region StyleCop generated using statements
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Validation;

#endregion
namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Summary description for PurchasingItemDetail.
    /// </summary>
    public class PurchasingItemDetailDB
    {
        #region Search Methods
        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchasingitemdetailtableCriteria">object of type PurchasingItemDetailCriteria. It can be null to get all </param>
        /// <returns>returns a collection with the matching database values or empty collection</returns>
        public static PurchasingItemDetailCollection GetList(PurchasingItemDetailCriteria purchasingitemdetailtableCriteria)
        {
            // Created up front so an empty browse returns an empty collection, never null.
            PurchasingItemDetailCollection myPurchasingItemDetailCollection = new PurchasingItemDetailCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingItemDetailBrowseDetailSearchList";

                // The criteria object is dereferenced here, so passing null throws before the
                // database is called.
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@start_date", purchasingitemdetailtableCriteria.mStartDate);
                Helpers.CreateParameter(dbCommand, DbType.DateTime, "@end_date", purchasingitemdetailtableCriteria.mEndDate);
                // StoreProcedureFilter is passed as @browse_from, which lets the procedure choose
                // which source to browse.
                Helpers.CreateParameter(dbCommand, DbType.String, "@browse_from", purchasingitemdetailtableCriteria.mStoreProcedureFilter);

                // Open the database connection
                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // With no rows the empty collection created above is kept.
                    if (myDataReader.HasRows)
                    {
                        myPurchasingItemDetailCollection = new PurchasingItemDetailCollection();
                        
                        // populate the collection
                        while (myDataReader.Read())
                        {
                            myPurchasingItemDetailCollection.Add(item: FillDataRecord(myDataRecord:myDataReader));
                        }

                        myDataReader.Close();
                    }
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchasingItemDetailCollection;
        }

        /// <summary>
        /// if fails it throws an error
        /// </summary>
        /// <param name="purchasingitemdetailtableId">int : The integer value of PurchasingItemDetailId</param>
        /// <returns>returns an object with the matching database values</returns>
        public static PurchasingItemDetail GetItem(int purchasingitemdetailtableId)
        {
            // Stays null when no row matches the id.
            PurchasingItemDetail myPurchasingItemDetail = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                // Set the Command Type
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spPurchasingItemDetailBrowseDetailSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", purchasingitemdetailtableId);

                dbCommand.Connection.Open();

                // Execute the query
                using (DbDataReader myDataReader = dbCommand.ExecuteReader())
                {
                    // Only the first returned row is used.
                    if (myDataReader.Read())
                    {
                        myPurchasingItemDetail = FillDataRecord(myDataReader);
                    }

                    myDataReader.Close();
                }

                // close the database connection
                dbCommand.Connection.Close();
            }

            return myPurchasingItemDetail;
        }
        #endregion



        #region Private Method
        /// <summary>
        /// This function takes in a data record and fills into into a object of the PurchasingItemDetail type. This function is private
        /// and is used by other functions of this class on a need to basis.
        /// </summary>
        /// <param name="myDataRecord">ByVal myPurchasingItemDetail As System.Data.IDataRecord : The myDataRecord value</param>
        /// <returns>Returns a PurchasingItemDetail object</returns>
        private static PurchasingItemDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Reads thirteen named columns. The quantities map to decimal and the ids to int, and
            // each getter throws if the column holds a database NULL or a value of another type.
            return new PurchasingItemDetail
                                             {
                                                 mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id")),
                                                 mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id")),
                                                 mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name")),
                                                 mTransactionId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("transaction_id")),
                                                 mTransactionNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("transaction_no")),
                                                 mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id")),
                                                 mProductCode = myDataRecord.GetString(myDataRecord.GetOrdinal("product_code")),
                                                 mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name")),
                                                 mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name")),
                                                 mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity")),
                                                 mPoQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("po_quantity")),
                                                 mCanvassDetailSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_supplier_id")),
                                                 mCanvassDetailCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_currency_id"))
                                             };
        }
        #endregion


    }
}
