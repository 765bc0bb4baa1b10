/*
 * Reads and writes BIRPrefixNo records through stored procedures. Each public method creates its
 * own command from AppConfiguration, opens that command's connection, runs one procedure and
 * closes it again, so calls share no connection or state. GetItem and GetList both turn rows into
 * entities through FillDataRecord. Save validates the entity before building any command, and
 * afterwards copies the concurrency id read from the executed command back onto the entity. Two
 * further methods return fixed in-memory lists of prefix choices and never touch the database.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Every member is static and the class declares no fields, so each call stands alone and may
    /// be made in any order.
    /// </summary>
    public class BIRPrefixNoDB
    {
        /// <summary>
        /// Uses id as criteria and retrieves a single item from database
        /// </summary>
        /// <param name="birprefixnoId">int</param>
        /// <returns>BIRPrefixNo</returns>
        public static BIRPrefixNo GetItem(int birprefixnoId)
        {
            // Stays null when the procedure returns no row, so a caller asking for an unknown id
            // gets null rather than an exception.
            BIRPrefixNo myBIRPrefixNo = null;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spBIRPrefixNoSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", birprefixnoId);

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    // Only the first row is mapped; any further rows the procedure returns are
                    // ignored.
                    if (dataReader.Read())
                    {
                        myBIRPrefixNo = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return myBIRPrefixNo;
        }

        /// <summary>
        /// Uses BIRPrefixNoCriteria collection and retrieves a list of BIRPrefixNo from database
        /// </summary>
        /// <param name="birprefixnoCriteria">BIRPrefixNoCriteria</param>
        /// <returns>BIRPrefixNoCollection</returns>
        public static BIRPrefixNoCollection GetList(BIRPrefixNoCriteria birprefixnoCriteria)
        {
            // Created before the query runs, so an empty result yields an empty collection, never
            // null.
            BIRPrefixNoCollection myBIRPrefixNoCollection = new BIRPrefixNoCollection();

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spBIRPrefixNoSearchList";

                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {

                    // The mapping loop runs only when rows exist; on an empty result the using
                    // block still disposes the reader.
                    if (dataReader.HasRows)
                    {
                        myBIRPrefixNoCollection = new BIRPrefixNoCollection();
                        while (dataReader.Read())
                        {
                            myBIRPrefixNoCollection.Add(FillDataRecord(dataReader));
                        }

                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myBIRPrefixNoCollection;
        }

        /// <summary>
        /// Uses BIRPrefixNoCriteria to retrieve the exact number of records that WOULD be retireved if we would call the GetList()
        /// </summary>
        /// <param name="birprefixnoCriteria">BIRPrefixNoCriteria</param>
        /// <returns>System.Int32</returns>
        public static int SelectCountForGetList(BIRPrefixNoCriteria birprefixnoCriteria)
        {
            using (DbCommand command = AppConfiguration.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "qaQt_spBIRPrefixNoSearchList";
                // The count comes back through this InputOutput parameter rather than a result
                // set, which is why ExecuteNonQuery is enough; the parameter is sent with an
                // initial value of 0.
                DbParameter myParamater = command.CreateParameter();
                myParamater.DbType = DbType.Int32;
                myParamater.Direction = ParameterDirection.InputOutput;
                myParamater.ParameterName = "@record_count";
                myParamater.Value = 0;
                command.Parameters.Add(myParamater);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();

                // The value is read after the connection is closed, which works because it is held
                // on the parameter object once execution ends; the unboxing cast needs a boxed
                // int, so a DBNull here would throw.
                return (int)command.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Saves a single BIRPrefixNo object to the database
        /// </summary>
        /// <param name="myBIRPrefixNo">BIRPrefixNo</param>

        public static int Save(BIRPrefixNo myBIRPrefixNo)
        {
            // Validation happens before any command is built, so an invalid entity never opens a
            // connection.
            if (!myBIRPrefixNo.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a birprefixno in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            int birprefixnoId = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spBIRPrefixNoInsertUpdateSingleItem";
                // The DbTypes used here, Boolean and Int64, match the getters FillDataRecord uses
                // for the same columns, so a value saved and read back keeps its type.
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@doc_type", myBIRPrefixNo.mDocType);
                Helpers.CreateParameter(myCommand, DbType.String, "@module_prefix", myBIRPrefixNo.mModulePrefix);
                Helpers.CreateParameter(myCommand, DbType.Int64, "@pad_left_value", myBIRPrefixNo.mPadLeftValue);
                Helpers.CreateParameter(myCommand, DbType.Int64, "@start_number", myBIRPrefixNo.mStartNumber);
                Helpers.CreateParameter(myCommand, DbType.Int64, "@end_number", myBIRPrefixNo.mEndNumber);
                Helpers.CreateParameter(myCommand, DbType.String, "@instance_number", myBIRPrefixNo.mInstanceNumber);
                Helpers.CreateParameter(myCommand, DbType.Boolean, "@state", myBIRPrefixNo.mState);
                Helpers.SetSaveParameters(myCommand, myBIRPrefixNo);

                myCommand.Connection.Open();
                int recordsAffected = myCommand.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict instead of a silent
                // no-op. The connection is closed explicitly before throwing because disposing the
                // command at the end of the using block does not by itself close it.
                if (recordsAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException("Can't update birprefixno as it has been updated by someone else");
                }

                // Both values are read from the command after it has run; the concurrency id is
                // stored on the entity, and the id becomes Save's return value.
                myBIRPrefixNo.mConcurrencyId = (byte[])Helpers.GetConcurrencyId(myCommand);
                birprefixnoId = Helpers.GetBusinessBaseId(myCommand);
                myCommand.Connection.Close();
            }
            return birprefixnoId;
        }

        /// <summary>
        /// Deletes a single BIRPrefixNo object from the database
        /// </summary>
        /// <param name="id">int</param>
        public static bool Delete(int id)
        {
            // Starts at 0, so the method returns true only when the procedure reports at least one
            // affected row; deleting an id that does not exist returns false rather than throwing.
            int recordsAffected = 0;

            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spBIRPrefixNoDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                recordsAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return recordsAffected > 0;

        }

        /// <summary>
        ///Fills a single BIRPrefixNo object 
        /// </summary>
        /// <param name="myDataRecord">IDataRecord</param>
        private static BIRPrefixNo FillDataRecord(IDataRecord myDataRecord)
        {

            // Columns are located by name with GetOrdinal, so their order in the result does not
            // matter, but every named column must be present. A NULL in any of them makes the
            // typed getter throw.
            BIRPrefixNo myBIRPrefixNo = new BIRPrefixNo();
            myBIRPrefixNo.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myBIRPrefixNo.mDateCreated = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("date_created"));
            myBIRPrefixNo.mDocType = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("doc_type"));
            // The display name is derived rather than read: a true doc_type gives "W. Conversion"
            // and a false one is overwritten to "W.O Conversion".
            myBIRPrefixNo.mDocTypeName = "W. Conversion";
            if (myBIRPrefixNo.mDocType == false)
                myBIRPrefixNo.mDocTypeName = "W.O Conversion";

            myBIRPrefixNo.mModulePrefix = myDataRecord.GetString(myDataRecord.GetOrdinal("module_prefix"));
            myBIRPrefixNo.mPadLeftValue = myDataRecord.GetInt64(myDataRecord.GetOrdinal("pad_left_value"));
            myBIRPrefixNo.mStartNumber = myDataRecord.GetInt64(myDataRecord.GetOrdinal("start_number"));
            myBIRPrefixNo.mEndNumber = myDataRecord.GetInt64(myDataRecord.GetOrdinal("end_number"));
            myBIRPrefixNo.mInstanceNumber = myDataRecord.GetString(myDataRecord.GetOrdinal("instance_number"));
            myBIRPrefixNo.mState = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("state"));

            myBIRPrefixNo.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // concurrency_id is taken as a raw byte array through GetValue and a cast, and kept on
            // the entity alongside its other fields.
            myBIRPrefixNo.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));

            return myBIRPrefixNo;
        }

        
        /// <summary>
        /// Builds a new list on every call, so a caller may change it freely. Each entry sets only
        /// mDocTypeName and mModulePrefix, for example "Payment Voucher" with "PV", and leaves
        /// every other field as the constructor sets it.
        /// </summary>
        public static List<BIRPrefixNo> GetListModuleType()
        {
            List<BIRPrefixNo> listBirPrefix = new List<BIRPrefixNo>(); 
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Accounts Payable", mModulePrefix = "AP" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Accounts Receivable", mModulePrefix = "AR" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Payment Voucher", mModulePrefix = "PV" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Cash Receipt Voucher", mModulePrefix = "CRV" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "General Journal", mModulePrefix = "GJ" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Petty Cash Book", mModulePrefix = "PCV" });
            return listBirPrefix;
         } 

        /// <summary>
        /// Follows the same pattern as GetListModuleType for four statement entries, with the
        /// statement name carried in mDocTypeName and its short code in mModulePrefix.
        /// </summary>
        public static List<BIRPrefixNo> GetListFsSettings()
        {
            List<BIRPrefixNo> listBirPrefix = new List<BIRPrefixNo>(); 
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Cost of Sales", mModulePrefix = "COS" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Cash Flows", mModulePrefix = "CF" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Income Statement", mModulePrefix = "IS" });
            listBirPrefix.Add(new BIRPrefixNo() { mDocTypeName = "Balance Sheet", mModulePrefix = "BS" });
            return listBirPrefix;
         }
    }
}
