using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Data Access Layer of 'Audit': one audit row per changed field, insert or delete.
    /// </summary>
    public static class AuditDB
    {
        public static void Save(Audit myAudit)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spAuditInsertUpdateSingleItem";

                Helpers.CreateParameter(myCommand, DbType.String, "@user_full_name", myAudit.mUserFullName);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@table_id", myAudit.mTableId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@row_id", myAudit.mRowId);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@action", myAudit.mAction);
                Helpers.CreateParameter(myCommand, DbType.String, "@field", myAudit.mField);
                Helpers.CreateParameter(myCommand, DbType.String, "@old_value", myAudit.mOldValue);
                Helpers.CreateParameter(myCommand, DbType.String, "@new_value", myAudit.mNewValue);
                Helpers.CreateParameter(myCommand, DbType.String, "@description", myAudit.mDescription);
                Helpers.SetSaveParameters(myCommand, myAudit);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }
    }
}
