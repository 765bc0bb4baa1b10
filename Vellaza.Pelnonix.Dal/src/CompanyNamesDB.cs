/*
 * Handles database access for company records and also two currency lookups: a list of currencies
 * and a rate from a scalar SQL function. Each method builds its own command from AppConfiguration,
 * opens the connection, runs one procedure or query, then closes the connection, so calls share no
 * state. FillDataRecord maps the full company row, while FillDataRecordCurrency fills only id and
 * name for the currency list. Save validates the entity, sends every field plus the shared save
 * parameters, and writes the new concurrency token back onto the entity for the next save.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System;
using System.Data;
using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
	public class CompanyNamesDB
	{
		/// <summary>
		/// Gets a rate by calling the scalar function dbo.qaQt_fnGetPhpRate in a parameterised text
		/// command, passing the source currency id and the date.
		/// </summary>
		public static double GetListCurrencyRate(int from_currency_by_id,DateTime date)
		{
			double result = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.Text;
				myCommand.CommandText = "SELECT dbo.qaQt_fnGetPhpRate(@from_currency_by_id,@date)";
				Helpers.CreateParameter(myCommand, DbType.Int32, "@from_currency_by_id",from_currency_by_id);
				Helpers.CreateParameter(myCommand, DbType.Date, "@date", date);
				myCommand.Connection.Open();
				// Unboxing with (double) succeeds only when the function returns a double value; a
				// NULL or any other type makes the cast throw.
				result = (double)myCommand.ExecuteScalar();
				myCommand.Connection.Close();
			}
			return result;
		}
		/// <summary>
		/// Uses the currency search procedure but maps rows with FillDataRecordCurrency, so each
		/// returned CompanyNames carries only an id and a name. No matches give an empty
		/// collection.
		/// </summary>
		public static CompanyNamesCollection GetListCurrency(CompanyNamesCriteria companynamesCriteria)
		{
			Vellaza.Pelnonix.BusinessEntities.CompanyNamesCollection result = new Vellaza.Pelnonix.BusinessEntities.CompanyNamesCollection();
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCurrencySearchList";
				myCommand.Connection.Open();
				using (DbDataReader myDataReader = myCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						result = new CompanyNamesCollection();
						while (myDataReader.Read())
						{
							result.Add(CompanyNamesDB.FillDataRecordCurrency(myDataReader));
						}
						myDataReader.Close();
					}
				}
				myCommand.Connection.Close();
			}
			return result;
		}
		/// <summary>
		/// Returns null when no row matches the id; otherwise the first row is mapped with
		/// FillDataRecord.
		/// </summary>
		public static CompanyNames GetItem(int companynamesId)
		{
			CompanyNames result = null;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCompanyNamesSelectSingleItem";
				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", companynamesId);
				myCommand.Connection.Open();
				using (DbDataReader myDataReader = myCommand.ExecuteReader())
				{
					if (myDataReader.Read())
					{
						result = CompanyNamesDB.FillDataRecord(myDataReader);
					}
					myDataReader.Close();
				}
				myCommand.Connection.Close();
			}
			return result;
		}
		/// <summary>
		/// Returns an empty collection, not null, when the procedure yields no rows.
		/// </summary>
		public static CompanyNamesCollection GetList(CompanyNamesCriteria companynamesCriteria)
		{
			CompanyNamesCollection result = new CompanyNamesCollection();
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCompanyNamesSearchList";
				myCommand.Connection.Open();
				using (DbDataReader myDataReader = myCommand.ExecuteReader())
				{
					if (myDataReader.HasRows)
					{
						result = new CompanyNamesCollection();
						while (myDataReader.Read())
						{
							result.Add(CompanyNamesDB.FillDataRecord(myDataReader));
						}
						myDataReader.Close();
					}
				}
				myCommand.Connection.Close();
			}
			return result;
		}
		public static int SelectCountForGetList(CompanyNamesCriteria companynamesCriteria)
		{
			int result;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCompanyNamesSearchList";
				DbParameter myParam = myCommand.CreateParameter();
				myParam.DbType = DbType.Int32;
				myParam.Direction = ParameterDirection.InputOutput;
				myParam.ParameterName = "@record_count";
				myParam.Value = 0;
				myCommand.Parameters.Add(myParam);
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
				result = (int)myCommand.Parameters["@record_count"].Value;
			}
			return result;
		}
		public static int Save(CompanyNames myCompanyNames)
		{
			// Validation runs before any database work, so an invalid entity never reaches the
			// procedure.
			if (!myCompanyNames.Validate())
			{
				throw new Vellaza.Pelnonix.Validation.InvalidSaveOperationException("Can't save a companynames in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int result = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCompanyNamesInsertUpdateSingleItem";
				Helpers.CreateParameter(myCommand, DbType.String, "@code", myCompanyNames.mCode);
				Helpers.CreateParameter(myCommand, DbType.String, "@name", myCompanyNames.mName);
				// The two header images are sent as binary; FillDataRecord lets them be null when
				// read back.
				Helpers.CreateParameter(myCommand, DbType.Binary, "@header_report", myCompanyNames.mHeaderReport);
				Helpers.CreateParameter(myCommand, DbType.Binary, "@header_report2", myCompanyNames.mHeaderReport2);
				Helpers.CreateParameter(myCommand, DbType.String, "@report_name", myCompanyNames.mReportName);
				Helpers.CreateParameter(myCommand, DbType.String, "@report_address", myCompanyNames.mReportAddress);
				Helpers.CreateParameter(myCommand, DbType.String, "@report_tin_no", myCompanyNames.mReportTinNo);
				Helpers.CreateParameter(myCommand, DbType.String, "@report_contact_no", myCompanyNames.mReportContactNo);
				Helpers.CreateParameter(myCommand, DbType.String, "@hmap", myCompanyNames.mHmap);
				Helpers.CreateParameter(myCommand, DbType.String, "@dmap", myCompanyNames.mDmap);
				Helpers.CreateParameter(myCommand, DbType.String, "@rdo", myCompanyNames.mRdo);
				Helpers.CreateParameter(myCommand, DbType.String, "@cmap", myCompanyNames.mCmap);
				Helpers.CreateParameter(myCommand, DbType.String, "@registered_address", myCompanyNames.mRegisteredAddress);
				Helpers.CreateParameter(myCommand, DbType.String, "@registered_zipcode", myCompanyNames.mRegisteredZipcode);
				Helpers.CreateParameter(myCommand, DbType.Boolean, "@required_bank", myCompanyNames.mRequiredBank);
				Helpers.CreateParameter(myCommand, DbType.Int32, "@currency_id", myCompanyNames.mCurrencyId);
				Helpers.CreateParameter(myCommand, DbType.Boolean, "@auto_ap_approved_rr", myCompanyNames.mAutoApApprovedRr);
				// Adds the parameters shared by all saves; GetConcurrencyId and GetBusinessBaseId
				// read them after execution.
				Helpers.SetSaveParameters(myCommand, myCompanyNames);
				myCommand.Connection.Open();
				int rowAffected = myCommand.ExecuteNonQuery();
				// Zero affected rows is treated as a concurrency conflict: the connection is
				// closed and a DBConcurrencyException is thrown instead of returning an id.
				if (rowAffected == 0)
				{
					myCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update companynames as it has been updated by someone else");
				}
				// Stores the token returned by the procedure on the entity so that the next Save
				// sends the current value; the returned int is the id from GetBusinessBaseId.
				myCompanyNames.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
				result = Helpers.GetBusinessBaseId(myCommand);
				myCommand.Connection.Close();
			}
			return result;
		}
		public static bool Delete(int id)
		{
			int results = 0;
			using (DbCommand myCommand = AppConfiguration.CreateCommand())
			{
				myCommand.CommandType = CommandType.StoredProcedure;
				myCommand.CommandText = "qaQt_spCompanyNamesDeleteSingleItem";
				Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
				myCommand.Connection.Open();
				results = myCommand.ExecuteNonQuery();
				myCommand.Connection.Close();
			}
			// True only when the procedure reports at least one deleted row; an unknown id gives
			// false.
			return results > 0;
		}
		/// <summary>
		/// Maps a full company row by column name. The two header image columns are the only ones
		/// checked for DBNull; the others are read with typed getters that throw on NULL, so those
		/// columns must be non-null.
		/// </summary>
		private static CompanyNames FillDataRecord(IDataRecord myDataRecord)
		{
			CompanyNames myCompanyNames = new CompanyNames();
			myCompanyNames.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myCompanyNames.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
			myCompanyNames.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			myCompanyNames.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			myCompanyNames.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
			// The name indexer returns DBNull.Value for a NULL column, which is mapped to a null
			// array rather than cast to byte[].
			if(myDataRecord["header_report"] != DBNull.Value)
				myCompanyNames.mHeaderReport = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("header_report"));
			else
				myCompanyNames.mHeaderReport = null;
			if (myDataRecord["header_report2"] != DBNull.Value)
				myCompanyNames.mHeaderReport2 = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("header_report2"));
			else
				myCompanyNames.mHeaderReport2 = null;
			myCompanyNames.mReportName = myDataRecord.GetString(myDataRecord.GetOrdinal("report_name"));
			myCompanyNames.mReportAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("report_address"));
			myCompanyNames.mReportTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("report_tin_no"));
			myCompanyNames.mReportContactNo = myDataRecord.GetString(myDataRecord.GetOrdinal("report_contact_no"));
			myCompanyNames.mHmap = myDataRecord.GetString(myDataRecord.GetOrdinal("hmap"));
			myCompanyNames.mDmap = myDataRecord.GetString(myDataRecord.GetOrdinal("dmap"));
			myCompanyNames.mRdo = myDataRecord.GetString(myDataRecord.GetOrdinal("rdo"));
			myCompanyNames.mCmap = myDataRecord.GetString(myDataRecord.GetOrdinal("cmap"));
			myCompanyNames.mRegisteredAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("registered_address"));
			myCompanyNames.mRegisteredZipcode = myDataRecord.GetString(myDataRecord.GetOrdinal("registered_zipcode"));
			myCompanyNames.mRequiredBank = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("required_bank"));
			myCompanyNames.mCurrencyId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("currency_id"));
			myCompanyNames.mAutoApApprovedRr = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("auto_ap_approved_rr"));
			return myCompanyNames;
		}
		/// <summary>
		/// Fills only id and name for the currency list; every other field keeps the default set by
		/// the CompanyNames constructor.
		/// </summary>
		private static CompanyNames FillDataRecordCurrency(IDataRecord myDataRecord)
		{
			CompanyNames myCompanyNames = new CompanyNames();
			myCompanyNames.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			myCompanyNames.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			return myCompanyNames;
		}
	}
}
