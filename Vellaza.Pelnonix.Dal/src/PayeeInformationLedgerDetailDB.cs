/*
 * Loads, counts, saves and deletes payee ledger detail records by calling stored procedures and
 * mapping their rows onto PayeeInformationLedgerDetail objects. Every public method is static and
 * self-contained: it takes a fresh command from AppConfiguration.CreateCommand, names a stored
 * procedure, adds parameters through Helpers, opens the command's connection, executes, and closes
 * the connection again, so no state is kept between calls. Rows become entities in FillDataRecord,
 * or in FillDataRecordOpen for the open-items list, whose rows need no trx_no column. Save
 * validates the entity before touching the database and writes the new concurrency value back onto
 * it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Dal
{
    public class PayeeInformationLedgerDetailDB
    {

		 /// <summary>
		 /// Runs the open-items search for one payee id and builds each entity with
		 /// FillDataRecordOpen, so the procedure's rows must carry every column that method reads,
		 /// though not trx_no.
		 /// </summary>
		 public static PayeeInformationLedgerDetailCollection GetListOpen(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria)
		{

			// Starting from an empty collection means a search that returns no rows gives the
			// caller an empty collection rather than null.
			PayeeInformationLedgerDetailCollection payeeinformationledgerdetailList = new PayeeInformationLedgerDetailCollection();

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailSearchListOpen";

				Helpers.CreateParameter(cmd, DbType.Int32,"@payee_information_id", payeeinformationledgerdetailCriteria.mPayeeInformationId);


				cmd.Connection.Open();
				using (DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.HasRows)
					{
						payeeinformationledgerdetailList = new PayeeInformationLedgerDetailCollection();
						while (reader.Read())
						{
							payeeinformationledgerdetailList.Add(FillDataRecordOpen(reader));
						}
						// This Close only runs when rows were found; the enclosing using block
						// disposes the reader in every case.
						reader.Close();
					}
				}
				cmd.Connection.Close();
			}
			return payeeinformationledgerdetailList;
		}


		/// <summary>
		/// Returns the entity for the given id, or null when the procedure returns no row; only the
		/// first row is read even if more come back.
		/// </summary>
		public static PayeeInformationLedgerDetail GetItem(int payeeinformationledgerdetailId)
		{

			PayeeInformationLedgerDetail payeeinformationledgerdetail= null;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailSelectSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", payeeinformationledgerdetailId);

				cmd.Connection.Open();
				using (DbDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						payeeinformationledgerdetail = FillDataRecord(reader);
					}
					reader.Close();
				}
				cmd.Connection.Close();
			}
			return payeeinformationledgerdetail;
		}


        /// <summary>
        /// Same flow as GetListOpen but against the general search procedure and mapped with
        /// FillDataRecord, so each row must also supply trx_no; an empty result again gives an
        /// empty collection.
        /// </summary>
        public static PayeeInformationLedgerDetailCollection GetList(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria)
        {

            PayeeInformationLedgerDetailCollection payeeinformationledgerdetailList = new PayeeInformationLedgerDetailCollection();

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailSearchList";

          		Helpers.CreateParameter(cmd, DbType.Int32,"@payee_information_id", payeeinformationledgerdetailCriteria.mPayeeInformationId);


                cmd.Connection.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                  if (reader.HasRows)
                  {
                    payeeinformationledgerdetailList = new PayeeInformationLedgerDetailCollection();
                    while (reader.Read())
                    {
                      payeeinformationledgerdetailList.Add(FillDataRecord(reader));
                    }
                    reader.Close();
                  }
                }
                cmd.Connection.Close();
            }
            return payeeinformationledgerdetailList;
        }




        public static int SelectCountForGetList(PayeeInformationLedgerDetailCriteria payeeinformationledgerdetailCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailSearchList";

                Helpers.CreateParameter(cmd, DbType.Int32,"@payee_information_id", payeeinformationledgerdetailCriteria.mPayeeInformationId);

                DbParameter recordCountParam = cmd.CreateParameter();
                recordCountParam.DbType = DbType.Int32;
                // InputOutput with a seed of 0 gives the parameter a value on the way in; the
                // procedure is expected to overwrite it with the count.
                recordCountParam.Direction = ParameterDirection.InputOutput;
                recordCountParam.ParameterName = "@record_count";
                recordCountParam.Value = 0;
                cmd.Parameters.Add(recordCountParam);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The value is read after the connection is closed, which works because it is held
                // on the parameter object; the unboxing cast needs an Int32, so a DBNull left in
                // the parameter would throw InvalidCastException.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }


        /// <summary>
        /// Inserts or updates one ledger detail through a single procedure and returns the id taken
        /// from the command afterwards; the entity passed in also receives the new concurrency
        /// value.
        /// </summary>
        public static int Save(PayeeInformationLedgerDetail myPayeeInformationLedgerDetail)
        {
            // Validation runs before any command is created, so an invalid entity throws without a
            // database call.
            if (myPayeeInformationLedgerDetail.Validate() == false)
            {
                throw new Validation.InvalidSaveOperationException("Can't save a payeeinformationledgerdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int resultMyId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailInsertUpdateSingleItem";
				Helpers.CreateParameter(cmd, DbType.Int32,"@payee_information_id", myPayeeInformationLedgerDetail.mPayeeInformationId);
				Helpers.CreateParameter(cmd, DbType.DateTime,"@transaction_date", myPayeeInformationLedgerDetail.mTransactionDate);
				Helpers.CreateParameter(cmd, DbType.Int32,"@terms", myPayeeInformationLedgerDetail.mTerms);
				Helpers.CreateParameter(cmd, DbType.DateTime,"@due_date", myPayeeInformationLedgerDetail.mDueDate);
				Helpers.CreateParameter(cmd, DbType.String,"@po_si_no", myPayeeInformationLedgerDetail.mPoSiNo);
				// Amount is sent as DbType.Double and read back with GetDouble, so values
				// round-trip as binary floating point.
				Helpers.CreateParameter(cmd, DbType.Double,"@amount", myPayeeInformationLedgerDetail.mAmount);
				Helpers.CreateParameter(cmd, DbType.Int32,"@chart_of_account_id", myPayeeInformationLedgerDetail.mChartOfAccountId);
				Helpers.CreateParameter(cmd, DbType.Int32,"@payment_type_id", myPayeeInformationLedgerDetail.mPaymentTypeId);

                // The parameters above are specific to this entity; Helpers.SetSaveParameters adds
                // the rest from the same entity, and the values read back after execution come
                // from this same command.
                Helpers.SetSaveParameters(cmd, myPayeeInformationLedgerDetail);

                cmd.Connection.Open();
                int rowsAffected = cmd.ExecuteNonQuery();
                // Only a count of exactly zero is treated as a concurrency conflict; any other
                // value, including a negative one, is taken as success. The connection is closed
                // before throwing because the Close further down would be skipped.
                if (rowsAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update payeeinformationledgerdetail as it has been updated by someone else");
                }
                // Both values come from the command after execution; the entity is updated in
                // place, so the caller sees the new concurrency value without reloading it.
                myPayeeInformationLedgerDetail.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                resultMyId = Helpers.GetBusinessBaseId(cmd);
                cmd.Connection.Close();


            }

            return resultMyId ;
        }


		/// <summary>
		/// Returns true when the delete procedure reports at least one affected row, and false for
		/// a count of zero or less, without throwing in that case.
		/// </summary>
		public static bool Delete(int id)
		{
			int rowsAffected = 0;

			using (DbCommand cmd = AppConfiguration.CreateCommand())
			{
				cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPayeeInformationLedgerDetailDeleteSingleItem";

				Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

				cmd.Connection.Open();
				rowsAffected = cmd.ExecuteNonQuery();
				cmd.Connection.Close();

			}
			return rowsAffected > 0;
		}

        /// <summary>
        /// Maps the current reader row onto a new entity, looking each column up by name, so column
        /// order in the result set does not matter but every named column must be present; none of
        /// the typed getters accept DBNull, so each column must also be non-null.
        /// </summary>
        private static PayeeInformationLedgerDetail FillDataRecord(IDataRecord myDataRecord)
        {
            PayeeInformationLedgerDetail payeeinformationledgerdetail = new PayeeInformationLedgerDetail();
            payeeinformationledgerdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            payeeinformationledgerdetail.mPayeeInformationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information_id"));
            payeeinformationledgerdetail.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            payeeinformationledgerdetail.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
            payeeinformationledgerdetail.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
            payeeinformationledgerdetail.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
            payeeinformationledgerdetail.mPoSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_si_no"));
            payeeinformationledgerdetail.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            payeeinformationledgerdetail.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
            payeeinformationledgerdetail.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
            payeeinformationledgerdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is read as an object and cast, so the column must come back as a byte
            // array, such as a binary column.
            payeeinformationledgerdetail.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")); 
            payeeinformationledgerdetail.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name")); 
            payeeinformationledgerdetail.mPaymentTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_type_id_name")); 
            payeeinformationledgerdetail.mTrxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("trx_no")); 

            return payeeinformationledgerdetail; 
        }
		 /// <summary>
		 /// Identical to FillDataRecord except that trx_no is not read, so entities from
		 /// GetListOpen keep whatever mTrxNo value a new PayeeInformationLedgerDetail starts with.
		 /// </summary>
		 private static PayeeInformationLedgerDetail FillDataRecordOpen(IDataRecord myDataRecord)
		{
			PayeeInformationLedgerDetail payeeinformationledgerdetail = new PayeeInformationLedgerDetail();
			payeeinformationledgerdetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			payeeinformationledgerdetail.mPayeeInformationId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payee_information_id"));
			payeeinformationledgerdetail.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
			payeeinformationledgerdetail.mTransactionDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("transaction_date"));
			payeeinformationledgerdetail.mTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
			payeeinformationledgerdetail.mDueDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("due_date"));
			payeeinformationledgerdetail.mPoSiNo = myDataRecord.GetString(myDataRecord.GetOrdinal("po_si_no"));
			payeeinformationledgerdetail.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
			payeeinformationledgerdetail.mChartOfAccountId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("chart_of_account_id"));
			payeeinformationledgerdetail.mPaymentTypeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
			payeeinformationledgerdetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			payeeinformationledgerdetail.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id")); 
			payeeinformationledgerdetail.mChartOfAccountIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("chart_of_account_id_name")); 
			payeeinformationledgerdetail.mPaymentTypeIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("payment_type_id_name")); 

			return payeeinformationledgerdetail; 
		}
	}

}
