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

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", serviceinvoicedetailCriteria.ServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoicedetailCriteria.Id);

                dbCommand.Connection.Open();

                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        serviceinvoicedetailCollection = new ServiceInvoiceDetailCollection();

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

                DbParameter objparam = dbCommand.CreateParameter();
                objparam.DbType = DbType.Int32;
                objparam.Direction = ParameterDirection.InputOutput;
                objparam.ParameterName = "@record_count";
                // The InputOutput parameter is seeded with 0 because it is also sent as input.
                objparam.Value = 0;
                dbCommand.Parameters.Add(objparam);

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", serviceinvoicedetailCriteria.ServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", serviceinvoicedetailCriteria.Id);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates one line, then returns the id read back by GetBusinessBaseId, not the
        /// affected row count.
        /// </summary>
        public static int Save(ServiceInvoiceDetail myServiceInvoiceDetail)
        {
            int intRecordAffected = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spServiceInvoiceDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@service_invoice_id", myServiceInvoiceDetail.ServiceInvoiceId);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@work_accomplishment_id", myServiceInvoiceDetail.WorkAccomplishmentId);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@gross_amount", myServiceInvoiceDetail.GrossAmount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_recoupment", myServiceInvoiceDetail.NetOfRecoupment);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_vat", myServiceInvoiceDetail.NetOfVat);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@discount", myServiceInvoiceDetail.Discount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_of_discount", myServiceInvoiceDetail.NetOfDiscount);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@vat", myServiceInvoiceDetail.Vat);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@retention", myServiceInvoiceDetail.Retention);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@recoupment", myServiceInvoiceDetail.Recoupment);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@atc_code_id", myServiceInvoiceDetail.AtcCodeId);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@ewt", myServiceInvoiceDetail.Ewt);
                Helpers.CreateParameter(dbCommand, DbType.Decimal, "@net_amount", myServiceInvoiceDetail.NetAmount);

                // Adds the shared entity parameters that GetBusinessBaseId reads after execution.
                Helpers.SetSaveParameters(dbCommand, myServiceInvoiceDetail);

                dbCommand.Connection.Open();

                intRecordAffected = dbCommand.ExecuteNonQuery();

                // A count of 0 is treated as an optimistic-concurrency failure, so the procedure
                // must not suppress row counts, for example with SET NOCOUNT ON.
                if (intRecordAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update serviceinvoicedetail as it has been updated by someone else");
                }

                intRecordAffected = Helpers.GetBusinessBaseId(dbCommand);

                dbCommand.Connection.Close();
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

            myServiceInvoiceDetail.Id = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myServiceInvoiceDetail.ServiceInvoiceId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("service_invoice_id"));
            myServiceInvoiceDetail.WorkAccomplishmentId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("work_accomplishment_id"));
            myServiceInvoiceDetail.GrossAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("gross_amount"));
            myServiceInvoiceDetail.NetOfRecoupment = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_recoupment"));
            myServiceInvoiceDetail.NetOfVat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_vat"));
            myServiceInvoiceDetail.Discount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("discount"));
            myServiceInvoiceDetail.NetOfDiscount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_of_discount"));
            myServiceInvoiceDetail.Vat = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("vat"));
            myServiceInvoiceDetail.Retention = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("retention"));
            myServiceInvoiceDetail.Recoupment = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("recoupment"));
            myServiceInvoiceDetail.AtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
            myServiceInvoiceDetail.Ewt = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("ewt"));
            myServiceInvoiceDetail.NetAmount = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("net_amount"));
            myServiceInvoiceDetail.Disable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myServiceInvoiceDetail.WacNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("wac_no"));
            myServiceInvoiceDetail.AccomplishmentDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_description"));
            myServiceInvoiceDetail.AccomplishmentPeriod = myDataRecord.GetString(myDataRecord.GetOrdinal("accomplishment_period"));

            return myServiceInvoiceDetail;
        }

    }
}
