using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vellaza.Tests
{
    /// <summary>
    /// Each test starts on its own store: a new DataDirectory, so the stand-in's file starts from its seed.
    /// </summary>
    public abstract class FreshStore
    {
        protected FreshStore()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Path.GetTempPath(), "vellaza-tests", Guid.NewGuid().ToString("N")));
        }

        /// <summary>Rows of a table, read through the program's own Pelnonix connection.</summary>
        protected static DataTable Rows(string sql)
        {
            using (DbCommand command = Pelnonix.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandText = sql;
                command.Connection.Open();
                var table = new DataTable();
                table.Load(command.ExecuteReader());
                command.Connection.Close();
                return table;
            }
        }
    }
}
