/*
 * Reads and writes company profile rows, and also serves branch and outlet lookups and a user's
 * photo, using commands from AppConfiguration and parameter routines in Helpers. Each public
 * method builds one command, opens its connection, runs either inline SQL against the branch views
 * or a qaQt_spCompanyProfile stored procedure, and closes the connection once the results are
 * read. Rows become CompanyProfile objects through one of three private fill methods, each matched
 * to the columns of the query it serves, so a query and its mapper must change together. List
 * methods hand back an empty collection rather than null when nothing matches, while GetItem
 * returns null. Save writes the entity's fields and then copies a new concurrency id back onto it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Validation;


namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Business Logic Tier Class for CompanyProfile.
    /// </summary>
    public class CompanyProfileDB
    {
        /// <summary>
        /// Lists branch outlets that have no account details yet: the NOT EXISTS clause drops any
        /// outlet whose id appears as outlet_id in qaQt_OutletAccountsDetails. A branch_id of 0
        /// means every branch, because the CASE then compares a.branch_id with itself; for example
        /// 0 returns outlets of all branches, while 4 returns only those of branch 4. Rows whose
        /// branch_id is NULL match in neither case, since NULL equals nothing in SQL.
        /// </summary>
        public static CompanyProfileCollection GetListBranchOutletNoDetails(int branch_id)
        {
            // Starts as an empty collection so the caller gets an empty list, not null, when the
            // query returns no rows.
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            // The using block disposes the command on every exit path.
            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT a.* " +
                                        "FROM qpBi_vwBranchNoOutlet as a " +
                                        "WHERE a.branch_id = (CASE WHEN @branch_id = 0 THEN a.branch_id ELSE @branch_id END) " +
                                        "    and not exists (select aa.id from qaQt_OutletAccountsDetails as aa where aa.outlet_id = a.id) " +
                                        "ORDER BY name ASC";

                // The SQL refers to @branch_id twice, and this one bound parameter serves both
                // places.
                Helpers.CreateParameter(myCommand,  DbType.Int32, "@branch_id", branch_id);

                // The connection must be opened before ExecuteReader; it is closed again after the
                // reader is done.
                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        // Replaced with a fresh collection only once rows are known to exist; the
                        // earlier empty instance is what the no-rows path returns.
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            // FillDataRecordBranchOutlet expects the outlet view's columns, such
                            // as outlet_code and branch_id_name, so this query must keep selecting
                            // a.* from that view.
                            myCompanyProfileCollection.Add(
                                FillDataRecordBranchOutlet(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }

        /// <summary>
        /// Returns every row of qpBi_vwBranchNo sorted by name, since the query has no WHERE
        /// clause; each result carries only id, name and code.
        /// </summary>
        public static CompanyProfileCollection GetListBranchNo(int branch_id)
        {
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT * " +
                                        "FROM qpBi_vwBranchNo " +
                                        "ORDER BY name ASC";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", branch_id);

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            myCompanyProfileCollection.Add(
                                FillDataRecordBranchNo(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }

        public static CompanyProfileCollection GetListBranchNoUser(int branch_id, int user_id)
        {
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT a.* " +
                                        "FROM qpBi_vwBranchNo as a " +
                                        "        inner join qaQt_UserBranch as b on a.id = b.branch_id " +
                                        "            and b.is_select = 1 " +
                                        "WHERE b.user_id = @user_id " +
                                        "ORDER BY a.name";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", branch_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@user_id", user_id);

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            // Reuses the branch mapper, so each result carries only id, name and
                            // code.
                            myCompanyProfileCollection.Add(
                                FillDataRecordBranchNo(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }

        /// <summary>
        /// Lists outlets from qpBi_vwBranchNoOutlet for one branch, or for all branches when
        /// branch_id is 0, through the same CASE pattern as GetListBranchOutletNoDetails but
        /// without excluding outlets that already have account details.
        /// </summary>
        public static CompanyProfileCollection GetListBranchOutlet2(int branch_id)
        {
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT * " +
                                        "FROM qpBi_vwBranchNoOutlet " +
                                        "WHERE branch_id = (CASE WHEN @branch_id = 0 THEN branch_id ELSE @branch_id END) " +
                                        "ORDER BY name ASC";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", branch_id);

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            myCompanyProfileCollection.Add(
                                FillDataRecordBranchOutlet(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }
      
        public static CompanyProfileCollection GetListBranchOutlet(int branch_id, int user_id)
        {
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT a.* " +
                                        "FROM qpBi_vwBranchNoOutlet as a " +
                                        "    inner join qaQt_UserBranch as b on a.branch_id = b.branch_id " +
                                        "        and b.is_select = 1 " +
                                        "WHERE b.user_id = @user_id " +
                                        "ORDER BY name ASC";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@branch_id", branch_id);
                Helpers.CreateParameter(myCommand, DbType.Int32, "@user_id", user_id);

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            myCompanyProfileCollection.Add(
                                FillDataRecordBranchOutlet(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }

        #region Methods

        #region GetItem Methods
        //************************
        //Get One Item methods
        //************************
        /// <summary>
        /// A method that gets 1 CompanyProfile
        /// based on their id.
        /// </summary>
        /// <param name="companyprofileId">the id of the companyprofile</param>
        /// <returns>CompanyProfile object</returns>
        public static CompanyProfile GetItem(int companyprofileId)
        {
            // Stays null when the stored procedure returns no row, so callers must check for null;
            // if several rows come back only the first is mapped.
            CompanyProfile myCompanyProfile = null;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCompanyProfileSelectSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", companyprofileId);

                myCommand.Connection.Open();

                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.Read())
                    {
                        myCompanyProfile = FillDataRecord(myDataReader);
                    }
                    myDataReader.Close();
                }

                myCommand.Connection.Close();
            }

            return myCompanyProfile;


        }
        #endregion

        #region GetList Methods
        //************************
        // Get List
        //************************

        /// <summary>
        /// A method that gets a list of CompanyProfile.
        /// </summary>
        /// <param name="companyprofileCriteria">the CompanyProfileCriteria object</param>
        /// <returns>A CompanyProfileCollection object</returns>
        public static CompanyProfileCollection GetList(
            CompanyProfileCriteria companyprofileCriteria)
        {
            // Each row goes through the full FillDataRecord, so the search procedure's result set
            // must include every column that method reads, branch_id included.
            CompanyProfileCollection myCompanyProfileCollection = new CompanyProfileCollection();

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCompanyProfileSearchList";

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    if (myDataReader.HasRows)
                    {
                        myCompanyProfileCollection = new CompanyProfileCollection();
                        while (myDataReader.Read())
                        {
                            myCompanyProfileCollection.Add(
                                FillDataRecord(myDataReader));
                        }
                        myDataReader.Close();
                    }
                }
                myCommand.Connection.Close();
            }

            return myCompanyProfileCollection;
        }
        #endregion

        #region Select Count Methods
        /// <summary>
        /// A method to get the maximum number of rows 
        /// when searching for companyprofile.
        /// </summary>
        /// <param name="companyprofileCriteria"></param>
        /// <returns>An Int32</returns>
        public static int SelectCountForGetList(
            CompanyProfileCriteria companyprofileCriteria)
        {
            // Calls the same search procedure only for its @record_count value: the parameter is
            // sent as InputOutput starting at 0, ExecuteNonQuery ignores any rows, and the value
            // the procedure writes back is read after the call. It is unboxed straight to int, so
            // the procedure is expected to set a non-null count.
            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCompanyProfileSearchList";

                DbParameter myParam = myCommand.CreateParameter();
                myParam.DbType = DbType.Int32;
                myParam.Direction = ParameterDirection.InputOutput;
                myParam.ParameterName = "@record_count";
                myParam.Value = 0;
                myCommand.Parameters.Add(myParam);

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();

                // Output values are filled in once ExecuteNonQuery has returned, so reading after
                // the connection is closed still sees the count.
                return (int)myCommand.Parameters["@record_count"].Value;
            }
        }
        #endregion

        #region Save Methods
        //************************
        // Save methods
        //************************

        /// <summary>
        /// A method to save a CompanyProfile object
        /// to the database.
        /// </summary>
        /// <param name="myCompanyProfile">The companyprofile object to be saved.</param>
        /// <exception cref="Vellaza.Pelnonix.Validation.InvalidSaveOperationException">Thrown when the operation cannot be completed.</exception>
        /// <returns>An Int32</returns>
        public static int Save(CompanyProfile myCompanyProfile)
        {
            // Validation runs before any database work, so an invalid profile raises
            // InvalidSaveOperationException without opening a connection.
            if (!myCompanyProfile.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save a companyprofile in an Invalid state. Make sure that " +
                    "IsValid() returns true before you call Save().");
            }

            int newId = 0;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                // One procedure serves both insert and update, as its name states;
                // Helpers.SetSaveParameters adds further parameters from the entity after the
                // field values.
                myCommand.CommandText = "qaQt_spCompanyProfileInsertUpdateSingleItem";

                #region Create Parameters 

                    Helpers.CreateParameter(myCommand, DbType.String, "@name", myCompanyProfile.mName);
                    Helpers.CreateParameter(myCommand, DbType.String, "@address", myCompanyProfile.mAddress);
                    // The logos are bound as binary and may be null, which matches FillDataRecord
                    // turning DBNull logos into null arrays.
                    Helpers.CreateParameter(myCommand, DbType.Binary, "@background_logo", myCompanyProfile.mBackgroundLogo);
                    Helpers.CreateParameter(myCommand, DbType.Binary, "@report_logo", myCompanyProfile.mReportLogo);                    
                    Helpers.CreateParameter(myCommand, DbType.String, "@remarks", myCompanyProfile.mRemarks);
                    Helpers.CreateParameter(myCommand, DbType.Boolean, "@connected_inv", myCompanyProfile.mConnectedInv);
                    Helpers.CreateParameter(myCommand, DbType.String, "@reports_header_address", myCompanyProfile.mReportsHeaderAddress);
                    Helpers.CreateParameter(myCommand, DbType.String, "@reports_header_contact", myCompanyProfile.mReportsHeaderContact);
                    Helpers.CreateParameter(myCommand, DbType.String, "@reports_header_initials", myCompanyProfile.mReportsHeaderInitials);
                    Helpers.CreateParameter(myCommand, DbType.String, "@reports_header_name", myCompanyProfile.mReportsHeaderName);
                    Helpers.CreateParameter(myCommand, DbType.String, "@pass_code", myCompanyProfile.mPassCode);
                    Helpers.CreateParameter(myCommand, DbType.String, "@pass_code2", myCompanyProfile.mPassCode2);
                    Helpers.CreateParameter(myCommand, DbType.String, "@fax_no", myCompanyProfile.mFaxNo);
                    Helpers.CreateParameter(myCommand, DbType.Boolean, "@con_inv", myCompanyProfile.mConInv);
                    Helpers.CreateParameter(myCommand, DbType.Int32, "@day_alteration", myCompanyProfile.mDayAlteration);
                 
                Helpers.SetSaveParameters(myCommand, myCompanyProfile);
                #endregion

                myCommand.Connection.Open();

                // ExecuteNonQuery reports the affected-row count; 0 is treated as a lost
                // concurrency check, and the connection is closed before the
                // DBConcurrencyException is thrown.
                int result = myCommand.ExecuteNonQuery();

                if (result == 0)
                {
                    myCommand.Connection.Close();
                    throw new System.Data.DBConcurrencyException(
                        "Can't update companyprofile as it has been updated by someone else");
                }

                // get the new concurrency id
                myCompanyProfile.mConcurrencyId = Helpers.GetConcurrencyId(myCommand);
                // The concurrency id and the row id are read from the command only after
                // execution, so these calls must stay after ExecuteNonQuery; the id goes back to
                // the caller and the concurrency id replaces the one on the entity for its next
                // save.
                newId = Helpers.GetBusinessBaseId(myCommand);

                myCommand.Connection.Close();
            }
            return newId;
        }
        #endregion

        #region Delete Methods
        //************************
        // Delete Methods
        //************************
        /// <summary>
        /// A method to delete a CompanyProfile
        /// based on an id.
        /// </summary>
        /// <param name="id">the CompanyProfile id</param>
        /// <returns>A boolean value</returns>
        public static bool Delete(int id)
        {
            // Returns true only when the procedure reports at least one affected row; an id that
            // matches nothing gives 0 and so false.
            int result = 0;

            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qaQt_spCompanyProfileDeleteSingleItem";
                Helpers.CreateParameter(myCommand, DbType.Int32, "@id", id);
                myCommand.Connection.Open();
                result = myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }

            return (result > 0);
        }
        #endregion

        #region FillDataRecord method
        //************************
        // Private Methods
        //************************

        /// <summary>
        /// A private method that is used to fill a 
        /// CompanyProfile object with the information
        /// contained in a datarecord.
        /// </summary>
        /// <param name="myDataRecord">a data record to fill from</param>
        /// <returns>an CompanyProfile object</returns>
        private static CompanyProfile FillDataRecord(IDataRecord myDataRecord)
        {
            // Every column except the two logos is read with a typed getter and no DBNull check,
            // so a NULL in any of them makes the read fail; only report_logo and background_logo
            // turn NULL into a null array.
            CompanyProfile myCompanyProfile = new CompanyProfile();
            myCompanyProfile.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCompanyProfile.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myCompanyProfile.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));

            if (myDataRecord["report_logo"] != DBNull.Value)
                myCompanyProfile.mReportLogo = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("report_logo"));
            else
                myCompanyProfile.mReportLogo = null;

            if (myDataRecord["background_logo"] != DBNull.Value)
                myCompanyProfile.mBackgroundLogo = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("background_logo"));
            else
                myCompanyProfile.mBackgroundLogo = null;

            myCompanyProfile.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCompanyProfile.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            // Kept as raw bytes on the entity and replaced by Save after each successful write.
            myCompanyProfile.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myCompanyProfile.mConnectedInv = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("connected_inv"));
            myCompanyProfile.mReportsHeaderAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("reports_header_address"));
            myCompanyProfile.mReportsHeaderContact = myDataRecord.GetString(myDataRecord.GetOrdinal("reports_header_contact"));
            myCompanyProfile.mReportsHeaderInitials = myDataRecord.GetString(myDataRecord.GetOrdinal("reports_header_initials"));
            myCompanyProfile.mReportsHeaderName = myDataRecord.GetString(myDataRecord.GetOrdinal("reports_header_name"));
            myCompanyProfile.mPassCode = myDataRecord.GetString(myDataRecord.GetOrdinal("pass_code"));
            myCompanyProfile.mPassCode2 = myDataRecord.GetString(myDataRecord.GetOrdinal("pass_code2"));
            myCompanyProfile.mFaxNo = myDataRecord.GetString(myDataRecord.GetOrdinal("fax_no"));
            myCompanyProfile.mConInv = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("con_inv"));
            myCompanyProfile.mDayAlteration = myDataRecord.GetInt32(myDataRecord.GetOrdinal("day_alteration"));
            // branch_id has to be present in every result set this mapper reads, which ties
            // GetItem and GetList to procedures that return it.
            myCompanyProfile.mBranchId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("branch_id"));
            return myCompanyProfile;
        }


        private static CompanyProfile FillDataRecordBranchOutlet(IDataRecord myDataRecord)
        {
            // Fills only the fields that qpBi_vwBranchNoOutlet supplies, such as the code,
            // abbreviation and outlet columns; every other field of the profile keeps its default.
            CompanyProfile myCompanyProfile = new CompanyProfile();
            myCompanyProfile.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCompanyProfile.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            myCompanyProfile.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myCompanyProfile.mAbbreviation = myDataRecord.GetString(myDataRecord.GetOrdinal("abbreviation"));
            myCompanyProfile.mRemarks = myDataRecord.GetString(myDataRecord.GetOrdinal("remarks"));
            myCompanyProfile.mDisable = myDataRecord.GetBoolean(myDataRecord.GetOrdinal("disable"));
            myCompanyProfile.mConcurrencyId = (byte[])myDataRecord.GetValue(myDataRecord.GetOrdinal("concurrency_id"));
            myCompanyProfile.mBranchIdName = myDataRecord.GetString(myDataRecord.GetOrdinal("branch_id_name"));
            myCompanyProfile.mOutletCode = myDataRecord.GetString(myDataRecord.GetOrdinal("outlet_code"));
            myCompanyProfile.mAddress = myDataRecord.GetString(myDataRecord.GetOrdinal("address"));
            myCompanyProfile.mOutletName = myDataRecord.GetString(myDataRecord.GetOrdinal("outlet_name"));
            return myCompanyProfile;
        }


        private static CompanyProfile FillDataRecordBranchNo(IDataRecord myDataRecord)
        {
            // Builds a minimal profile with just id, name and code for branch lists; all other
            // fields keep their defaults.
            CompanyProfile myCompanyProfile = new CompanyProfile();
            myCompanyProfile.mId = myDataRecord.GetInt32(myDataRecord.GetOrdinal("id"));
            myCompanyProfile.mName = myDataRecord.GetString(myDataRecord.GetOrdinal("name"));
            myCompanyProfile.mCode = myDataRecord.GetString(myDataRecord.GetOrdinal("code"));
            return myCompanyProfile;
        }


        #endregion

        #endregion

        #region UserProfileImage
        /// <summary>
        /// Returns the user's photo bytes, or null when no qaQt_User row has that id or its photo
        /// column is NULL.
        /// </summary>
        public static byte[] GetUserProfileImageFromDatabase(int userId)
        {
            byte[] my_image = null;
            using (DbCommand myCommand = (DbCommand)AppConfiguration.CreateCommand())
            {
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = "SELECT [photo] " +
                                        "FROM [dbo].[qaQt_User] " +
                                        "WHERE [id] = @UserId";

                Helpers.CreateParameter(myCommand, DbType.Int32, "@UserId", userId);

                myCommand.Connection.Open();


                using (DbDataReader myDataReader = myCommand.ExecuteReader())
                {
                    // Only the first row is read, since the lookup is by id.
                    if (myDataReader.HasRows && myDataReader.Read())
                    {
                        if (myDataReader["photo"] != DBNull.Value)
                        {
                            my_image = (byte[])myDataReader["photo"];
                        }
                    }
                }
                myCommand.Connection.Close();
            }
            
            return my_image;
        }
        #endregion
    }
}
