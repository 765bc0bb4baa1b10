/*
 * Reads and writes canvass detail alias code records through stored procedures, using the same
 * open, execute and close cycle on a command from AppConfiguration. GetList and
 * SelectCountForGetList share one search procedure. Both add the alias code and description
 * filters only when they are non-empty, and both always send @id. Save validates the entity first,
 * then inserts or updates it and returns the id obtained from the executed command, and
 * FillDataRecord maps each result row into an entity.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
  public class CanvassDetailAliasCodeDB
  {
    /// <summary>
    /// Returns the entity for the first row of the single-item procedure, or null when that
    /// procedure returns no row.
    /// </summary>
    public static CanvassDetailAliasCode GetItem(int canvassdetailaliascodeId)
    {
      CanvassDetailAliasCode lvCanvassDetailAliasCode = null;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDetailAliasCodeSelectSingleItem";

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", canvassdetailaliascodeId);
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          if (lvRdr.Read())
          {
            lvCanvassDetailAliasCode = FillDataRecord(lvRdr);
          }
          lvRdr.Close();
        }

        lvCmd.Connection.Close();
      }

      return lvCanvassDetailAliasCode;
    }


    /// <summary>
    /// Sends the same filter parameters as SelectCountForGetList. Returns an empty collection, never
    /// null, when there are no rows.
    /// </summary>
    public static CanvassDetailAliasCodeCollection GetList(
      CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria)
    {
      CanvassDetailAliasCodeCollection lvCanvassDetailAliasCodes = new CanvassDetailAliasCodeCollection();

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDetailAliasCodeSearchList";

        // A null or empty alias code adds no @aliasCode parameter, so the procedure runs without
        // that argument. For example, criteria with mAliascode "" and mAliasdescription "ab" send
        // only @aliasDescription and @id.
        if (!string.IsNullOrEmpty(canvassdetailaliascodeCriteria.mAliascode))
        Helpers.CreateParameter(lvCmd, DbType.String,"@aliasCode",canvassdetailaliascodeCriteria.mAliascode);

        if (!string.IsNullOrEmpty(canvassdetailaliascodeCriteria.mAliasdescription))
        Helpers.CreateParameter(lvCmd, DbType.String, "@aliasDescription", canvassdetailaliascodeCriteria.mAliasdescription);

        // @id is sent on every call, whatever mId holds.
        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", canvassdetailaliascodeCriteria.mId);
        lvCmd.Connection.Open();

        using (DbDataReader lvRdr = lvCmd.ExecuteReader())
        {
          if (lvRdr.HasRows)
          {
            lvCanvassDetailAliasCodes = new CanvassDetailAliasCodeCollection();
            while (lvRdr.Read())
            {
              lvCanvassDetailAliasCodes.Add(FillDataRecord(lvRdr));
            }

            lvRdr.Close();
          }
        }

        lvCmd.Connection.Close();
      }
      return lvCanvassDetailAliasCodes;
    }


    public static int SelectCountForGetList(CanvassDetailAliasCodeCriteria canvassdetailaliascodeCriteria)
    {
      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDetailAliasCodeSearchList";

        DbParameter lvCountParam = lvCmd.CreateParameter();
        lvCountParam.DbType = DbType.Int32;
        lvCountParam.Direction = ParameterDirection.InputOutput;
        lvCountParam.ParameterName = "@record_count";
        lvCountParam.Value = 0;
        lvCmd.Parameters.Add(lvCountParam);

        if (!string.IsNullOrEmpty(canvassdetailaliascodeCriteria.mAliascode))
        Helpers.CreateParameter(lvCmd, DbType.String,"@aliasCode",canvassdetailaliascodeCriteria.mAliascode);

        if (!string.IsNullOrEmpty(canvassdetailaliascodeCriteria.mAliasdescription))
        Helpers.CreateParameter(lvCmd, DbType.String, "@aliasDescription", canvassdetailaliascodeCriteria.mAliasdescription);

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", canvassdetailaliascodeCriteria.mId);

        lvCmd.Connection.Open();
        lvCmd.ExecuteNonQuery();
        lvCmd.Connection.Close();

        return (int)lvCmd.Parameters["@record_count"].Value;
      }
    }


    /// <summary>
    /// Validates the entity, then runs the insert-or-update procedure with the alias code, the
    /// description, the owning canvass id and the parameters from Helpers.SetSaveParameters. Zero
    /// affected rows raises DBConcurrencyException after the connection is closed; otherwise the id
    /// comes from Helpers.GetBusinessBaseId on the executed command.
    /// </summary>
    public static int Save(CanvassDetailAliasCode myCanvassDetailAliasCode)
    {
      if (!myCanvassDetailAliasCode.Validate())
      {
        throw new InvalidSaveOperationException(
          "Can't save a canvassdetailaliascode in an Invalid state. Make sure that IsValid() " +
          "returns true before you call Save().");
      }

      int canvassdetailaliascodeId = 0;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDetailAliasCodeInsertUpdateSingleItem";

        Helpers.CreateParameter(lvCmd, DbType.String, "@aliasCode", myCanvassDetailAliasCode.mAliascode);

        Helpers.CreateParameter(lvCmd, DbType.String, "@aliasDescription", myCanvassDetailAliasCode.mAliasdescription);

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@canvass_id", myCanvassDetailAliasCode.mCanvassId);

        Helpers.SetSaveParameters(lvCmd, myCanvassDetailAliasCode);

        lvCmd.Connection.Open();
        int lvAffectedRecords = Convert.ToInt32(lvCmd.ExecuteNonQuery());

        if (lvAffectedRecords == 0)
        {
          lvCmd.Connection.Close();
          throw new DBConcurrencyException("Can't update canvassdetailaliascode as it has been updated by someone else");
        }

        canvassdetailaliascodeId = Helpers.GetBusinessBaseId(lvCmd);

        lvCmd.Connection.Close();
      }

      return canvassdetailaliascodeId;
    }

    /// <summary>
    /// Returns true when the delete procedure affected at least one row, and false for an id that
    /// matched nothing.
    /// </summary>
    public static bool Delete(int id)
    {
      int affectedRecords = 0;

      using (DbCommand lvCmd = AppConfiguration.CreateCommand())
      {
        lvCmd.CommandType = CommandType.StoredProcedure;
        lvCmd.CommandText = "syBa_spCanvassDetailAliasCodeDeleteSingleItem";

        Helpers.CreateParameter(lvCmd, DbType.Int32, "@id", id);
        lvCmd.Connection.Open();

        affectedRecords = lvCmd.ExecuteNonQuery();

        lvCmd.Connection.Close();
      }

      return affectedRecords > 0;
    }


    /// <summary>
    /// Maps one row into a new entity. None of the five columns is checked for DBNull, so a NULL in
    /// any of them makes its typed getter throw.
    /// </summary>
    private static CanvassDetailAliasCode FillDataRecord(IDataRecord myDataRecord)
    {
      CanvassDetailAliasCode lvCanvassDetailAliasCode = new CanvassDetailAliasCode();

      lvCanvassDetailAliasCode.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));

      lvCanvassDetailAliasCode.mAliascode = myDataRecord.GetString(myDataRecord.GetOrdinal("aliasCode"));

      lvCanvassDetailAliasCode.mAliasdescription = myDataRecord.GetString(myDataRecord.GetOrdinal("aliasDescription"));

      lvCanvassDetailAliasCode.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

      lvCanvassDetailAliasCode.mCanvassId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("canvass_id"));

      return lvCanvassDetailAliasCode;
    }
  }
}
