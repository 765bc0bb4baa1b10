/*
 * Maps personnel records between stored procedures and Personnel entities, covering contact, tax
 * and payment details and an optional signature image. GetList and SelectCountForGetList share one
 * search procedure and filter set, the count arriving through an output parameter. Save validates,
 * substitutes a placeholder for a missing tax number and detects lost updates by affected rows.
 * FillDataRecord tolerates a result without the signature column, so procedures may omit it. Each
 * method manages its own command and connection.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Dal
{
    public class PersonnelDB
    {
		public static Personnel GetItem(int personnelId)
		{
			// Stays null when no row matches.
			Personnel personnel = null;
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spPersonnelSelectSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", personnelId);

				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.Read()) personnel = FillDataRecord(dataDataReader);
					dataDataReader.Close();
				}
				dbCommand.Connection.Close();
			}
			return personnel;
		}
		
		public static PersonnelCollection GetList(PersonnelCriteria personnelCriteria)
		{
			// The collection is replaced only when rows exist, so no match gives an empty
			// collection rather than null.
			PersonnelCollection personnels = new PersonnelCollection();
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spPersonnelSearchList";
				// Criteria must not be null; name is sent only when non-empty, and @id is always
				// sent.
				if (!String.IsNullOrEmpty(personnelCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", personnelCriteria.mName);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", personnelCriteria.mId);
				dbCommand.Connection.Open();
				using (DbDataReader dataDataReader = dbCommand.ExecuteReader())
				{
					if (dataDataReader.HasRows)
					{
						personnels = new PersonnelCollection();
						while (dataDataReader.Read()) personnels.Add(FillDataRecord(dataDataReader));
						dataDataReader.Close();
					}
				}
				dbCommand.Connection.Close();
			}
			return personnels;
		}
		
		public static int SelectCountForGetList(PersonnelCriteria personnelCriteria)
		{
			// The same filters as GetList are added, so the count in @record_count matches what
			// GetList would return for that criteria.
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spPersonnelSearchList";
				DbParameter countParameter = dbCommand.CreateParameter();
				countParameter.DbType = DbType.Int32;
				countParameter.Direction = ParameterDirection.InputOutput;
				countParameter.ParameterName = "@record_count";
				countParameter.Value = 0;
				dbCommand.Parameters.Add(countParameter);
				if (!String.IsNullOrEmpty(personnelCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", personnelCriteria.mName);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", personnelCriteria.mId);
				
				dbCommand.Connection.Open();
				dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
				return (int) dbCommand.Parameters["@record_count"].Value;
			}
		}
		
		public static int Save(Personnel myPersonnel)
		{
			// An entity that fails Validate is rejected before any database work.
			if (!myPersonnel.Validate()) 
			{
				throw new Validation.InvalidSaveOperationException(
					"Can't save a personnel in an Invalid state. Make sure that IsValid() returns true before you call Save().");
			}
			int rv = 0;
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spPersonnelInsertUpdateSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.String, "@name", myPersonnel.mName);
				Helpers.CreateParameter(dbCommand, DbType.String, "@abbreviation", myPersonnel.mAbbreviation);
				// A null or empty tax number is replaced with "0000-0000-0000" and, because of the
				// assignment inside the argument, the entity keeps that value too; for example, an
				// mTinNo of "" leaves the entity holding "0000-0000-0000" after Save.
				Helpers.CreateParameter(dbCommand, DbType.String, "@tin_no", myPersonnel.mTinNo = string.IsNullOrEmpty(myPersonnel.mTinNo) ? "0000-0000-0000" : myPersonnel.mTinNo);
				Helpers.CreateParameter(dbCommand, DbType.String, "@designation", myPersonnel.mDesignation);
				Helpers.CreateParameter(dbCommand, DbType.String, "@email", myPersonnel.mEmail);
				Helpers.CreateParameter(dbCommand, DbType.String, "@app_password", myPersonnel.mAppPassword);
				Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", myPersonnel.mPost);
				Helpers.CreateParameter(dbCommand, DbType.Binary, "@signature_img", myPersonnel.mSignatureImg);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@bank_id", myPersonnel.mBankId);
				Helpers.CreateParameter(dbCommand, DbType.String, "@payable_to", myPersonnel.mPayableTo);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payment_type", myPersonnel.mPaymentType);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@payment_terms", myPersonnel.mPaymentTerms);
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@atc_code_id", myPersonnel.mAtcCodeId);
				// The entity's mTaxRate travels as @vat_rate and is read back in FillDataRecord
				// from the tax_rate column.
				Helpers.CreateParameter(dbCommand, DbType.Double, "@vat_rate", myPersonnel.mTaxRate);
				Helpers.SetSaveParameters(dbCommand, myPersonnel);
				dbCommand.Connection.Open();
				int rowsAffected = dbCommand.ExecuteNonQuery();
				// Zero affected rows means the update did not apply, so the connection is closed
				// and DBConcurrencyException is raised instead of returning an id.
				if (rowsAffected == 0)
				{
					dbCommand.Connection.Close();
					throw new DBConcurrencyException("Can't update personnel as it has been updated by someone else");
				}
				rv = Helpers.GetBusinessBaseId(dbCommand);
				dbCommand.Connection.Close();
			}
			return rv;
		}				
		
		public static Boolean Delete(int id)
		{
			int returnValue = 0;			
			using (DbCommand dbCommand = AppConfiguration.CreateCommand())
			{
				dbCommand.CommandType = CommandType.StoredProcedure;
				dbCommand.CommandText = "syBa_spPersonnelDeleteSingleItem";
				Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);
				dbCommand.Connection.Open();
				returnValue = dbCommand.ExecuteNonQuery();
				dbCommand.Connection.Close();
			}
			// True only if at least one row was deleted.
			return (returnValue > 0);
		}
		
        private static Personnel FillDataRecord(IDataRecord myDataRecord)
		{
			Personnel personnel = new Personnel();
            		personnel.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
			personnel.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
			personnel.mAbbreviation = myDataRecord.GetString(myDataRecord.GetOrdinal("abbreviation"));
			personnel.mTinNo = myDataRecord.GetString(myDataRecord.GetOrdinal("tin_no"));
			personnel.mDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("designation"));
			personnel.mEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("email"));
			personnel.mAppPassword = myDataRecord.GetString(myDataRecord.GetOrdinal("app_password"));
			personnel.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
			personnel.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
			// The signature column is optional: the image is set only when the result has a
			// signature_img column and its value is not null, otherwise mSignatureImg keeps its
			// default.
			if (FieldNames.GetAllNames(myDataRecord).ContainsKey("signature_img")) { if (myDataRecord["signature_img"] != DBNull.Value) personnel.mSignatureImg = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("signature_img")); }
			personnel.mBankId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("bank_id"));
			personnel.mPayableTo = myDataRecord.GetString(myDataRecord.GetOrdinal("payable_to"));
			// Read column names differ from Save's parameter names: terms feeds @payment_terms and
			// payment_type_id feeds @payment_type.
			personnel.mPaymentTerms = myDataRecord.GetInt32(myDataRecord.GetOrdinal("terms"));
			personnel.mPaymentType = myDataRecord.GetInt32(myDataRecord.GetOrdinal("payment_type_id"));
			personnel.mAtcCodeId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("atc_code_id"));
			personnel.mTaxRate = myDataRecord.GetDouble(myDataRecord.GetOrdinal("tax_rate"));
            return personnel;
		}		
		
    	}
}
