/*
 * Reads, counts, saves and deletes the supplier price rows attached to canvass detail lines, each
 * with one stored procedure call on a command from AppConfiguration. All reads use the single
 * FillDataRecord mapper, which also picks up product name, currency name and amount from the
 * result. Save validates the entity and sends supplier, price, quantity, unit, currency, remarks
 * and selection flag. It then uses Helpers to finish the command and read back the row id. Methods
 * are static and keep no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Vellaza.Solrenex.BusinessEntities;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
	public class CanvassDetailSupplierDB
	{
        /// <summary>
        /// Returns the row with the given id, or null when none comes back; only the first row is
        /// mapped.
        /// </summary>
        public static CanvassDetailSupplier GetItem(int canvassdetailsupplierId)
		{
			CanvassDetailSupplier myCanvassDetailSupplier = null;			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSupplierSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", canvassdetailsupplierId);
				
				myCommand.Connection.Open();

				using(DbDataReader myDataReader = myCommand.ExecuteReader())
                {
					if (myDataReader.Read())
                    {
                        myCanvassDetailSupplier = FillDataRecord(myDataReader);
                    }                   
					
					myDataReader.Close();
				}
				
				myCommand.Connection.Close();
			}
			return myCanvassDetailSupplier;
		}

        /// <summary>
        /// Filters by both canvass id and canvass detail id. When the result has no rows, the
        /// collection created first is returned empty.
        /// </summary>
        public static CanvassDetailSupplierCollection GetList(CanvassDetailSupplierCriteria canvassdetailsupplierCriteria)
		{
            CanvassDetailSupplierCollection myCanvassDetailSupplierCollection = new CanvassDetailSupplierCollection();

            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSupplierSearchList";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailsupplierCriteria.mCanvassId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_detail_id", canvassdetailsupplierCriteria.mCanvassDetailId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCanvassDetailSupplierCollection = new CanvassDetailSupplierCollection();

                        while (myDataReader.Read())
                         {
                             myCanvassDetailSupplierCollection.Add(FillDataRecord(myDataReader));
                         }
                        
                        myDataReader.Close();
                     }				
					
				}
				
				myCommand.Connection.Close();
			}
            return myCanvassDetailSupplierCollection;
		}

        public static int SelectCountForGetList(CanvassDetailSupplierCriteria canvassdetailsupplierCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSupplierSearchList";

                DbParameter paramCount = myCommand.CreateParameter();
                paramCount.DbType = DbType.Int32;
                paramCount.Direction = ParameterDirection.InputOutput;
                paramCount.ParameterName = "@record_count";
                paramCount.Value = 0;
                myCommand.Parameters.Add(paramCount);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_id", canvassdetailsupplierCriteria.mCanvassId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_detail_id", canvassdetailsupplierCriteria.mCanvassDetailId);

                myCommand.Connection.Open();

                myCommand.ExecuteNonQuery();

                myCommand.Connection.Close();

                // Read after execution; the cast needs a non-null integer in the output parameter.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
		
		/// <summary>
		/// Inserts or updates one supplier row and returns the id read from the command. Validate
		/// must pass, or InvalidSaveOperationException is thrown before the database is touched.
		/// </summary>
		public static int Save(CanvassDetailSupplier myCanvassDetailSupplier)
		{
			if (!myCanvassDetailSupplier.Validate()) 
			{
				throw new Validation.InvalidSaveOperationException("Can't save a canvassdetailsupplier in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			
			int retVal = 0;
			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSupplierInsertUpdateSingleItem";
     
                Helpers.CreateParameter(myCommand, DbType.Int32, "@canvass_detail_id", myCanvassDetailSupplier.mCanvassDetailId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@supplier_id", myCanvassDetailSupplier.mSupplierId);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@price", myCanvassDetailSupplier.mPrice);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", myCanvassDetailSupplier.mCurrencyId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@unit_id", myCanvassDetailSupplier.mUnitId);
                // Remarks are passed unchanged, so a null mRemarks reaches CreateParameter as
                // null. CanvassDetailDB.Save, by contrast, substitutes an empty string.
                Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myCanvassDetailSupplier.mRemarks);
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@supplier_quantity", myCanvassDetailSupplier.mSupplierQuantity);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@supplier_selected", myCanvassDetailSupplier.mSupplierSelected);

                Helpers.SetSaveParameters(myCommand, myCanvassDetailSupplier);
				
				myCommand.Connection.Open();
				
				try
				{
				// Zero affected rows raises DBConcurrencyException. The finally still closes the
				// connection before the exception leaves the method.
				int rowsAffected = myCommand.ExecuteNonQuery();
				
				if (rowsAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update canvassdetailsupplier as it has been updated by someone else");
                }

                // The id comes from the command after execution, so this line must follow
                // ExecuteNonQuery.
                retVal = Helpers.GetBusinessBaseId(myCommand);

				}
				finally
				{
                myCommand.Connection.Close();
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Returns true only when the procedure reports at least one affected row; 0 or -1 gives
		/// false.
		/// </summary>
		public static bool Delete(int id)
		{
			int retVal = 0;
			
            using(DbCommand myCommand = AppConfiguration.CreateCommand())
            {
				myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spCanvassDetailSupplierDeleteSingleItem";
     
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
				
				myCommand.Connection.Open();
				
				retVal = myCommand.ExecuteNonQuery();
				
				myCommand.Connection.Close();
			}
			
			return retVal > 0;
            
		}
		
		/// <summary>
		/// Maps one row for GetItem and GetList by column name. Every column must exist and be
		/// non-null, since the typed getters throw on NULL. supplier_selected must come back as a
		/// value GetBoolean accepts. amount is taken as returned, not computed here from price and
		/// quantity.
		/// </summary>
		private static CanvassDetailSupplier FillDataRecord(IDataRecord myDataRecord)
		{
			CanvassDetailSupplier myCanvassDetailSupplier = new CanvassDetailSupplier();
			
            myCanvassDetailSupplier.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCanvassDetailSupplier.mCanvassDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_detail_id"));
            myCanvassDetailSupplier.mSupplierName = myDataRecord.GetString(myDataRecord.GetOrdinal("supplier_name"));
            myCanvassDetailSupplier.mSupplierId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("supplier_id"));
            myCanvassDetailSupplier.mPrice = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("price"));
            myCanvassDetailSupplier.mCurrencyName = myDataRecord.GetString(myDataRecord.GetOrdinal("currency_name"));
            myCanvassDetailSupplier.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
            myCanvassDetailSupplier.mUnitId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("unit_id"));
            myCanvassDetailSupplier.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCanvassDetailSupplier.mSupplierSelected = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("supplier_selected"));
            myCanvassDetailSupplier.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myCanvassDetailSupplier.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myCanvassDetailSupplier.mSupplierQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("supplier_quantity"));
            myCanvassDetailSupplier.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));

			return myCanvassDetailSupplier;
		}
    }
}
