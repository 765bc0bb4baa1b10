/*
 * Moves project phase records between the database and ProjectPhase entities through stored
 * procedures. Each static method creates a command from AppConfiguration.CreateCommand, binds
 * parameters through Helpers, opens the connection, executes, and closes the connection again, so
 * calls never share a connection or state. Single-item and list reads map rows through
 * FillDataRecord, and the list and count methods call the same search procedure with identical
 * filters, the count reading an output parameter instead of rows. Save refuses an entity that
 * fails Validate and raises DBConcurrencyException when the procedure affects no row.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// The class has no state; each method stands alone and can run in any order.
    /// </summary>
    public class ProjectPhaseDB
    {
        /// <summary>
        /// Null comes back when the procedure returns no row; extra rows beyond the first are
        /// ignored.
        /// </summary>
        public static ProjectPhase GetItem(int projectPhaseId)
        {
            ProjectPhase myProjectPhase = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectPhaseId);

                // The command's attached connection must be open before ExecuteReader.
                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myProjectPhase = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                cmd.Connection.Close();
            }

            return myProjectPhase;
        }

        public static ProjectPhaseCollection GetList(ProjectPhaseCriteria projectPhaseCriteria)
        {
            // The initial empty collection is what comes back when there are no matching rows.
            ProjectPhaseCollection projectPhases = new ProjectPhaseCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSearchList";

                // A code or name filter is sent only when it holds text, so a null and an empty
                // string behave the same.
                if (!String.IsNullOrEmpty(projectPhaseCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectPhaseCriteria.mCode);

                if (!String.IsNullOrEmpty(projectPhaseCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectPhaseCriteria.mName);

                // The id filter is always present, with value 0 when the criteria leave it at its
                // default.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectPhaseCriteria.mId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        projectPhases = new ProjectPhaseCollection();

                        while (dataReader.Read())
                        {
                            projectPhases.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return projectPhases;
        }

        public static int SelectCountForGetList(ProjectPhaseCriteria projectPhaseCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSearchList";

                // The count travels back in this InputOutput parameter, seeded with 0, while the
                // filters below mirror GetList so the two results correspond.
                DbParameter recordCountDBParam = cmd.CreateParameter();
                recordCountDBParam.DbType = DbType.Int32;
                recordCountDBParam.Direction = ParameterDirection.InputOutput;
                recordCountDBParam.ParameterName = "@record_count";
                recordCountDBParam.Value = 0;
                cmd.Parameters.Add(recordCountDBParam);

                if (!String.IsNullOrEmpty(projectPhaseCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectPhaseCriteria.mCode);

                if (!String.IsNullOrEmpty(projectPhaseCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectPhaseCriteria.mName);

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectPhaseCriteria.mId);

                cmd.Connection.Open();
                // No rows are read; only the output parameter is needed, and it is populated after
                // execution finishes.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The cast needs an integer written by the procedure; for example, 7 matching
                // phases give 7, while DBNull throws InvalidCastException.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        public static int Save(ProjectPhase myProjectPhase)
        {
            // Validation happens before the command is created, so invalid entities never touch
            // the database.
            if (!myProjectPhase.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a project in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int projectPhaseId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@code", myProjectPhase.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myProjectPhase.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProjectPhase.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myProjectPhase.mPost);
                // The rest of the save parameters come from Helpers, based on the entity.
                Helpers.SetSaveParameters(cmd, myProjectPhase);

                cmd.Connection.Open();

                int rowAffected = cmd.ExecuteNonQuery();

                // An insert or update that changes nothing is reported as a concurrency conflict.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update project as it has been updated by someone else");
                }

                // The id is taken from the executed command before the connection is closed.
                projectPhaseId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return projectPhaseId;
        }

        public static bool Delete(int id)
        {
            int rowAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();

                rowAffected = cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }

            // True when at least one row was affected; otherwise false, with no exception.
            return rowAffected > 0;
        }

        /// <summary>
        /// Column lookups go by name, so the select procedure's column order is irrelevant, but
        /// each named column must exist and hold a non-null value; disable is read but not written
        /// by Save.
        /// </summary>
        private static ProjectPhase FillDataRecord(IDataRecord myDataRecord)
        {
            ProjectPhase myProjectPhase = new ProjectPhase();
            myProjectPhase.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myProjectPhase.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myProjectPhase.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myProjectPhase.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myProjectPhase.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myProjectPhase.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myProjectPhase;
        }
    }
}
