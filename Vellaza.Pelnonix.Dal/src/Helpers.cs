/*
 * Builds and reads command parameters for the DB classes. CreateParameter adds one typed input,
 * SetSaveParameters adds the id and concurrency pair as input/output, and the two getters read
 * those back once the command has run.
 */
using System;
using System.Data;
using System.Data.Common;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Parameter helpers shared by the DB classes.
    /// </summary>
    internal static class Helpers
    {
        public static void CreateParameter(DbCommand cmd, DbType dbType, string parameterName, object parameterValue)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.DbType = dbType;
            parameter.ParameterName = parameterName;
            // A null value is swapped for DBNull.Value so the provider sends SQL NULL.
            parameter.Value = parameterValue ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// Adds @id and @concurrency_id, which the save procedures hand back.
        /// </summary>
        public static void SetSaveParameters(DbCommand myCommand, BusinessBase myBaseObject)
        {
            // An id of 0 is sent as NULL. For example, mId 42 is sent as 42, but mId 0 is sent as
            // NULL.
            CreateParameter(myCommand, DbType.Int32, "@id", myBaseObject.mId == 0 ? (object)DBNull.Value : myBaseObject.mId);
            CreateParameter(myCommand, DbType.Binary, "@concurrency_id", myBaseObject.mConcurrencyId);
            myCommand.Parameters["@id"].Direction = ParameterDirection.InputOutput;
            myCommand.Parameters["@concurrency_id"].Direction = ParameterDirection.InputOutput;
            myCommand.Parameters["@concurrency_id"].Size = 8;
        }

        public static int GetBusinessBaseId(DbCommand myCommand)
        {
            // Valid only after running a command prepared by SetSaveParameters. The cast throws if
            // @id is still DBNull.
            return (int)myCommand.Parameters["@id"].Value;
        }

        public static byte[] GetConcurrencyId(DbCommand myCommand)
        {
            return (byte[])myCommand.Parameters["@concurrency_id"].Value;
        }
    }
}
