/*
 * Reads, lists, counts, saves and deletes service invoice lines through stored procedures. Each
 * method builds its own command from AppConfiguration.CreateCommand, opens the connection, runs
 * once and closes it. Reader rows go through FillDataRecord, which maps columns by name into
 * ServiceInvoiceDetail fields. Save sends the line's own values, then adds the shared entity
 * parameters from Helpers.SetSaveParameters, and after execution reads the saved id back from the
 * same command through Helpers.GetBusinessBaseId. GetList and SelectCountForGetList call the same
 * search procedure with the same two filters; one maps the result rows and the other reads only
 * the @record_count parameter.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static data access for the line items of a service invoice. Every call uses its own
    /// connection.
    /// </summary>
    public class ServiceInvoiceDetailDB
    {
        /// <summary>
        /// Returns null when no line has the id.
        /// </summary>
        public static ServiceInvoiceDetail GetItem(int serviceinvoicedetailId)
        {
            ServiceInvoiceDetail serviceinvoicedetailItem = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoicedetailId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Read is called once, so a procedure that returns several rows gives back
                    // only the first, and the rest are dropped when the reader closes.
                    if (dataReader.Read())
                    {
                        serviceinvoicedetailItem = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }

                dbCommand.Connection.Close();
            }

            return serviceinvoicedetailItem;
        }

        /// <summary>
        /// Both ServiceInvoiceId and Id are always sent, even when they are 0. How a 0 filters is
        /// left to the procedure. Returns an empty collection, never null, when nothing matches.
        /// </summary>
        public static ServiceInvoiceDetailCollection GetList(ServiceInvoiceDetailCriteria serviceinvoicedetailCriteria)
        {
            ServiceInvoiceDetailCollection serviceinvoicedetailCollection = new ServiceInvoiceDetailCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailSearchList";

                // The two filters are sent exactly as they stand, with no check for 0, unlike
                // ServiceInvoiceDB.GetList, which leaves out dates that are not set.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", serviceinvoicedetailCriteria.mServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoicedetailCriteria.mId);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // When HasRows is false the loop is skipped, and the collection made at the
                    // top comes back empty.
                    if (dataReader.HasRows)
                    {
                        serviceinvoicedetailCollection = new ServiceInvoiceDetailCollection();

                        // Each Read moves to the next row and FillDataRecord maps it, so lines are
                        // added in the order the reader returns them.
                        while (dataReader.Read())
                        {
                            serviceinvoicedetailCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }

                dbCommand.Connection.Close();
            }

            return serviceinvoicedetailCollection;
        }


        public static int SelectCountForGetList(ServiceInvoiceDetail serviceinvoicedetailCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailSearchList";

                // Built by hand so that Direction can be set to InputOutput, because the value the
                // procedure writes is read back from this same parameter after execution.
                DbParameter objparam = dbCommand.CreateParameter();
                objparam.DbType = DbType.Int32;
                objparam.Direction = ParameterDirection.InputOutput;
                objparam.ParameterName = "@record_count";
                // The InputOutput parameter is seeded with 0 because it is also sent as input.
                objparam.Value = 0;
                dbCommand.Parameters.Add(objparam);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", serviceinvoicedetailCriteria.mServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoicedetailCriteria.mId);

                dbCommand.Connection.Open();
                // ExecuteNonQuery ignores any result rows, and the output parameter value is in
                // place once it returns.
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The cast expects an int, so if the procedure leaves @record_count as DBNull the
                // cast throws InvalidCastException.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates one line, then returns the id read back by GetBusinessBaseId, not the
        /// affected row count.
        /// </summary>
        public static int Save(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            // This holds the affected row count first and is then reused for the returned id.
            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", myServiceInvoiceDetail.mServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@work_accomplishment_id", myServiceInvoiceDetail.mWorkAccomplishmentId);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@gross_amount", myServiceInvoiceDetail.mGrossAmount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_recoupment", myServiceInvoiceDetail.mNetOfRecoupment);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_vat", myServiceInvoiceDetail.mNetOfVat);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discount", myServiceInvoiceDetail.mDiscount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_discount", myServiceInvoiceDetail.mNetOfDiscount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@vat", myServiceInvoiceDetail.mVat);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@retention", myServiceInvoiceDetail.mRetention);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@recoupment", myServiceInvoiceDetail.mRecoupment);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@atc_code_id", myServiceInvoiceDetail.mAtcCodeId);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@ewt", myServiceInvoiceDetail.mEwt);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_amount", myServiceInvoiceDetail.mNetAmount);

                // Adds the shared entity parameters that GetBusinessBaseId reads after execution.
                Helpers.SetSaveParameters(dbCommand, myServiceInvoiceDetail);

                dbCommand.Connection.Open();
                // The try starts after Open, so the finally closes the connection on the
                // concurrency exception and on any error from ExecuteNonQuery or
                // GetBusinessBaseId. If Open itself throws, no connection is open to close.
                try
                {

                intRecordAffected = dbCommand.ExecuteNonQuery();

                // A count of 0 is treated as an optimistic-concurrency failure, so the procedure
                // must not suppress row counts, for example with SET NOCOUNT ON.
                if (intRecordAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update serviceinvoicedetail as it has been updated by someone else");
                }

                // This replaces the row count with the saved id, so a successful Save returns the
                // id. It must run after ExecuteNonQuery, because output values are filled in only
                // once the command has run.
                intRecordAffected = Helpers.GetBusinessBaseId(dbCommand);

                }
                finally
                {
                    dbCommand.Connection.Close();
                }
            }
            return intRecordAffected;
        }

        /// <summary>
        /// Returns true when the procedure reports at least one row affected.
        /// </summary>
        public static bool Delete(int id)
        {
            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();

                // ExecuteNonQuery returns -1 when the procedure suppresses row counts, and Delete
                // would then return false even if the row is gone.
                intRecordAffected = dbCommand.ExecuteNonQuery();

                dbCommand.Connection.Close();
            }

            return (intRecordAffected > 0);
        }

        /// <summary>
        /// No column is checked for DBNull. A NULL in any mapped column, including wac_no and the
        /// accomplishment text, makes this throw.
        /// </summary>
        private static ServiceInvoiceDetail FillDataRecord(IDataRecord myDataRecord)
        {
            ServiceInvoiceDetail myServiceInvoiceDetail = new ServiceInvoiceDetail();

            // Each column is found by name through GetOrdinal, so the column order in the result
            // does not matter. A renamed or missing column throws IndexOutOfRangeException.
            myServiceInvoiceDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myServiceInvoiceDetail.mServiceInvoiceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("service_invoice_id"));
            myServiceInvoiceDetail.mWorkAccomplishmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("work_accomplishment_id"));
            myServiceInvoiceDetail.mGrossAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("gross_amount"));
            myServiceInvoiceDetail.mNetOfRecoupment = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_recoupment"));
            myServiceInvoiceDetail.mNetOfVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            myServiceInvoiceDetail.mDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
            myServiceInvoiceDetail.mNetOfDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_discount"));
            myServiceInvoiceDetail.mVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            myServiceInvoiceDetail.mRetention = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("retention"));
            myServiceInvoiceDetail.mRecoupment = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("recoupment"));
            myServiceInvoiceDetail.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myServiceInvoiceDetail.mEwt = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ewt"));
            myServiceInvoiceDetail.mNetAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_amount"));
            myServiceInvoiceDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // wac_no, accomplishment_description and accomplishment_period are only read here.
            // Save sends none of these values, so changing them on the object does not reach the
            // database.
            myServiceInvoiceDetail.mWacNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("wac_no"));
            myServiceInvoiceDetail.mAccomplishmentDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_description"));
            myServiceInvoiceDetail.mAccomplishmentPeriod = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_period"));

            return myServiceInvoiceDetail;
        }

    }
}
