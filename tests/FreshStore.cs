using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Windows.Forms;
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

        /// <summary>
        /// Runs an action that shows message boxes (the Solrenex managers confirm each save with
        /// one), closing every box it opens.
        /// </summary>
        protected static T ClosingDialogs<T>(Func<T> action)
        {
            bool done = false;
            var closer = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.IsHandleCreated) form.BeginInvoke(new Action(form.Close));
                    Thread.Sleep(100);
                }
            }) { IsBackground = true };
            closer.Start();
            try { return action(); }
            finally { Volatile.Write(ref done, true); }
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
