/*
 * Moves project description records between the database and ProjectDescription entities through
 * stored procedures, following the same open, execute, close pattern as the other data classes.
 * Each call builds its own command from AppConfiguration.CreateCommand and closes the connection
 * before the command is disposed, so no state carries over between calls. Rows are mapped by
 * FillDataRecord, which also picks up the linked phase id and a phase name supplied by the
 * procedure. The list and count methods share one search procedure and one filter scheme, and Save
 * adds the phase id alongside the usual fields and checks Validate and the affected-row count.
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
    /// Holds only static methods, with no fields, so there is nothing to initialise before use.
    /// </summary>
    public class ProjectDescriptionDB
    {
        /// <summary>
        /// Gives null when no row matches the id, and only the first row is used if more come back.
        /// </summary>
        public static ProjectDescription GetItem(int projectDescriptionId)
        {
            ProjectDescription myProjectDescription = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDescriptionSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectDescriptionId);

                // Opening is required because the command arrives with a connection that is not
                // yet open.
                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myProjectDescription = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                cmd.Connection.Close();
            }

            return myProjectDescription;
        }

        public static ProjectDescriptionCollection GetList(ProjectDescriptionCriteria projectDescriptionCriteria)
        {
            // Returned unchanged when the search finds nothing, so callers always receive a
            // collection.
            ProjectDescriptionCollection projectDescriptions = new ProjectDescriptionCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDescriptionSearchList";

                // Empty or null code and name values are left unbound instead of sent as empty
                // strings.
                if (!String.IsNullOrEmpty(projectDescriptionCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectDescriptionCriteria.mCode);

                if (!String.IsNullOrEmpty(projectDescriptionCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectDescriptionCriteria.mName);

                // The id is bound on every search, with 0 included as an ordinary value.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectDescriptionCriteria.mId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        projectDescriptions = new ProjectDescriptionCollection();

                        while (dataReader.Read())
                        {
                            projectDescriptions.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return projectDescriptions;
        }

        public static int SelectCountForGetList(ProjectDescriptionCriteria projectDescriptionCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDescriptionSearchList";

                // The procedure writes the number of matches back through this parameter, which
                // starts at 0; the filters that follow are bound just as GetList binds them.
                DbParameter recordCountDBParam = cmd.CreateParameter();
                recordCountDBParam.DbType = DbType.Int32;
                recordCountDBParam.Direction = ParameterDirection.InputOutput;
                recordCountDBParam.ParameterName = "@record_count";
                recordCountDBParam.Value = 0;
                cmd.Parameters.Add(recordCountDBParam);

                if (!String.IsNullOrEmpty(projectDescriptionCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectDescriptionCriteria.mCode);

                if (!String.IsNullOrEmpty(projectDescriptionCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectDescriptionCriteria.mName);

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectDescriptionCriteria.mId);

                cmd.Connection.Open();
                // Only the output value is wanted, and it becomes readable once ExecuteNonQuery
                // returns.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Unboxing requires an int; a DBNull value here raises InvalidCastException.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        public static int Save(ProjectDescription myProjectDescription)
        {
            // The entity must pass Validate before anything is sent, so a failing entity never
            // reaches the database.
            if (!myProjectDescription.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a project in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int projectDescriptionId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDescriptionInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@code", myProjectDescription.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myProjectDescription.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProjectDescription.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myProjectDescription.mPost);
                // Links the description to its phase; this is the only field saved here that the
                // project and phase save methods do not send.
                Helpers.CreateParameter(cmd, DbType.Int32, "@project_phase_id", myProjectDescription.mProjectPhaseId);
                // Helpers appends the remaining parameters it derives from the entity.
                Helpers.SetSaveParameters(cmd, myProjectDescription);

                cmd.Connection.Open();

                int rowAffected = cmd.ExecuteNonQuery();

                // When no row is affected, the save is treated as lost to a concurrent change, and
                // the connection is closed before the exception leaves the method.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update project as it has been updated by someone else");
                }

                // Helpers reads back the id of the inserted or updated record; this must happen
                // after ExecuteNonQuery and before the connection is closed.
                projectDescriptionId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return projectDescriptionId;
        }

        public static bool Delete(int id)
        {
            int rowAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDescriptionDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();

                rowAffected = cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }

            // The result is true only when the procedure reports at least one affected row.
            return rowAffected > 0;
        }

        /// <summary>
        /// Reads every column by name, so result-set order is free, but each named column must be
        /// present and non-null for the typed getters.
        /// </summary>
        private static ProjectDescription FillDataRecord(IDataRecord myDataRecord)
        {
            ProjectDescription myProjectDescription = new ProjectDescription();
            myProjectDescription.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myProjectDescription.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myProjectDescription.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myProjectDescription.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myProjectDescription.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myProjectDescription.mProjectPhaseId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("project_phase_id"));
            myProjectDescription.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The phase name is only read here; Save sends the phase id and never the name, so
            // this value depends on the select procedures returning it.
            myProjectDescription.mProjectPhaseName = myDataRecord.GetString(myDataRecord.GetOrdinal("project_phase_name"));

            return myProjectDescription;
        }
    }
}
