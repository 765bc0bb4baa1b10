/*
 * Moves project records between the database and Project entities through stored procedures, with
 * one static method per operation. Each method takes a fresh command from
 * AppConfiguration.CreateCommand, binds its parameters through Helpers, opens the connection
 * attached to that command, runs the procedure and closes the connection before the command is
 * disposed, so calls share no state. GetItem and GetList turn each result row into an entity
 * through FillDataRecord. GetList and SelectCountForGetList call the same search procedure with
 * the same filters, and the count adds a @record_count parameter. Save rejects an entity that
 * fails Validate and treats zero affected rows as a concurrency conflict.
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
    /// Every member is static and manages its own connection, so the methods can be called in any
    /// order and need no instance.
    /// </summary>
    public class ProjectDB
    {
        /// <summary>
        /// Returns null when the procedure yields no row; if it yields several, only the first is
        /// mapped.
        /// </summary>
        public static Project GetItem(int projectId)
        {
            Project myProject = null;
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectSelectSingleItem";

                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectId);

                // The connection comes attached to the command from CreateCommand and has to be
                // opened here before the procedure can run.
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

        public static ProjectCollection GetList(ProjectCriteria projectCriteria)
        {
            // Starts empty so that a search with no matches returns an empty collection rather
            // than null.
            ProjectCollection projects = new ProjectCollection();
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectSearchList";

                // The code and name filters are bound only when non-empty, so a null and an empty
                // string both leave the parameter off the call.
                if (!String.IsNullOrEmpty(projectCriteria.mCode))
                    Helpers.CreateParameter(cmd, DbType.String, "@code", projectCriteria.mCode);

                if (!String.IsNullOrEmpty(projectCriteria.mName))
                    Helpers.CreateParameter(cmd, DbType.String, "@name", projectCriteria.mName);

                // The id filter is always bound, even when it is 0.
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", projectCriteria.mId);

                cmd.Connection.Open();

                using (DbDataReader dataReader = cmd.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        projects = new ProjectCollection();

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

        public static int SelectCountForGetList(ProjectCriteria projectCriteria)
        {
            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectSearchList";

                // This InputOutput parameter starts at 0, and the search procedure writes its
                // match count into it; the filters below are bound exactly as in GetList.
                DbParameter recordCountDBParam = cmd.CreateParameter();
                recordCountDBParam.DbType = DbType.Int32;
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
                // No result set is read, because only the output parameter matters, and it is
                // filled once execution completes.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

                // The procedure must write back an integer, because a DBNull here fails the cast
                // with InvalidCastException; a search matching 42 rows returns 42.
                return (int)cmd.Parameters["@record_count"].Value;
            }
        }

        public static int Save(Project myProject)
        {
            // Validation runs before any database work, so an invalid entity throws without
            // opening a connection.
            if (!myProject.Validate())
            {
                throw new InvalidSaveOperationException("Can't save a project in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }

            int projectId = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectInsertUpdateSingleItem";
                Helpers.CreateParameter(cmd, DbType.String, "@code", myProject.mCode);
                Helpers.CreateParameter(cmd, DbType.String, "@name", myProject.mName);
                Helpers.CreateParameter(cmd, DbType.String, "@remarks", myProject.mRemarks);
                Helpers.CreateParameter(cmd, DbType.Boolean, "@post", myProject.mPost);
                // Helpers adds the remaining save parameters, taken from the entity itself.
                Helpers.SetSaveParameters(cmd, myProject);

                cmd.Connection.Open();

                int rowAffected = cmd.ExecuteNonQuery();

                // Zero affected rows means the insert or update did not take effect, which is
                // reported as DBConcurrencyException.
                if (rowAffected == 0)
                {
                    cmd.Connection.Close();
                    throw new DBConcurrencyException("Can't update project as it has been updated by someone else");
                }

                // The saved record's id is read from the command after execution, while the
                // connection is still open.
                projectId = Helpers.GetBusinessBaseId(cmd);

                cmd.Connection.Close();
            }

            return projectId;
        }

        public static bool Delete(int id)
        {
            int rowAffected = 0;

            using (DbCommand cmd = AppConfiguration.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "syBa_spProjectDeleteSingleItem";
                Helpers.CreateParameter(cmd, DbType.Int32, "@id", id);

                cmd.Connection.Open();

                rowAffected = cmd.ExecuteNonQuery();

                cmd.Connection.Close();
            }

            // Returns true when the procedure reports at least one affected row, and false
            // otherwise.
            return rowAffected > 0;
        }

        /// <summary>
        /// Columns are looked up by name through GetOrdinal, so column order does not matter, but a
        /// missing column throws; disable is read here even though Save never sends it.
        /// </summary>
        private static Project FillDataRecord(IDataRecord myDataRecord)
        {
            Project myProject = new Project();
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
