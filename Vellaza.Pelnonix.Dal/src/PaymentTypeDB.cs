/*
 * Reads, counts, saves and deletes PaymentType records through stored procedures. Each public
 * static method opens and closes its own connection on a command from
 * AppConfiguration.CreateCommand, so nothing is shared between calls. Rows become PaymentType
 * objects in FillDataRecord, including the two check flags, and the search list and its count
 * share one procedure. Save validates first, returns the stored id and refreshes the entity's
 * concurrency value in place.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Dal
{
    public class PaymentTypeDB
    {

		/// <summary>
		/// Returns the PaymentType for the id, or null when no row comes back; any rows after the
		/// first are ignored.
		/// </summary>
		public static PaymentType GetItem(int paymenttypeId)
		{

			PaymentType paymenttype= null;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spPaymentTypeSelectSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymenttypeId);

				cmd.Connection.Open();
				using (DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						paymenttype = FillDataRecord(reader);
					}
					reader.Close();
				}
				cmd.Connection.Close();
			}
			return paymenttype;
		}


        /// <summary>
        /// Maps every row the search procedure returns; when there are no rows the initial empty
        /// collection is returned, never null.
        /// </summary>
        public static PaymentTypeCollection GetList(PaymentTypeCriteria paymenttypeCriteria)
        {

            PaymentTypeCollection paymenttypeList = new PaymentTypeCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentTypeSearchList";


                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                  if (reader.HasRows)
                  {
                    paymenttypeList = new PaymentTypeCollection();
                    while (reader.Read())
                    {
                      paymenttypeList.Add(FillDataRecord(reader));
                    }
                    reader.Close();
                  }
                }
                cmd.Connection.Close();
            }
            return paymenttypeList;
        }




        public static int SelectCountForGetList(PaymentTypeCriteria paymenttypeCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentTypeSearchList";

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
        /// Besides name and remarks it sends the check_if_payment and check_if_same_day flags;
        /// FillDataRecord reads the same two columns back, so a new flag has to be added in both
        /// places. The id returned is read from the command after execution.
        /// </summary>
        public static int Save(PaymentType myPaymentType)
        {
            if (myPaymentType.Validate() == false)
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymenttype in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultMyId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentTypeInsertUpdateSingleItem";
				Helpers.CreateParameter(cmd, DbType.String,"@name", myPaymentType.mName);
				Helpers.CreateParameter(cmd, DbType.String,"@remarks", myPaymentType.mRemarks);
				Helpers.CreateParameter(cmd, DbType.Boolean,"@check_if_payment", myPaymentType.mCheckIfPayment);
				Helpers.CreateParameter(cmd, DbType.Boolean, "@check_if_same_day", myPaymentType.mCheckIfSameDay);

                Helpers.SetSaveParameters(cmd, myPaymentType);

                cmd.Connection.Open();
                int rowsAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is the only case treated as a concurrency conflict; the
                // connection is closed first because the later Close would not run after the
                // throw.
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update paymenttype as it has been updated by someone else");
                }
                myPaymentType.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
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
                cmd.CommandText = "qaQt_spPaymentTypeDeleteSingleItem";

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
        private static PaymentType FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentType paymenttype = new PaymentType();
            paymenttype.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymenttype.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            paymenttype.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            paymenttype.mCheckIfPayment = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_if_payment"));
	        paymenttype.mCheckIfSameDay = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_if_same_day"));
            paymenttype.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymenttype.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")); 

            return paymenttype; 
        }
	}

}
