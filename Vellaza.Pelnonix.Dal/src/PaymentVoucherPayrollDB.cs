/*
 * Reads and maintains payroll-linked payment voucher rows through stored procedures, with three
 * row mappers for three result shapes. GetItem, GetList and Save work on stored voucher payroll
 * rows mapped by FillDataRecord. GetListPayrollList maps payroll setup rows with
 * FillDataRecordPayrollList, and GetListPayrollSetupEntry maps account lines with code, name and
 * debit/credit figures through FillDataRecordEntry, so the same PaymentVoucherPayroll type is
 * filled differently depending on the caller. Every method creates its own command and opens and
 * closes its own connection, and the class holds no shared state. Save is the only method here
 * that closes its connection in a finally block.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;

namespace Vellaza.Pelnonix.Dal
{
    public class PaymentVoucherPayrollDB
    {
        /// <summary>
        /// Returns the account entry lines for one payroll setup and payroll group, mapped by
        /// FillDataRecordEntry; when nothing matches, the result is an empty collection rather than
        /// null.
        /// </summary>
        public static PaymentVoucherPayrollCollection GetListPayrollSetupEntry(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria)
        {
            PaymentVoucherPayrollCollection paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollPayrollSetupEntry";

                // This procedure takes the setup id as @setup_id, while the search procedure below
                // takes it as @payroll_setup_id.
                Helpers.CreateParameter(cmd, DbType.Int32, "@setup_id", paymentvoucherpayrollCriteria.mPayrollSetupId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@group_payroll_id", paymentvoucherpayrollCriteria.mGroupPayrollId);
                
                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();
                        while (reader.Read())
                        {
                            paymentvoucherpayrollCollection.Add(FillDataRecordEntry(reader));
                        }
                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpayrollCollection;
        }

        /// <summary>
        /// Lists payroll setups without any filter parameters; each row becomes a
        /// PaymentVoucherPayroll through FillDataRecordPayrollList, which fills only the
        /// setup-related fields.
        /// </summary>
        public static PaymentVoucherPayrollCollection GetListPayrollList()
        {
            PaymentVoucherPayrollCollection paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollPayrollSetupList";

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();
                        while (reader.Read())
                        {
                            paymentvoucherpayrollCollection.Add(FillDataRecordPayrollList(reader));
                        }
                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpayrollCollection;
        }

        /// <summary>
        /// Returns the voucher payroll row with the given id, or null when the procedure returns no
        /// row; only the first row is mapped.
        /// </summary>
        public static PaymentVoucherPayroll GetItem(int paymentvoucherpayrollId)
        {
            PaymentVoucherPayroll paymentvoucherpayroll = null;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", paymentvoucherpayrollId);

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        paymentvoucherpayroll = FillDataRecord(reader);
                    }
                    reader.Close();
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpayroll;
        }


        /// <summary>
        /// Returns the stored voucher payroll rows for the criteria's setup id and group id, mapped
        /// by FillDataRecord; no matching rows gives an empty collection rather than null.
        /// </summary>
        public static PaymentVoucherPayrollCollection GetList(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria)
        {
            PaymentVoucherPayrollCollection paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollSearchList";
                Helpers.CreateParameter(cmd, DbType.Int32, "@payroll_setup_id", paymentvoucherpayrollCriteria.mPayrollSetupId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@group_payroll_id", paymentvoucherpayrollCriteria.mGroupPayrollId);

                cmd.Connection.Open();

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        paymentvoucherpayrollCollection = new PaymentVoucherPayrollCollection();
                        while (reader.Read())
                        {
                            paymentvoucherpayrollCollection.Add(FillDataRecord(reader));
                        }
                        reader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return paymentvoucherpayrollCollection;
        }

        public static int SelectCountForGetList(PaymentVoucherPayrollCriteria paymentvoucherpayrollCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollSearchList";

                DbParameter prmRecordCount = cmd.CreateParameter();
                prmRecordCount.DbType = DbType.Int32;
                prmRecordCount.Direction = ParameterDirection.InputOutput;
                prmRecordCount.ParameterName = "@record_count";
                // Starts at 0 because an InputOutput parameter travels into the procedure as well
                // as back out.
                prmRecordCount.Value = 0;
                cmd.Parameters.Add(prmRecordCount);
                Helpers.CreateParameter(cmd, DbType.Int32, "@payroll_setup_id", paymentvoucherpayrollCriteria.mPayrollSetupId);
                Helpers.CreateParameter(cmd, DbType.Int32, "@group_payroll_id", paymentvoucherpayrollCriteria.mGroupPayrollId);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The unboxing cast needs the procedure to return an int in @record_count.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates one voucher payroll row and returns the id the command reports;
        /// Validate must pass first, otherwise InvalidSaveOperationException is thrown before any
        /// database work.
        /// </summary>
        public static int Save(PaymentVoucherPayroll myPaymentVoucherPayroll)
        {
            if (!myPaymentVoucherPayroll.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save a paymentvoucherpayroll in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int? id = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollInsertUpdateSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@payroll_setup_id", myPaymentVoucherPayroll.mPayrollSetupId);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@start_date", myPaymentVoucherPayroll.mStartDate);
                Helpers.CreateParameter(cmd, DbType.DateTime, "@end_date", myPaymentVoucherPayroll.mEndDate);
                Helpers.CreateParameter(cmd, DbType.Int32, "@group_payroll_id", myPaymentVoucherPayroll.mGroupPayrollId);
                // The group name is sent along with the group id, so the name is saved with this
                // row as well as the id.
                Helpers.CreateParameter(cmd, DbType.String, "@group_payroll_id_name", myPaymentVoucherPayroll.mGroupPayrollIdName);
                // Helpers.SetSaveParameters adds further parameters from the entity;
                // GetConcurrencyId and GetBusinessBaseId later read their results from this
                // command.
                Helpers.SetSaveParameters(cmd, myPaymentVoucherPayroll);
                
                cmd.Connection.Open();
                // The finally block closes the connection whether the execute succeeds, throws, or
                // trips the concurrency check, so the throw below needs no close of its own.
                try
                {
                int rowAffected = cmd.ExecuteNonQuery();
                // Zero affected rows is reported as a concurrency conflict, and the entity's
                // concurrency id stays unchanged.
                if (rowAffected == 0)
                {
                    throw new DBConcurrencyException("Can't update paymentvoucherpayroll as it has been updated by someone else");
                }
                myPaymentVoucherPayroll.mConcurrencyId = Helpers.GetConcurrencyId(cmd);
                id = Helpers.GetBusinessBaseId(cmd);
                }
                finally
                {
                cmd.Connection.Close();
                }
            }

            // The cast from int? to int needs GetBusinessBaseId to have returned a value.
            return (int)id;

        }

        /// <summary>
        /// Returns true when the delete procedure reports at least one affected row; zero gives
        /// false.
        /// </summary>
        public static bool Delete(int id)
        {
            int rows = 0;

            // Get the database specific connection and command objects.
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "qaQt_spPaymentVoucherPayrollDeleteSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);
                
                cmd.Connection.Open();
                rows = cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            return (rows > 0);
        }
        /// <summary>
        /// Maps a stored voucher payroll row by column name, so every named column must be present,
        /// including the concurrency token; the typed getters are called without IsDBNull checks.
        /// </summary>
        private static PaymentVoucherPayroll FillDataRecord(IDataRecord myDataRecord)
        {
            PaymentVoucherPayroll paymentvoucherpayroll = new PaymentVoucherPayroll();
            paymentvoucherpayroll.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherpayroll.mPayrollSetupId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payroll_setup_id"));
            paymentvoucherpayroll.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
            paymentvoucherpayroll.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
            paymentvoucherpayroll.mGroupPayrollId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_payroll_id"));
            paymentvoucherpayroll.mGroupPayrollIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_payroll_id_name"));
            paymentvoucherpayroll.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            paymentvoucherpayroll.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            return paymentvoucherpayroll;
        }

        /// <summary>
        /// Maps a payroll setup row: its "id" column goes into mPayrollSetupId, not mId. As a
        /// result, mId, mDisable and mConcurrencyId are not filled by this mapper.
        /// </summary>
        private static PaymentVoucherPayroll FillDataRecordPayrollList(IDataRecord myDataRecord)
        {
            PaymentVoucherPayroll paymentvoucherpayroll = new PaymentVoucherPayroll();
            paymentvoucherpayroll.mPayrollSetupId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherpayroll.mStartDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("start_date"));
            paymentvoucherpayroll.mEndDate = myDataRecord.GetDateTime(myDataRecord.GetOrdinal("end_date"));
            paymentvoucherpayroll.mGroupPayrollId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("group_payroll_id"));
            paymentvoucherpayroll.mGroupPayrollIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("group_payroll_id_name"));
            return paymentvoucherpayroll;
        }

        /// <summary>
        /// Maps an account entry line whose debit and credit come straight from their own columns
        /// rather than being worked out from the amount. Remarks always start as an empty string,
        /// and no disable flag or concurrency id is read for these lines.
        /// </summary>
        private static PaymentVoucherPayroll FillDataRecordEntry(IDataRecord myDataRecord)
        {
            PaymentVoucherPayroll paymentvoucherpayroll = new PaymentVoucherPayroll();
            paymentvoucherpayroll.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            paymentvoucherpayroll.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            paymentvoucherpayroll.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            paymentvoucherpayroll.mNormalBalance = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("normal_balance"));
            paymentvoucherpayroll.mAmount = myDataRecord.GetDouble(myDataRecord.GetOrdinal("amount"));
            paymentvoucherpayroll.mDebit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("debit"));
            paymentvoucherpayroll.mCredit = myDataRecord.GetDouble(myDataRecord.GetOrdinal("credit"));
            paymentvoucherpayroll.mRemarks = string.Empty;
            return paymentvoucherpayroll;
        }
    }
}
