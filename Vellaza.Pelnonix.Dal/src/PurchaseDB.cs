/*
 * Reads and writes purchase records through stored procedures. Each static method creates its own
 * command from AppConfiguration, opens the command's connection, runs one procedure and closes the
 * connection again, so no state is kept between calls. GetItem and GetList turn result rows into
 * Purchase objects through FillDataRecord, the one place where column names are mapped to fields.
 * Save validates the purchase, then treats zero affected rows as a concurrency conflict. On
 * success it copies the new concurrency token onto the passed object and returns the stored id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    public class PurchaseDB
    {

        /// <summary>
        /// Returns null when the procedure yields no row for purchaseId, and only the first row is
        /// read if there are several.
        /// </summary>
        public static Purchase  GetItem(int purchaseId)
		{
            Purchase myPurchase = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaBi_spPurchaseSelectSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", purchaseId);
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        myPurchase  = FillDataRecord(reader);
                    }
                    reader.Close();
                }
                cmd.Connection.Close();
            }
            return myPurchase;
        }

        public static PurchaseCollection GetList(PurchaseCriteria purchaseCriteria)
        {
            // Starts as an empty collection, so callers get an empty, non-null result when the
            // search returns no rows.
            PurchaseCollection myPurchaseCollection = new PurchaseCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaBi_spPurchaseSearchList";
               
                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        myPurchaseCollection = new PurchaseCollection();

                        while (reader.Read())
                        {
                            myPurchaseCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }
                cmd.Connection.Close();
            }
            return myPurchaseCollection;
        }

        public static int SelectCountForGetList(PurchaseCriteria purchaseCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaBi_spPurchaseSearchList";

                
                DbParameter paramRecordCount = cmd.CreateParameter();
                paramRecordCount.DbType = DbType.Int32;
                paramRecordCount.Direction = ParameterDirection.InputOutput;
                paramRecordCount.ParameterName = "@record_count";
                // The parameter is InputOutput, so a value is sent in as well as read back, and 0
                // is the value sent.
                paramRecordCount.Value = 0;
                cmd.Parameters.Add(paramRecordCount);
                
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // Output parameter values are filled in once ExecuteNonQuery finishes, so reading
                // after Close still gives the count the procedure set.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }
        
        public static int Save(Purchase myPurchase)
        {
            // Validation runs before any database work, so an invalid purchase never opens a
            // connection.
            if (!myPurchase.Validate()) { throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a purchase in an Invalid state. Make sure that IsValid() returns true before you call Save()."); }

			int itemId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaBi_spPurchaseInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@name", myPurchase.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myPurchase.mRemarks);
                Helpers.SetSaveParameters(cmd, myPurchase);
                
                cmd.Connection.Open();


                int result = cmd.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict. The connection is
                // closed here first because the throw leaves the method without reaching the later
                // Close.
                if (result == 0)
                {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update purchase as it has been updated by someone else");
                }

                // Replaces the token FillDataRecord loaded with the one read back from this
                // command after the save.
                myPurchase.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
				itemId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }
			return itemId;
        }

        public static bool Delete(int id)
        {
			int itemCount = 0;
			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaBi_spPurchaseDeleteSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
				cmd.Connection.Open();
				itemCount = cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
			// True when the procedure reports at least one affected row; an id with no matching
			// row gives false rather than an error.
			return (itemCount > 0);
        }
		
        /// <summary>
        /// Maps the reader's current row to a new Purchase by column name, so column order in the
        /// result does not matter. Every column read must be non-NULL, since the typed getters and
        /// the byte[] cast do not accept DBNull.
        /// </summary>
        private static Purchase  FillDataRecord(IDataRecord myDataRecord)
        {
			Purchase myPurchase  = new Purchase();
			myPurchase.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myPurchase.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myPurchase.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
			myPurchase.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myPurchase.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			return myPurchase;
        }
    }
}
