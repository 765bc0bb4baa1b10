/*
 * Loads, searches, counts, saves, deletes and disables landed cost detail rows, with each result
 * row mapped into a LandedCostDetail. Every public method builds its own command from
 * AppConfiguration, opens the connection for that one call, runs a stored procedure or a single
 * text statement, and closes the connection before the using block disposes the command. No state
 * is kept between calls. GetItem and GetList both pass rows through FillDataRecord, so the single
 * item procedure and the search procedure must return the same named columns. Save treats a zero
 * affected row count as a concurrency conflict, while Delete and DeleteFromLandedCost turn the row
 * count into a Boolean.
 */
using System;
using System.Data;
using System.Data.Common;

using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// All members are static and the class declares no fields, so callers use it without an
    /// instance and nothing carries over from one call to the next.
    /// </summary>
    public class LandedCostDetailDB
    {
        /// <summary>
        /// Gets a LandedCostDetail with the id landedcostdetailId
        /// </summary>
        /// <param name="landedcostdetailId">The id of the LandedCostDetail</param>
        /// <returns>LandedCostDetail</returns>
        public static LandedCostDetail GetItem(Int32 landedcostdetailId)
        {
            // Stays null when the procedure returns no row, which is how a caller learns that no
            // detail has this id.
            LandedCostDetail myLandedCostDetail = null;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spLandedCostDetailSelectSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", landedcostdetailId);

                myDbCommand.Connection.Open();
                using (IDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns are
                    // ignored.
                    if (myDataReader.Read())
                    {
                        myLandedCostDetail = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }
                myDbCommand.Connection.Close();
            }
            return myLandedCostDetail;
        }


        /// <summary>
        /// Gets LandedCostDetailCollection collection
        /// </summary>
        /// <param name="landedcostdetailCriteria">Search criteria</param>
        /// <returns>LandedCostDetailCollection collection</returns>
        public static LandedCostDetailCollection GetList(LandedCostDetailCriteria landedcostdetailCriteria)
        {
            // Starting from an empty collection means a search with no matches returns an empty
            // collection, never null.
            LandedCostDetailCollection myLandedCostDetailCollection = new LandedCostDetailCollection();
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;

                myDbCommand.CommandText = "syBa_spLandedCostDetailSearchList";

                // Both criteria ids are always sent as Int32, with whatever value the criteria
                // object holds, including 0.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@landed_cost_id", landedcostdetailCriteria.mLandedCostId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@receiving_detail_id", landedcostdetailCriteria.mReceivingDetailId);		

                myDbCommand.Connection.Open();

                using (DbDataReader myDataReader = myDbCommand.ExecuteReader())
                {
                    // An empty result skips the loop. Otherwise each Read moves to the next row
                    // and FillDataRecord maps it into a new entity, so the collection keeps the
                    // procedure's row order.
                    if (myDataReader.HasRows)
                    {
                        myLandedCostDetailCollection = new LandedCostDetailCollection();
                        while (myDataReader.Read())
                        {
                            myLandedCostDetailCollection.Add(FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myDbCommand.Connection.Close();
            }
            return myLandedCostDetailCollection;
        }


        /// <summary>
        /// Get the number of total records that match the specified criteria (without paging)
        /// </summary>
        /// <param name="landedcostdetailCriteria">Search criteria</param>
        /// <returns>total number of records</returns>
        public static Int32 SelectCountForGetList(LandedCostDetailCriteria landedcostdetailCriteria)
        {
            // Calls the same search procedure with the same two criteria as GetList. It adds
            // @record_count so the procedure can hand back a total without any rows being read
            // here.
            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spLandedCostDetailSearchList";

                DbParameter parameter = myDbCommand.CreateParameter();
                parameter.DbType = DbType.Int32;
                // As InputOutput with a starting value of 0, the parameter goes in as 0 and comes
                // back holding whatever the procedure assigns to it; if the procedure leaves it
                // alone, the method returns 0.
                parameter.Direction = ParameterDirection.InputOutput;
                parameter.ParameterName = "@record_count";
                parameter.Value = 0;
                myDbCommand.Parameters.Add(parameter);

                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@landed_cost_id", landedcostdetailCriteria.mLandedCostId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@receiving_detail_id", landedcostdetailCriteria.mReceivingDetailId);		

                myDbCommand.Connection.Open();
                // Output parameter values are filled once the command has finished, and
                // ExecuteNonQuery leaves no reader open that would hold them back.
                myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();

                // The unboxing cast needs an Int32. If the procedure sets the parameter to NULL,
                // the value is DBNull and the cast throws InvalidCastException instead of
                // returning 0.
                return (Int32)myDbCommand.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a LandedCostDetail
        /// </summary>
        /// <param name="myLandedCostDetail">LandedCostDetail</param>
        /// <returns>The new landedcostdetail id or id if no insert was performed</returns>
        public static Int32 Save(LandedCostDetail myLandedCostDetail)
        {
            // Validation comes first, so an invalid entity throws InvalidSaveOperationException
            // before any command or connection is created.
            if (!myLandedCostDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a landedcostdetail in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            Int32 iLandedCostDetailId = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spLandedCostDetailInsertUpdateSingleItem";

                // Save sends ids, quantity and description but no product_name or unit_name; those
                // two fields are only ever filled when reading.
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@landed_cost_id", myLandedCostDetail.mLandedCostId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@receiving_detail_id", myLandedCostDetail.mReceivingDetailId);
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@product_id", myLandedCostDetail.mProductId);
                Helpers.CreateParameter(myDbCommand, DbType.Decimal, "@quantity", myLandedCostDetail.mQuantity);
                // A null description is sent as an empty string, so the column gets "" rather than
                // a database NULL. FillDataRecord's GetString on that column depends on it not
                // being NULL.
                Helpers.CreateParameter(myDbCommand, DbType.String, "@description", myLandedCostDetail.mDescription == null ? "" : myLandedCostDetail.mDescription);		
                // Helpers.SetSaveParameters adds further parameters taken from the entity. The id
                // that Helpers.GetBusinessBaseId reads later comes from this same command object.
                Helpers.SetSaveParameters(myDbCommand, myLandedCostDetail);

                myDbCommand.Connection.Open();

                // The result is the number of rows the procedure affected. A provider reports -1
                // when it gives no count, and -1 passes the zero check below.
                int iNumRows = myDbCommand.ExecuteNonQuery();

                // Zero affected rows is taken as a lost concurrent update: the connection is
                // closed first and DBConcurrencyException is thrown, so no id is returned.
                if (iNumRows == 0)
                {
                    myDbCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update landedcostdetail as it has been updated by someone else");
                }
                // Read after execution, so any value the procedure wrote back into the command is
                // available.
                iLandedCostDetailId = Helpers.GetBusinessBaseId(myDbCommand);
                myDbCommand.Connection.Close();
            }

            return iLandedCostDetailId;
        }


        /// <summary>
        /// Deletes a LandedCostDetail with the id id
        /// </summary>
        /// <param name="id">The id of the LandedCostDetail</param>
        /// <returns>The success of the operation</returns>
        public static Boolean Delete(Int32 id)
        {
            Int32 iNumRows = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.StoredProcedure;
                myDbCommand.CommandText = "syBa_spLandedCostDetailDeleteSingleItem";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@id", id);

                myDbCommand.Connection.Open();
                iNumRows = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            // Any positive count is success, so deleting an id that matches no row returns false
            // instead of throwing.
            return iNumRows > 0;
        }


        /// <summary>
        /// Disables the LandedCostDetails of the landed cost with the id landed_cost_id
        /// </summary>
        /// <param name="landed_cost_id">The id of the landed cost</param>
        /// <returns>The success of the operation</returns>
        public static Boolean DeleteFromLandedCost(Int32 landed_cost_id)
        {
            Int32 iNumRows = 0;

            using (DbCommand myDbCommand = AppConfiguration.CreateCommand())
            {
                myDbCommand.CommandType = CommandType.Text;
                // This is an inline UPDATE rather than a stored procedure. It sets disable = 1 on
                // every detail row of the landed cost and leaves the rows in the table, and the id
                // is bound as a parameter. Example: landed cost 7 with three detail rows gives
                // iNumRows 3 and true; a landed cost with none gives 0 and false.
                myDbCommand.CommandText = "UPDATE syBa_LandedCostDetail SET disable = 1 WHERE landed_cost_id = @landed_cost_id";
                Helpers.CreateParameter(myDbCommand, DbType.Int32, "@landed_cost_id", landed_cost_id);

                myDbCommand.Connection.Open();
                iNumRows = myDbCommand.ExecuteNonQuery();
                myDbCommand.Connection.Close();
            }

            return iNumRows > 0;
        }

        /// <summary>
        /// Fills a LandedCostDetail object with the datarecord.		
        /// </summary>
        /// <param name="myDataRecord">DataRecord containing LandedCostDetail</param>
        /// <returns>LandedCostDetail</returns>
        private static LandedCostDetail FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name through GetOrdinal, so their order in the result does not
            // matter, but a missing column makes GetOrdinal throw.
            LandedCostDetail myLandedCostDetail = new LandedCostDetail();
            // Each typed getter throws on a database NULL, so every column read here, including
            // product_name, unit_name and description, must come back with a value.
            myLandedCostDetail.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));		
            myLandedCostDetail.mLandedCostId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("landed_cost_id"));		
            myLandedCostDetail.mReceivingDetailId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("receiving_detail_id"));		
            myLandedCostDetail.mProductId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("product_id"));		
            // quantity is read as decimal, matching the DbType.Decimal parameter that Save sends.
            myLandedCostDetail.mQuantity = myDataRecord.GetDecimal(myDataRecord.GetOrdinal("quantity"));	
            myLandedCostDetail.mProductName = myDataRecord.GetString(myDataRecord.GetOrdinal("product_name"));
            myLandedCostDetail.mUnitName = myDataRecord.GetString(myDataRecord.GetOrdinal("unit_name"));
            myLandedCostDetail.mDescription = myDataRecord.GetString(myDataRecord.GetOrdinal("description"));

            return myLandedCostDetail;
        }
    }
}
