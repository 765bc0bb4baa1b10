/*
 * Loads currencies through stored procedures and maps each row onto a Currency; nothing is
 * written. GetItem binds @id and maps at most one row, and GetList runs the search procedure with
 * no parameters and maps every row it returns. Both methods share FillDataRecord, and each opens
 * its own connection from AppConfiguration.CreateCommand and closes it before returning.
 */
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Read access to the currencies (syBa_Currency) that the sales and procurement forms offer.
    /// </summary>
    public class CurrencyDB
    {
        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static Currency GetItem(int id)
        {
            Currency currency = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spCurrencySelectSingleItem";

                // The id is sent as given, including 0 or a negative value; an id with no matching
                // row simply leaves currency null.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        currency = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                // Disposing the command does not close its connection, so Close is called here
                // once the reader is done.
                myDbCommand.Connection.Close();
            }

            return currency;
        }

        /// <summary>
        /// Every currency; the criteria is not sent to the procedure.
        /// </summary>
        public static CurrencyCollection GetList(CurrencyCriteria currencyCriteria)
        {
            CurrencyCollection currencies = new CurrencyCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spCurrencySearchList";

                // The command runs with an empty parameter list, and every row the procedure
                // yields is mapped.
                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    // With no rows the loop never runs, and an empty collection is returned rather
                    // than null.
                    while (reader.Read())
                        currencies.Add(FillDataRecord(reader));

                    reader.Close();
                }

                myDbCommand.Connection.Close();
            }

            return currencies;
        }

        private static Currency FillDataRecord(IDataRecord myDataRecord)
        {
            Currency currency = new Currency();
            currency.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            // GetString and GetBoolean throw on NULL, so code, name and post must be non-NULL in
            // every row; a missing column name throws from GetOrdinal.
            currency.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            currency.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            currency.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            return currency;
        }
    }
}
