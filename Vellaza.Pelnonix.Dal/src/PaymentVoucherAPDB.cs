/*
 * Reads, counts, saves and deletes PaymentVoucherAP records, each of which ties a payment voucher
 * id to an accounts payable id and an account payable detail id. Each public static method runs
 * one stored procedure on its own command from AppConfiguration.CreateCommand, opening and closing
 * that command's connection itself. Rows become entities in FillDataRecord, and the search list
 * and its count share one procedure. Save validates first, then returns the stored id and
 * refreshes the entity's concurrency value.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Dal
{
    public class PaymentVoucherAPDB
    {

		/// <summary>
		/// Returns the PaymentVoucherAP for the id, or null when no row comes back; any rows after
		/// the first are ignored.
		/// </summary>
		public static PaymentVoucherAP GetItem(int paymentvoucherapId)
		{

			PaymentVoucherAP paymentvoucherap= null;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spPaymentVoucherAPSelectSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentvoucherapId);

				cmd.Connection.Open();
				using (DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						paymentvoucherap = FillDataRecord(reader);
					}
					reader.Close();
				}
				cmd.Connection.Close();
			}
			return paymentvoucherap;
		}


        /// <summary>
        /// Maps every row the search procedure returns; when there are no rows the initial empty
        /// collection is returned, never null.
        /// </summary>
        public static PaymentVoucherAPCollection GetList(PaymentVoucherAPCriteria paymentvoucherapCriteria)
        {

            PaymentVoucherAPCollection paymentvoucherapList = new PaymentVoucherAPCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherAPSearchList";


                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                  if (reader.HasRows)
                  {
                    paymentvoucherapList = new PaymentVoucherAPCollection();
                    while (reader.Read())
                    {
                      paymentvoucherapList.Add(FillDataRecord(reader));
                    }
                    reader.Close();
                  }
                }
                cmd.Connection.Close();
            }
            return paymentvoucherapList;
        }




        public static int SelectCountForGetList(PaymentVoucherAPCriteria paymentvoucherapCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherAPSearchList";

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
        /// Sends the three link ids, lets Helpers.SetSaveParameters add the remaining save
        /// parameters from the entity, and returns the id read from the command after execution. An
        /// invalid entity throws before any command is created.
        /// </summary>
        public static int Save(PaymentVoucherAP myPaymentVoucherAP)
        {
            if (myPaymentVoucherAP.Validate() == false)
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymentvoucherap in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultMyId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherAPInsertUpdateSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32,"@payment_voucher_id", myPaymentVoucherAP.mPaymentVoucherId);
				Helpers.CreateParameter(cmd, DbType.Int32,"@accounts_payable_id", myPaymentVoucherAP.mAccountsPayableId);
				Helpers.CreateParameter(cmd, DbType.Int32,"@account_payable_details_id", myPaymentVoucherAP.mAccountPayableDetailsId);

                Helpers.SetSaveParameters(cmd, myPaymentVoucherAP);

                cmd.Connection.Open();
                int rowsAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is the only case treated as a concurrency conflict; the
                // connection is closed first because the later Close would not run after the
                // throw.
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update paymentvoucherap as it has been updated by someone else");
                }
                myPaymentVoucherAP.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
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
                cmd.CommandText = "qaQt_spPaymentVoucherAPDeleteSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

				cmd.Connection.Open();
				rowsAffected = cmd.ExecuteNonQuery();
				cmd.Connection.Close();

			}
			return rowsAffected > 0;
		}

        /// <summary>
        /// Columns are located by name and read with typed getters that do not accept DBNull, so
        /// each of the three id columns and disable must exist and be non-null, and concurrency_id
        /// must hold binary data for the byte[] cast.
        /// </summary>
        private static PaymentVoucherAP FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentVoucherAP paymentvoucherap = new PaymentVoucherAP();
            paymentvoucherap.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherap.mPaymentVoucherId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_voucher_id"));
            paymentvoucherap.mAccountsPayableId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("accounts_payable_id"));
            paymentvoucherap.mAccountPayableDetailsId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("account_payable_details_id"));
            paymentvoucherap.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymentvoucherap.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")); 

            return paymentvoucherap; 
        }
	}

}
