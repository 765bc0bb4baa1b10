/*
 * Reads and writes the detail rows that belong to an exchange rate header, through stored
 * procedures, and each method opens and closes its own connection. GetList and
 * SelectCountForGetList call the same search procedure keyed by the parent exchange_rate_id. One
 * maps the returned rows, and the other takes a count from an InputOutput parameter. Save
 * validates the entity before touching the database, and it wraps execution in try/finally so the
 * connection is closed on success, on a zero-row result and on a provider error. FillDataRecord is
 * the mapper for both GetItem and GetList, so they expect the same column set.
 */
namespace Vellaza.Solrenex.Dal
{

    /// <summary>
    /// Data access for the detail rows of an exchange rate, all through stored procedures.
    /// </summary>
    public class ExchangeRateDetailDB
    {

        /// <summary>
        /// Returns null when no detail row has the given id.
        /// </summary>
        public static BusinessEntities.ExchangeRateDetail GetItem(int exchangeratedetailId)
        {
            BusinessEntities.ExchangeRateDetail exchangeratedetail = null;

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDetailSelectSingleItem";
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", exchangeratedetailId);

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is mapped. If the procedure returns several rows for one
                    // id, the later ones are ignored.
                    if (dataReader.Read())
                    {
                        exchangeratedetail = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();

            }
            return exchangeratedetail;
        }
        /// <summary>
        /// Lists the detail rows belonging to one exchange rate; the parent id is always sent,
        /// including zero.
        /// </summary>
        public static BusinessEntities.ExchangeRateDetailCollection GetList(BusinessEntities.ExchangeRateDetailCriteria exchangeratedetailCriteria)
        {
            // Stays empty when the reader has no rows, so callers can iterate the result without a
            // null check.
            BusinessEntities.ExchangeRateDetailCollection MyExchangeRateDetails = new BusinessEntities.ExchangeRateDetailCollection();

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDetailSearchList";

                // No DBNull is substituted here, so the procedure receives the int exactly, and
                // its own handling of 0 decides what an unset parent id returns.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@exchange_rate_id", exchangeratedetailCriteria.mExchangeRateId);

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        MyExchangeRateDetails = new BusinessEntities.ExchangeRateDetailCollection();
                        while (dataReader.Read())
                        {
                            // Each row is mapped by FillDataRecord, so one DBNull column throws
                            // and the partly filled list is lost.
                            MyExchangeRateDetails.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return MyExchangeRateDetails;
        }
        /// <summary>
        /// Counts the detail rows for the same parent id that GetList searches, using the same
        /// procedure, so the parameter lists of the two methods must stay matched.
        /// </summary>
        public static int SelectCountForGetList(BusinessEntities.ExchangeRateDetailCriteria exchangeratedetailCriteria)
        {
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDetailSearchList";

                System.Data.Common.DbParameter outputParam = dbCommand.CreateParameter();
                outputParam.DbType = System.Data.DbType.Int32;
                outputParam.Direction = System.Data.ParameterDirection.InputOutput;
                outputParam.ParameterName = "@record_count";
                // The initial 0 gives the procedure an input value before it writes the count back
                // into this parameter.
                outputParam.Value = 0;
                dbCommand.Parameters.Add(outputParam);

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@exchange_rate_id", exchangeratedetailCriteria.mExchangeRateId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // Read after the connection is closed, once execution has set the output value; a
                // DBNull left by the procedure makes the int cast throw.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Validates the detail, then inserts or updates it and returns its id.
        /// </summary>
        public static int Save(BusinessEntities.ExchangeRateDetail myExchangeRateDetail)
        {
            // This check runs before a command is created, so an invalid detail fails with
            // InvalidSaveOperationException and no connection is ever opened.
            if (!myExchangeRateDetail.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a exchangeratedetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int result = 0;
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDetailInsertUpdateSingleItem";

                // Only the parent id and the two values are sent; date and converted_value are
                // read back in FillDataRecord but never written here.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@exchange_rate_id", myExchangeRateDetail.mExchangeRateId);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@from_value", myExchangeRateDetail.mFromValue);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@to_value", myExchangeRateDetail.mToValue);
                // The Helpers save parameters are added from the entity before Open, so they are
                // sent in the same execution as the three field values.
                Helpers.SetSaveParameters(dbCommand, myExchangeRateDetail);

                dbCommand.Connection.Open();
                // The try begins after Open, so a failure inside Open has nothing to close. From
                // this point, the finally closes the connection on success, on the concurrency
                // throw and on any provider error.
                try
                {
                int rowAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a concurrent change by another user.
                if (rowAffected == 0)
                {
                    // Because this throw is inside the try, the finally still closes the
                    // connection before the exception leaves Save.
                    throw new System.Data.DBConcurrencyException("Can't update exchangeratedetail as it has been updated by someone else");
                }
                else
                {
                    // The id is read from the executed command through Helpers.GetBusinessBaseId,
                    // not from myExchangeRateDetail.
                    result = Helpers.GetBusinessBaseId(dbCommand);
                }
                }
                finally
                {
                dbCommand.Connection.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Returns true only when at least one row was deleted.
        /// </summary>
        public static bool Delete(int id)
        {
            int intRowAffected = 0;
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDetailDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // The affected-row count decides the result: 0, or -1 when the provider reports no
                // count, gives false and throws nothing.
                intRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            return intRowAffected > 0;
        }
       
        /// <summary>
        /// Maps one detail row; every column must be non-null, because the typed getters throw on
        /// DBNull.
        /// </summary>
        private static BusinessEntities.ExchangeRateDetail FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            BusinessEntities.ExchangeRateDetail exchangeratedetail = new BusinessEntities.ExchangeRateDetail();
            // Columns are found by name, so their order in the result set does not matter, but
            // each of these names must be present.
            exchangeratedetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            exchangeratedetail.mExchangeRateId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("exchange_rate_id"));
            // date is read with GetDateTime, so the column the procedure returns must map to
            // DateTime.
            exchangeratedetail.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            exchangeratedetail.mFromValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("from_value"));
            exchangeratedetail.mToValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("to_value"));
            exchangeratedetail.mConvertedValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("converted_value"));
            exchangeratedetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return exchangeratedetail;
        }
    }
}
