using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Static data access for project phases, one stored procedure per operation.
    /// </summary>
    public class ProjectPhaseDB
    {
        /// <summary>
        /// Returns null if the procedure returns no row.
        /// </summary>
        public static ProjectPhase GetItem(int projectId)
        {
            ProjectPhase myProject = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        myProject = FillDataRecord(dataReader);
                    }

                    dataReader.Close();
                }
                cmd.Connection.Close();
            }

            return myProject;
        }

        /// <summary>
        /// Never returns null; no matches gives an empty collection.
        /// </summary>
        public static ProjectPhaseCollection GetList(ProjectPhaseCriteria projectCriteria)
        {
            ProjectPhaseCollection projects = new ProjectPhaseCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSearchList";

                // Empty code or name means the parameter is left out and that filter is not
                // applied.
                if (!String.IsNullOrEmpty(projectCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectCriteria.mCode);

                if (!String.IsNullOrEmpty(projectCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectCriteria.mName);

                // The id is always passed, even as zero.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectCriteria.mId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        projects = new ProjectPhaseCollection();

                        while (dataReader.Read())
                        {
                            projects.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }

                cmd.Connection.Close();
            }

            return projects;
        }

        public static int SelectCountForGetList(ProjectPhaseCriteria projectCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseSearchList";

                DbParameter recordCountDBParam = cmd.CreateParameter();
                recordCountDBParam.DbType = DbType.Int32;
                // InputOutput starting at 0; the procedure overwrites it with the total.
                recordCountDBParam.Direction = ParameterDirection.InputOutput;
                recordCountDBParam.ParameterName = "@record_count";
                recordCountDBParam.Value = 0;
                cmd.Parameters.Add(recordCountDBParam);

                if (!String.IsNullOrEmpty(projectCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectCriteria.mCode);

                if (!String.IsNullOrEmpty(projectCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectCriteria.mName);

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectCriteria.mId);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // Valid only after execution; throws if the returned value is DBNull.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        /// <summary>
        /// Inserts or updates a phase and returns its id.
        /// </summary>
        public static int Save(ProjectPhase myProjectPhase)
        {
            // Invalid phases are rejected before a connection is opened.
            if (!myProjectPhase.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a project in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int projectId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectPhaseInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@code", myProjectPhase.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myProjectPhase.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProjectPhase.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myProjectPhase.mPost);
                Helpers.SetSaveParameters(cmd, myProjectPhase);

                cmd.Connection.Open();

                int rowAffected = cmd.ExecuteNonQuery();

                // Zero rows affected is reported as a concurrent update conflict.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update project as it has been updated by someone else");
                }

                // Read before the connection is closed so the procedure's id can be obtained.
                projectId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return projectId;
        }

        /// <summary>
        /// True only if at least one row was deleted.
        /// </summary>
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

            return rowAffected > 0;
        }

        /// <summary>
        /// Each listed column must be present and non-null, or the typed getter throws.
        /// </summary>
        private static ProjectPhase FillDataRecord(IDataRecord myDataRecord)
        {
            ProjectPhase myProject = new ProjectPhase();
            myProject.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myProject.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myProject.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myProject.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myProject.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            myProject.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));

            return myProject;
        }
    }
}
