/*
 * Reads and writes user records, plus a few general database values, through commands made by
 * AppConfiguration.CreateCommand. Each public static method builds one command, names a stored
 * procedure or SQL text, adds parameters through Helpers.CreateParameter, then opens the command's
 * connection, runs it and closes it inside a using block. Reader-based methods turn each row into
 * a User through one of three private fill methods, each expecting its own column names. Save
 * relies on Helpers to add save parameters and to read the concurrency id and new id back from the
 * same command it ran. No state is kept between calls.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Static only, with no fields, so every method opens and closes its own connection and the
    /// methods can be called in any order.
    /// </summary>
    public class UserDB
    {

        #region General queries

        /// <summary>
        /// Returns the integer that the database function computes for a table id, row id and
        /// report name. The result is cast straight to int, so the function must return a non-null
        /// integer or the cast throws.
        /// </summary>
        public static int GetPrintNoByRowId(int table_id, int row_id, string report_name)
        {
            int printCount = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                //Specify that you want use a query. We will send our SQL statement
                //as the CommandText
                myCommand.CommandType = CommandType.Text;

                //Give the query that will get the scalar value we need
                myCommand.CommandText = "SELECT dbo.qaQt_fnGetPrintNoByRowId(@table_id,@row_id,@report_name)";

                // Parameter names, with their @ prefix, must match the placeholders in the SQL
                // text above.
                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@table_id", table_id);
                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@row_id", row_id);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@report_name", report_name);

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                printCount = (int)myCommand.ExecuteScalar();
                myCommand.Connection.Close();
            }
            return printCount;
        }


        /// <summary>
        /// Loads every row from the module search procedure and maps each through
        /// FillDataRecordModules. No parameters are added to the command, so the procedure receives
        /// no filter values.
        /// </summary>
        public static UserCollection GetListModules(UserCriteria userCriteria)
        {
            UserCollection usersCollection = new UserCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spModuleSearchList";

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    // When there are no rows, the empty collection created at the start is
                    // returned, so callers get an empty list rather than null.
                    if (dataReader.HasRows)
                    {
                        usersCollection = new UserCollection();
                        while (dataReader.Read())
                        {
                            usersCollection.Add(FillDataRecordModules(dataReader));
                        }
                        // This Close sits inside the HasRows branch; with no rows, the using block
                        // alone disposes the reader.
                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return usersCollection;
        }

        /// <summary>
        /// Same pattern as GetListModules, but rows are mapped by FillDataRecordPersonnel, so the
        /// procedure must return the id, name, abbreviation, designation, email, app_password and
        /// personnel_id columns.
        /// </summary>
        public static UserCollection GetListPersonnel(UserCriteria userCriteria)
        {
            UserCollection usersCollection = new UserCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spPersonnelSearchList";

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        usersCollection = new UserCollection();
                        while (dataReader.Read())
                        {
                            usersCollection.Add(FillDataRecordPersonnel(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            return usersCollection;
        }


        /// <summary>
        /// Asks the database server for its current time with GETDATE, so the value comes from the
        /// server's clock rather than this machine's.
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            // DateTime.Now is only a starting value; it is overwritten by the query result, or the
            // method throws before returning.
            DateTime serverDateTime = DateTime.Now;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.Text;
                //Give the query that will get the scalar value we need
                myCommand.CommandText = "SELECT GETDATE()";

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                serverDateTime = (DateTime)myCommand.ExecuteScalar();
                myCommand.Connection.Close();
            }
            return serverDateTime;
        }

        public static void BackUpDatabase(string script, string savePath,string savePathLog) {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = script;
                Helpers.CreateParameter(myCommand, DbType.String, "@path", savePath);
                Helpers.CreateParameter(myCommand, DbType.String, "@path_log", savePathLog);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        #endregion

        #region Methods

        #region GetItem

        /// <summary>
        /// Fetches one user by id through the single-item procedure. Only the first row is read; if
        /// the procedure returns no row, null is returned, so callers must check for it.
        /// </summary>
        public static User GetItem(int userId)
        {
            User mUser = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spUserSelectSingleItem";

                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@id", userId);

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        mUser = FillDataRecord(dataReader);
                    }
                    dataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return mUser;
        }

        /// <summary>
        /// Looks up one user by id through a different procedure and maps the first row with
        /// FillDataRecordPersonnel. The result therefore carries personnel-style fields such as
        /// name, designation and email instead of the login fields, and is null when no row comes
        /// back.
        /// </summary>
        public static User GetListPersonnelWithUser(int userId)
        {
            User mUser = null;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {

                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spGetUserDetailsById";

                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@id", userId);
               

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        mUser = FillDataRecordPersonnel(dataReader);
                    }
                    dataReader.Close();
                }
                myCommand.Connection.Close();
            }
            return mUser;
        }

        #endregion

        #region GetList

        public static UserCollection GetList(UserCriteria userCriteria)
        {
            //Create the UserCollection object that our method will return
            UserCollection usersCollection = new UserCollection();
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                //Specify that you want use a stored procedure. 
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spUserSearchList";

                if (userCriteria.mUserName != null) Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@user_name", userCriteria.mUserName);
                if (userCriteria.mPassword != null) Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@password", userCriteria.mPassword);

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                using (DbDataReader dataReader = myCommand.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        usersCollection = new UserCollection();
                        while (dataReader.Read())
                        {
                            usersCollection.Add(FillDataRecord(dataReader));
                        }
                        dataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }
            //Return the collection
            return usersCollection;
        }

        public static int SelectCountForGetList(UserCriteria userCriteria)
        {
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                //Specify that you want use a stored procedure. 
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spUserSearchList";

                // The count parameter is InputOutput and starts at 0, so the procedure receives a
                // defined value on the way in and writes the count back into the same parameter.
                DbParameter myParam = myCommand.CreateParameter();
                myParam.DbType = System.Data.DbType.Int32;
                myParam.Direction = System.Data.ParameterDirection.InputOutput;
                myParam.ParameterName = "@record_count";
                myParam.Value = 0;
                myCommand.Parameters.Add(myParam);

                if (userCriteria.mUserName != null) Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@user_name", userCriteria.mUserName);
                if (userCriteria.mPassword != null) Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@password", userCriteria.mPassword);
                
                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
                // Output values are only available after ExecuteNonQuery has finished, which is
                // why this read comes after execution; the cast requires the procedure to set a
                // non-null integer.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Inserts or updates a user through one procedure and returns the id the procedure
        /// reports. Validate runs first, so an invalid user throws before any connection is opened.
        /// </summary>
        public static int Save(User myUser)
        {
            //Make sure that we are doing save based on a valid User
            if (!myUser.Validate())
            {
                //Throw exception if an attempt is made to save an invalid User
                throw new InvalidSaveOperationException("Can't save a user in an Invalid state. Make sure that IsValid() returns true before you call Save().");
            }
            // Stays 0 only if no id is read back; every normal path sets it from the command.
            int mId = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                //Specify that you want use a stored procedure. 
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.CommandText = "qaQt_spUserInsertUpdateSingleItem";

                //Add parameters            
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@first_name", myUser.mFirstName);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@middle_name", myUser.mMiddleName);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@last_name", myUser.mLastName);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@contact_num", myUser.mContactNum);
                // A missing photo is sent explicitly as DBNull.Value so the column receives a
                // database NULL; the conditional casts both sides to object so the two branches
                // share one type.
                Helpers.CreateParameter(myCommand, System.Data.DbType.Binary, "@photo", myUser.mPhoto == null ? (object)DBNull.Value : (object)myUser.mPhoto);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@user_name", myUser.mUserName);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@password", myUser.mPassword);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@remarks", myUser.mRemarks);
                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@personnel_id", myUser.mPersonnelId);
                Helpers.CreateParameter(myCommand, System.Data.DbType.Boolean, "@check_if_admin", myUser.mCheckIfAdmin);
                Helpers.CreateParameter(myCommand, System.Data.DbType.Boolean, "@check_if_superadmin", myUser.mCheckIfSuperadmin);
                Helpers.CreateParameter(myCommand, System.Data.DbType.String, "@module_roles", myUser.mModuleRoles);
                // Must run before ExecuteNonQuery; the GetConcurrencyId and GetBusinessBaseId
                // calls below read their values from this same command after it runs.
                Helpers.SetSaveParameters(myCommand, myUser);

                //Open the connection, execute the query and close the connection
                myCommand.Connection.Open();
                int numAffected = myCommand.ExecuteNonQuery();

                //Looks like we need to check for a Concurrency error
                if (numAffected == 0)
                {
                    myCommand.Connection.Close();
                    throw new DBConcurrencyException("Can't update user as it has been updated by someone else");
                }

                // The new concurrency id is written back onto the User object passed in, in
                // addition to the id this method returns.
                myUser.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                mId = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return mId;
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes a user by id and returns true when the procedure reports at least one affected
        /// row; an id that matches nothing gives false rather than an exception.
        /// </summary>
        public static bool Delete(int id)
        {
            int numAffected = 0;
            using (DbCommand myCommand = AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.CommandText = "qaQt_spUserDeleteSingleItem";

                Helpers.CreateParameter(myCommand, System.Data.DbType.Int32, "@id", id);

                myCommand.Connection.Open();
                numAffected = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
            return (numAffected > 0);
        }

        #endregion

        #region FillDataRecord

        /// <summary>
        /// Maps a row from the user search or single-item procedure into a User. Columns are read
        /// by name with typed getters, so the string, integer and boolean columns must be non-null;
        /// only photo is checked for DBNull and stays null when missing.
        /// </summary>
        private static User FillDataRecord(IDataRecord myDataRecord)
        {
            User mUser = new User();
            mUser.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mUser.mFirstName = myDataRecord.GetString(myDataRecord.GetOrdinal("first_name"));
            mUser.mMiddleName = myDataRecord.GetString(myDataRecord.GetOrdinal("middle_name"));
            mUser.mLastName = myDataRecord.GetString(myDataRecord.GetOrdinal("last_name"));
            mUser.mContactNum = myDataRecord.GetString(myDataRecord.GetOrdinal("contact_num")); 
            if (myDataRecord["photo"] != DBNull.Value)
                mUser.mPhoto = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("photo"));
            mUser.mUserName = myDataRecord.GetString(myDataRecord.GetOrdinal("user_name"));
            mUser.mPassword = myDataRecord.GetString(myDataRecord.GetOrdinal("password"));
            mUser.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            mUser.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // The concurrency id is kept as raw bytes so Save can send it back through Helpers.
            mUser.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            mUser.mPersonnelId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("personnel_id"));
            mUser.mCheckIfAdmin = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_if_admin"));
            mUser.mCheckIfSuperadmin =
                myDataRecord.GetBoolean(myDataRecord.GetOrdinal("check_if_superadmin"));
            // Both full-name fields are built the same way, joining the three parts with single
            // spaces; first name A, an empty middle name and last name B give "A  B" with two
            // spaces between.
            mUser.mUserUserFullName = mUser.mFirstName + " " + mUser.mMiddleName + " " + mUser.mLastName;
            mUser.mUserFullName = mUser.mFirstName + " " + mUser.mMiddleName + " " + mUser.mLastName;
            mUser.mDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("designation"));
            mUser.mModuleRoles = myDataRecord.GetString(myDataRecord.GetOrdinal("module_roles"));
            return mUser;
        }

        /// <summary>
        /// Maps a personnel row, which has no login columns. The name column fills both first name
        /// and full name, and the middle and last name fields are filled from the abbreviation and
        /// designation columns as well as their own fields, so code that joins the three name parts
        /// sees name, abbreviation and designation.
        /// </summary>
        private static User FillDataRecordPersonnel(IDataRecord myDataRecord)
        {
            User mUser = new User();
            mUser.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            
            mUser.mFirstName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            mUser.mUserFullName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            mUser.mAbbreviation = myDataRecord.GetString(myDataRecord.GetOrdinal("abbreviation"));
            mUser.mDesignation = myDataRecord.GetString(myDataRecord.GetOrdinal("designation"));
            mUser.mMiddleName = myDataRecord.GetString(myDataRecord.GetOrdinal("abbreviation"));
            mUser.mLastName = myDataRecord.GetString(myDataRecord.GetOrdinal("designation"));
            mUser.mEmail = myDataRecord.GetString(myDataRecord.GetOrdinal("email"));
            mUser.mAppPassword = myDataRecord.GetString(myDataRecord.GetOrdinal("app_password"));

            mUser.mPersonnelId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("personnel_id"));
            
            return mUser;
        }

        /// <summary>
        /// Maps a module row into a User, setting only the id, item key and title; every other
        /// field keeps whatever value a new User starts with.
        /// </summary>
        private static User FillDataRecordModules(IDataRecord myDataRecord)
        {
            User mUser = new User();
            mUser.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            mUser.mModulesItemKey = myDataRecord.GetString(myDataRecord.GetOrdinal("item_key"));
            mUser.mTitleName = myDataRecord.GetString(myDataRecord.GetOrdinal("title"));

            return mUser;
        }
        #endregion

        #endregion
    }
}
