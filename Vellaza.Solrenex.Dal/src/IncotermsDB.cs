/*
 * Reads and writes incoterms rows through stored procedures, with one static method per operation,
 * each building its own command from AppConfiguration.CreateCommand and opening the connection
 * only around execution. Lookup, search and count add parameters only for criteria that are set.
 * GetList and SelectCountForGetList call the same search procedure with the same criteria, so both
 * see the same matching rows. The count call adds an in/out @record_count parameter.
 * FillDataRecord turns each row into an Incoterms, and Save validates the object before any
 * database work.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Dal
{
    public class IncotermsDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row; when several rows come back, only the
        /// first is mapped.
        /// </summary>
        public static Incoterms GetItem(int incotermsId)
        {
            Incoterms incoterms = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIncotermsSelectSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", incotermsId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        incoterms = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                myDbCommand.Connection.Close();
            }

            return incoterms;
        }

        /// <summary>
        /// The criteria are passed to the procedure the same way as in SelectCountForGetList.
        /// </summary>
        public static IncotermsCollection GetList(IncotermsCriteria incotermsCriteria)
        {
            // Starts as an empty collection, so a search with no matches returns an empty
            // collection rather than null.
            IncotermsCollection incoterms = new IncotermsCollection();

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIncotermsSearchList";

                // A null or empty code or name is left out entirely, so the procedure receives no
                // value for it. The id is always sent, even when it is zero.
                if (!String.IsNullOrEmpty(incotermsCriteria.mCode))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@code", incotermsCriteria.mCode);

                if (!String.IsNullOrEmpty(incotermsCriteria.mName))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@name", incotermsCriteria.mName);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", incotermsCriteria.mId);

                myDbCommand.Connection.Open();

                using (DbDataReader reader = myDbCommand.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        incoterms = new IncotermsCollection();

                        while (reader.Read())
                            incoterms.Add(FillDataRecord(reader));

                        reader.Close();
                    }
                }

                myDbCommand.Connection.Close();
            }

            return incoterms;
        }

        public static int SelectCountForGetList(IncotermsCriteria incotermsCriteria)
        {
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIncotermsSearchList";

                DbParameter returnParameter = myDbCommand.CreateParameter();
                returnParameter.DbType = DbType.Int32;
                returnParameter.Direction = ParameterDirection.InputOutput;
                returnParameter.ParameterName = "@record_count";
                returnParameter.Value = 0;
                myDbCommand.Parameters.Add(returnParameter);

                if (!String.IsNullOrEmpty(incotermsCriteria.mCode))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@code", incotermsCriteria.mCode);

                if (!String.IsNullOrEmpty(incotermsCriteria.mName))
                    Helpers.CreateParameter(myDbCommand, DbType.String, "@name", incotermsCriteria.mName);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", incotermsCriteria.mId);

                myDbCommand.Connection.Open();
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // Output values are filled in only once the command has run, which is why this
                // read follows ExecuteNonQuery. The cast expects the procedure to have set an
                // Int32, so a null value throws.
                return (int)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        public static int Save(Incoterms myIncoterms)
        {
            // Validation comes first, so no command or connection is created for an object that
            // fails its own rules.
            if (!myIncoterms.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a meter in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int incotermsId = 0;
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIncotermsInsertUpdateSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.String, "@code", myIncoterms.mCode);
                Helpers.CreateParameter(myDbCommand, DbType.String, "@name", myIncoterms.mName);
                Helpers.CreateParameter(myDbCommand, DbType.Boolean, "@post", myIncoterms.mPost);

                Helpers.SetSaveParameters(myDbCommand, myIncoterms);

                myDbCommand.Connection.Open();

                int numRes = myDbCommand.ExecuteNonQuery();
                // Zero affected rows is treated as a lost concurrent update: the row was not
                // written and no id is returned.
                if (numRes == 0)
                {
                    // There is no finally block here, so the connection is closed by hand before
                    // the throw leaves the method.
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update meter as it has been updated by someone else");
                }

                incotermsId = Helpers.GetBusinessBaseId(myDbCommand);

                myDbCommand.Connection.Close();
            }

            return incotermsId;
        }

        /// <summary>
        /// True only when the provider reports at least one affected row. Zero, or a negative count
        /// from a provider that does not report rows, gives false.
        /// </summary>
        public static bool Delete(int id)
        {
            int numVal = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spIncotermsDeleteSingleItem";

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                numVal = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return numVal > 0;
        }

        #region Private methods

        /// <summary>
        /// Columns are found by name with GetOrdinal, so their order in the result set does not
        /// matter. Each named column must exist and hold a non-null value of the matching type, or
        /// the typed getter throws.
        /// </summary>
        private static Incoterms FillDataRecord(IDataRecord myDataRecord)
        {
            Incoterms incoterms = new Incoterms();
            incoterms.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            incoterms.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            incoterms.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            incoterms.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            incoterms.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return incoterms;
        }

        #endregion
    }
}
