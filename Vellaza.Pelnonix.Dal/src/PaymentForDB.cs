/*
 * Reads, counts, saves and deletes PaymentFor records through stored procedures, each public
 * static method opening and closing its own connection on a command from
 * AppConfiguration.CreateCommand. Rows become PaymentFor objects in FillDataRecord, and the search
 * list and its count share one procedure. Save validates the entity first, returns the stored id
 * and refreshes the entity's concurrency value. No state is held between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Dal
{
    public class PaymentForDB
    {

		/// <summary>
		/// Returns the PaymentFor for the id, or null when no row comes back; any rows after the
		/// first are ignored.
		/// </summary>
		public static PaymentFor GetItem(int paymentforId)
		{

			PaymentFor paymentfor= null;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spPaymentForSelectSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentforId);

				cmd.Connection.Open();
				using (DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						paymentfor = FillDataRecord(reader);
					}
					reader.Close();
				}
				cmd.Connection.Close();
			}
			return paymentfor;
		}


        /// <summary>
        /// Maps every row the search procedure returns; when there are no rows the initial empty
        /// collection is returned, never null.
        /// </summary>
        public static PaymentForCollection GetList(PaymentForCriteria paymentforCriteria)
        {

            PaymentForCollection paymentforList = new PaymentForCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentForSearchList";


                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                  if (reader.HasRows)
                  {
                    paymentforList = new PaymentForCollection();
                    while (reader.Read())
                    {
                      paymentforList.Add(FillDataRecord(reader));
                    }
                    reader.Close();
                  }
                }
                cmd.Connection.Close();
            }
            return paymentforList;
        }




        public static int SelectCountForGetList(PaymentForCriteria paymentforCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentForSearchList";

                DbParameter recordCountParam = cmd.CreateParameter();
                recordCountParam.DbType = DbType.Int32;
                recordCountParam.Direction = ParameterDirection.InputOutput;
                recordCountParam.ParameterName = "@record_count";
                recordCountParam.Value = 0;
                cmd.Parameters.Add(recordCountParam);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                return (int)cmd.Parameters["@record_count"].Value;
            }
        }


        /// <summary>
        /// Sends name, remarks and the file-upload flag, lets Helpers.SetSaveParameters add the
        /// remaining save parameters from the entity, and returns the id read from the command
        /// after execution.
        /// </summary>
        public static int Save(PaymentFor myPaymentFor)
        {
            if (myPaymentFor.Validate() == false)
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymentfor in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultMyId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentForInsertUpdateSingleItem";
				Helpers.CreateParameter(cmd, DbType.String,"@name", myPaymentFor.mName);
				Helpers.CreateParameter(cmd, DbType.String,"@remarks", myPaymentFor.mRemarks);
				Helpers.CreateParameter(cmd, DbType.Boolean,"@required_file_upload", myPaymentFor.mRequiredFileUpload);

                Helpers.SetSaveParameters(cmd, myPaymentFor);

                cmd.Connection.Open();
                int rowsAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is the only case treated as a concurrency conflict; the
                // connection is closed first because the later Close would not run after the
                // throw.
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update paymentfor as it has been updated by someone else");
                }
                myPaymentFor.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                resultMyId = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();


            }

            return resultMyId ;
        }


		/// <summary>
		/// True only when the procedure reports more than zero affected rows.
		/// </summary>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentForDeleteSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

				cmd.Connection.Open();
				rowsAffected = cmd.ExecuteNonQuery();
				cmd.Connection.Close();

			}
			return rowsAffected > 0;
		}

        /// <summary>
        /// Columns are located by name and read with typed getters that do not accept DBNull, so
        /// each listed column must exist and be non-null, and concurrency_id must hold binary data
        /// for the byte[] cast.
        /// </summary>
        private static PaymentFor FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentFor paymentfor = new PaymentFor();
            paymentfor.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentfor.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            paymentfor.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            paymentfor.mRequiredFileUpload = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("required_file_upload"));
            paymentfor.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymentfor.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")); 

            return paymentfor; 
        }
	}

}
