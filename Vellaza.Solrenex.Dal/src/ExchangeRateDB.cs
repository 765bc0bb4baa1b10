/*
 * Reads and writes exchange rate headers through stored procedures, and every returned row is
 * mapped by FillDataRecord. GetItem and GetList read rows. SelectCountForGetList runs the same
 * search procedure as GetList, but it only takes a count from an InputOutput parameter. Save and
 * Delete both judge success from the affected-row count that ExecuteNonQuery returns. Each method
 * stacks a using on the command and a second using on its connection, so the connection is
 * disposed when the method exits, even if execution or mapping throws. The class keeps no fields,
 * so its static methods share no state and need no call order.
 */
namespace Vellaza.Solrenex.Dal
{

    /// <summary>
    /// Data access for exchange rate headers, all through stored procedures with one connection per
    /// call.
    /// </summary>
    public class ExchangeRateDB
    {

        /// <summary>
        /// Returns null when no exchange rate has the given id.
        /// </summary>
        public static BusinessEntities.ExchangeRate GetItem(int exchangerateId)
        {
            BusinessEntities.ExchangeRate exchangerate = null;

            // The second using disposes the connection that CreateCommand attached to the command,
            // so an exception from ExecuteReader or FillDataRecord still releases it. The explicit
            // Close further down only runs on the success path.
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            using (dbCommand.Connection)
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateSelectSingleItem";
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", exchangerateId);

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Read is called once, so only the first row of the result becomes the
                    // returned object; any later rows for the same id are dropped.
                    if (dataReader.Read())
                    {
                        exchangerate = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                dbCommand.Connection.Close();

            }
            return exchangerate;
        }
        /// <summary>
        /// Searches exchange rates in a date range and returns an empty collection when none match.
        /// </summary>
        public static BusinessEntities.ExchangeRateCollection GetList(BusinessEntities.ExchangeRateCriteria exchangerateCriteria)
        {
            // This empty instance is what callers get when the reader has no rows. The HasRows
            // branch swaps in a second empty collection before filling it, so the result is never
            // null.
            BusinessEntities.ExchangeRateCollection MyExchangeRates = new BusinessEntities.ExchangeRateCollection();

            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            using (dbCommand.Connection)
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateSearchList";

                // A date left at DateTime.MinValue is not sent at all, so the procedure falls back
                // to its own default for that bound.
                if (exchangerateCriteria.mStartDate != System.DateTime.MinValue) Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@start_date", exchangerateCriteria.mStartDate);
                if (exchangerateCriteria.mEndDate != System.DateTime.MinValue) Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@end_date", exchangerateCriteria.mEndDate);

                dbCommand.Connection.Open();
                using (System.Data.Common.DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        MyExchangeRates = new BusinessEntities.ExchangeRateCollection();
                        while (dataReader.Read())
                        {
                            // Each row goes through FillDataRecord, so a DBNull in any mapped
                            // column throws here and ends the whole list. The using blocks then
                            // close the reader and the connection.
                            MyExchangeRates.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }
            return MyExchangeRates;
        }
        /// <summary>
        /// Counts the rows the search would return by calling the same procedure as GetList with
        /// the same optional date parameters, so a parameter added to one method has to be added to
        /// the other. Its argument is an ExchangeRate entity, and only its two date fields are
        /// read.
        /// </summary>
        public static int SelectCountForGetList(BusinessEntities.ExchangeRate exchangerateCriteria)
        {
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            using (dbCommand.Connection)
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateSearchList";

                System.Data.Common.DbParameter outputParam = dbCommand.CreateParameter();
                outputParam.DbType = System.Data.DbType.Int32;
                // With a starting value of 0, the procedure gets an input it can read, and it
                // writes the count back into the same parameter.
                outputParam.Direction = System.Data.ParameterDirection.InputOutput;
                outputParam.ParameterName = "@record_count";
                outputParam.Value = 0;
                dbCommand.Parameters.Add(outputParam);

                if (exchangerateCriteria.mStartDate != System.DateTime.MinValue) Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@start_date", exchangerateCriteria.mStartDate);
                if (exchangerateCriteria.mEndDate != System.DateTime.MinValue) Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@end_date", exchangerateCriteria.mEndDate);

                dbCommand.Connection.Open();
                // ExecuteNonQuery discards any rows the procedure selects; only the parameter
                // value is used afterwards.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The value is read after Close, which works because output values are set once
                // execution finishes. If the procedure leaves DBNull in the parameter, the int
                // cast throws.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }
        /// <summary>
        /// Inserts or updates one exchange rate and returns its id.
        /// </summary>
        public static int Save(BusinessEntities.ExchangeRate myExchangeRate)
        {
            int result = 0;
            using (System.Data.Common.DbCommand dbCommand = AppConfiguration.CreateCommand())
            using (dbCommand.Connection)
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateInsertUpdateSingleItem";

                // Every field is sent as it stands, with no MinValue check like the one in
                // GetList, so unset dates reach the procedure as DateTime.MinValue.
                Helpers.CreateParameter(dbCommand, System.Data.DbType.DateTime, "@date", myExchangeRate.mDate);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@currency_from_id", myExchangeRate.mCurrencyFromId);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@currency_to_id", myExchangeRate.mCurrencyToId);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@amount", myExchangeRate.mAmount);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@value_from", myExchangeRate.mValueFrom);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@value_to", myExchangeRate.mValueTo);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Decimal, "@converted_value", myExchangeRate.mConvertedValue);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Boolean, "@is_daily", myExchangeRate.mIsDaily);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.Boolean, "@post", myExchangeRate.mPost);
                Helpers.CreateParameter(dbCommand, System.Data.DbType.String, "@remarks", myExchangeRate.mRemarks);
                // Adds the Helpers save parameters taken from myExchangeRate. They have to be on
                // the command before ExecuteNonQuery runs, so this call must stay ahead of Open.
                Helpers.SetSaveParameters(dbCommand, myExchangeRate);

                dbCommand.Connection.Open();
                int rowAffected = dbCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a concurrent change by another user.
                if (rowAffected == 0)
                {
                    // The outer using would dispose the connection anyway, so this Close only
                    // releases it before the exception is built.
                    dbCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update exchangerate as it has been updated by someone else");
                }
                else
                {
                    // The returned id is read from the executed command through
                    // Helpers.GetBusinessBaseId, not from myExchangeRate.
                    result = Helpers.GetBusinessBaseId(dbCommand);
                }
                dbCommand.Connection.Close();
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
            using (dbCommand.Connection)
            {
                dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spExchangeRateDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, System.Data.DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                // The affected-row count alone decides the result. Under the ADO.NET contract, 0,
                // or -1 when the provider reports no count, makes Delete return false without an
                // exception.
                intRowAffected = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            return intRowAffected > 0;
        }

        /// <summary>
        /// Maps one row; every column must be non-null, because the typed getters throw on DBNull.
        /// </summary>
        private static BusinessEntities.ExchangeRate FillDataRecord(System.Data.IDataRecord myDataRecord)
        {
            BusinessEntities.ExchangeRate exchangerate = new BusinessEntities.ExchangeRate();
            // Columns are looked up by name with GetOrdinal, so the procedure may return them in
            // any order, but each of these exact names must be present.
            exchangerate.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            exchangerate.mDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date"));
            exchangerate.mCurrencyFromId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_from_id"));
            exchangerate.mCurrencyToId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_to_id"));
            exchangerate.mAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount"));
            exchangerate.mValueFrom = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("value_from"));
            exchangerate.mValueTo = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("value_to"));
            exchangerate.mConvertedValue = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("converted_value"));
            // The three flags are read with GetBoolean, so these columns must map to Boolean.
            // disable is read here, but Save passes no disable field parameter.
            exchangerate.mIsDaily = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("is_daily"));
            exchangerate.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            exchangerate.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            exchangerate.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));

            return exchangerate;
        }
    }
}
