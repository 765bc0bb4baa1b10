/*
 * Reads and writes section rows through stored procedures, each call building its own DbCommand
 * from AppConfiguration.CreateCommand and opening and closing its own connection. GetItem and
 * GetList map rows through the shared FillDataRecord. SelectCountForGetList runs the same search
 * procedure as GetList with an added @record_count parameter to get the total instead of rows. In
 * both searches the code and name filters are sent only when non-empty, while the id is always
 * sent. Save rejects an entity that fails Validate, then inserts or updates it and returns its id,
 * and Delete reports whether a row was removed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Stateless, with all members static, so each call stands alone.
    /// </summary>
    public class SectionDB
    {
        // Fetches a single Section given the id
        public static Section GetItem(int sectionId)
        {
            // Left null when no section has the given id, and callers have to test for that.
            Section section = null;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSectionSelectSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", sectionId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    // Only the first returned row is mapped.
                    if (dataReader.Read())
                        section = FillDataRecord(dataReader);
                    dataReader.Close();
                }
                dbCommand.Connection.Close();
            }

            return section;
        }

        // Fetches a list of Section
        public static SectionCollection GetList(SectionCriteria sectionCriteria)
        {
            // An empty collection is returned when the search finds nothing, never null.
            SectionCollection sectionList = new SectionCollection();

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSectionSearchList";
                // When the code or name is null or empty, its parameter is left out entirely
                // rather than sent as an empty string, so the procedure handles the missing
                // argument itself.
                if (!string.IsNullOrEmpty(sectionCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", sectionCriteria.mCode);
                if (!string.IsNullOrEmpty(sectionCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", sectionCriteria.mName);
                // The id is always passed, even when both text filters are skipped.
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", sectionCriteria.mId);

                dbCommand.Connection.Open();
                using (DbDataReader dataReader = dbCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        sectionList = new SectionCollection();

                        while (dataReader.Read())
                            sectionList.Add(FillDataRecord(dataReader));

                        dataReader.Close();
                    }
                }
                dbCommand.Connection.Close();
            }

            return sectionList;
        }

        // Fetches count of the Section List
        public static int SelectCountForGetList(SectionCriteria sectionCriteria)
        {
            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Same procedure and same conditional filters as GetList, so the count matches the
                // list for the same criteria.
                dbCommand.CommandText = "syBa_spSectionSearchList";

                // Pass the output parameter to the Stored Procedure
                DbParameter dbParameter = dbCommand.CreateParameter();
                dbParameter.DbType = DbType.Int32;
                dbParameter.Direction = ParameterDirection.InputOutput;
                dbParameter.ParameterName = "@record_count";
                // Starts at 0, and the procedure's count is read back from this parameter after
                // execution.
                dbParameter.Value = 0;
                dbCommand.Parameters.Add(dbParameter);

                // Pass the rest of input parameters to the Stored Procedure
                if (!string.IsNullOrEmpty(sectionCriteria.mCode)) Helpers.CreateParameter(dbCommand, DbType.String, "@code", sectionCriteria.mCode);
                if (!string.IsNullOrEmpty(sectionCriteria.mName)) Helpers.CreateParameter(dbCommand, DbType.String, "@name", sectionCriteria.mName);
                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", sectionCriteria.mId);

                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();

                // The cast expects the procedure to have left an integer in @record_count.
                return (int)dbCommand.Parameters["@record_count"].Value;
            }
        }

        /// saves Section details
        public static int Save(Section mySection)
        {
            // No Save if object state is invalid
            if (!mySection.Validate())
                throw new InvalidSaveOperationException("Can't save a section in an Invalid state. Make sure that IsValid() returns true before you call Save().");

            int sectionId = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSectionInsertUpdateSingleItem";
                Helpers.CreateParameter(dbCommand, DbType.String, "@code", mySection.mCode);
                Helpers.CreateParameter(dbCommand, DbType.String, "@name", mySection.mName);
                // Unlike the search filters, code and name are always sent here, with no empty
                // check.
                Helpers.CreateParameter(dbCommand, DbType.Boolean, "@post", mySection.mPost);
                

                // Additional parameters come from the entity through Helpers.SetSaveParameters
                // before the connection opens.
                Helpers.SetSaveParameters(dbCommand, mySection);

                dbCommand.Connection.Open();
                // The finally block closes the connection whether the save succeeds, affects no
                // rows, or fails.
                try
                {
                int rowCount = dbCommand.ExecuteNonQuery();

                // Zero affected rows is reported as a concurrency conflict rather than returning
                // an id.
                if (rowCount == 0)
                    throw new DBConcurrencyException("Can't update section as it has been updated by someone else");

                // Reads the saved row's id back from the command once the procedure has run.
                sectionId = Helpers.GetBusinessBaseId(dbCommand);
                }
                finally
                {
                dbCommand.Connection.Close();
                }
            }

            return sectionId;
        }

        // deletes the Section details
        public static bool Delete(int id)
        {
            int rowCount = 0;

            using (DbCommand dbCommand = AppConfiguration.CreateCommand())
            {
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.CommandText = "syBa_spSectionDeleteSingleItem";

                Helpers.CreateParameter(dbCommand, DbType.Int32, "@id", id);

                dbCommand.Connection.Open();
                rowCount = dbCommand.ExecuteNonQuery();
                dbCommand.Connection.Close();
            }
            // True only when at least one row was removed, so a missing id yields false.
            return (rowCount > 0);
        }

        /// Fills Section
        private static Section FillDataRecord(IDataRecord myDataRecord)
        {
            // Columns are found by name, so their order does not matter; disable is read here,
            // though Save itself sends only code, name and post.
            Section section = new Section();
            section.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            section.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            section.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            section.mPost = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("post"));
            section.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            return section;
        }
    }
}
