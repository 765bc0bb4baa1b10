/*
 * Does for budget request detail lines what BudgetRequestDB does for their header: it loads one
 * line or all lines of a request, counts them, saves one and deletes one. Each static method
 * builds a command from AppConfiguration.CreateCommand, opens its connection for a single
 * execution and closes it again. Rows become BudgetRequestDetail objects through FillDataRecord.
 * Lines are tied to their parent only by mBudgetRequestId, which is the one filter that GetList
 * and SelectCountForGetList send.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using System.Text;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static and stateless, like the header class; nothing is kept between calls.
    /// </summary>
    public class BudgetRequestDetailDB
    {
        #region Load methods
        /// <summary>
        /// Returns the detail line with the given id, or null when the procedure yields no row;
        /// only the first row is mapped.
        /// </summary>
        public static BudgetRequestDetail GetItem(int budgetrequestdetailId)
        {
            BudgetRequestDetail myBudgetRequestDetail = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDetailSelectSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", budgetrequestdetailId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        myBudgetRequestDetail = FillDataRecord(myReader);
                    }
                    myReader.Close();
                }
                myCommand.Connection.Close();
            }

            return myBudgetRequestDetail;
        }

        /// <summary>
        /// Lists the lines of one request. With no rows, the empty collection made at the top is
        /// returned, never null.
        /// </summary>
        public static BudgetRequestDetailCollection GetList(BudgetRequestDetailCriteria budgetrequestdetailCriteria)
        {
            BudgetRequestDetailCollection myBudgetRequestDetailCollection = new BudgetRequestDetailCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDetailSearchList";

                // Only the parent request id is sent; details have no date or user filters.
                Helpers.CreateParameter(myCommand, DbType.Int32, "@budget_request_id", budgetrequestdetailCriteria.mBudgetRequestId);

                myCommand.Connection.Open();
                using (DbDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.HasRows)
                    {
                        myBudgetRequestDetailCollection = new BudgetRequestDetailCollection();
                        while (myReader.Read())
                        {
                            myBudgetRequestDetailCollection.Add(FillDataRecord(myReader));
                        }
                        myReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return myBudgetRequestDetailCollection;
        }

        //no pagin
        public static int SelectCountForGetList(BudgetRequestDetail budgetrequestdetailCriteria)
        {
            // Takes a BudgetRequestDetail rather than the criteria type but reads only its
            // mBudgetRequestId. It calls the same search procedure as GetList and takes the total
            // from @record_count; the final cast throws if that parameter comes back as DBNull.
            int budgetrequestdetailCount;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDetailSearchList";

                // Seeded with 0 and marked InputOutput so the procedure can write the total into
                // it.
                DbParameter outputParameter = myCommand.CreateParameter();
                outputParameter.DbType = DbType.Int32;
                outputParameter.Direction = ParameterDirection.InputOutput;
                outputParameter.ParameterName = "@record_count";
                outputParameter.Value = 0;
                myCommand.Parameters.Add(outputParameter);

                Helpers.CreateParameter(myCommand, DbType.Int32, "@budget_request_id", budgetrequestdetailCriteria.mBudgetRequestId);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                budgetrequestdetailCount = (int)myCommand.Parameters["@record_count"].Value;
            }

            return budgetrequestdetailCount;
        }

        /// <summary>
        /// Inserts or updates one line and returns the id read back by Helpers.GetBusinessBaseId.
        /// If zero rows are affected, it closes the connection and raises DBConcurrencyException.
        /// </summary>
        public static int Save(BudgetRequestDetail myBudgetRequestDetail)
        {
            int id = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDetailInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@budget_request_id", myBudgetRequestDetail.mBudgetRequestId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@product_id", myBudgetRequestDetail.mProductId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@item_no", myBudgetRequestDetail.mItemNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@ref_no", myBudgetRequestDetail.mRefNo);
                Helpers.CreateParameter(myCommand, DbType.String, "@budget_allocation", myBudgetRequestDetail.mBudgetAllocation);
                Helpers.CreateParameter(myCommand, DbType.String, "@budget_period", myBudgetRequestDetail.mBudgetPeriod);
                // DateTime.MinValue already has no time part, so comparing against its Date is the
                // same as comparing against MinValue. An unset period date leaves its parameter
                // off the command rather than sending null.
                if(myBudgetRequestDetail.mStartDate != DateTime.MinValue.Date) Helpers.CreateParameter(myCommand, DbType.DateTime, "@start_date", myBudgetRequestDetail.mStartDate);
                if (myBudgetRequestDetail.mEndDate != DateTime.MinValue.Date) Helpers.CreateParameter(myCommand, DbType.DateTime, "@end_date", myBudgetRequestDetail.mEndDate);
                // The amount is sent as Decimal, matching the GetDecimal used when it is read
                // back.
                Helpers.CreateParameter(myCommand, DbType.Decimal, "@amount_requested", myBudgetRequestDetail.mAmountRequested);
                Helpers.CreateParameter(myCommand, DbType.String, "@description", myBudgetRequestDetail.mDescription);
                // The shared save parameters are added last, after all line fields and before the
                // connection opens.
                Helpers.SetSaveParameters(myCommand, myBudgetRequestDetail);


                myCommand.Connection.Open();
                int rowAffected = myCommand.ExecuteNonQuery();

                if (rowAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update budgetrequestdetail as it has been updated by someone else");
                }

                id = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }

            return id;
        }
        #endregion Save params

        #region Delete methods
        /// <summary>
        /// Returns true when the delete procedure reports any affected row and false when it
        /// reports none; unlike Save, zero rows does not throw.
        /// </summary>
        public static bool Delete(int id)
        {
            int result = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "syBa_spBudgetRequestDetailDeleteSingleItem";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return result > 0;
        }
        #endregion Delete methods

        #region Fill Methods
        /// <summary>
        /// Maps one row by column name; GetOrdinal throws if a column is missing. Every column,
        /// including start_date and end_date, is read without a null check, so each must be
        /// non-null.
        /// </summary>
        private static BudgetRequestDetail FillDataRecord(IDataRecord myDataRecord)
        {
            BudgetRequestDetail myBudgetRequestDetail = new BudgetRequestDetail();

            myBudgetRequestDetail.mId= myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myBudgetRequestDetail.mBudgetRequestId= myDataRecord.GetInt32(myDataRecord.GetOrdinal("budget_request_id"));
            myBudgetRequestDetail.mProductId= myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));
            myBudgetRequestDetail.mItemNo= myDataRecord.GetInt32(myDataRecord.GetOrdinal("item_no"));
            myBudgetRequestDetail.mRefNo = myDataRecord.GetString(myDataRecord.GetOrdinal("ref_no"));
            myBudgetRequestDetail.mBudgetAllocation = myDataRecord.GetString(myDataRecord.GetOrdinal("budget_allocation"));
            myBudgetRequestDetail.mBudgetPeriod = myDataRecord.GetString(myDataRecord.GetOrdinal("budget_period"));
            myBudgetRequestDetail.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
            myBudgetRequestDetail.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
            myBudgetRequestDetail.mAmountRequested = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("amount_requested"));
            myBudgetRequestDetail.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myBudgetRequestDetail.mDescription= myDataRecord.GetString(myDataRecord.GetOrdinal("description"));

            return myBudgetRequestDetail;
        }
        #endregion Fill Methods
    }
}
