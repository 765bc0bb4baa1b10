/*
 * Tests how the program starts and runs: the plugin scan, sign-in, the main window opening modules
 * by key and from a notification, the transaction close, the system configuration and the backup.
 * The scan reads the folder that holds the Win assembly. SignedInMainWindow signs in user 1 and
 * runs that scan into Global.Plugins before it builds the main window, and module and search tests
 * then look plugins up there by key. Private handlers, fields and window procedures are reached by
 * reflection, so each test can do a user's steps without real input.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.User;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Win;
using Xunit;
using PurchaseRequestForm = Vellaza.Solrenex.Procurement.PurchaseRequest.Default;

namespace Vellaza.Tests
{
    /// <summary>
    /// The start of the program (020): the plugin scan, sign-in, the main window opening modules
    /// and notifications, the transaction close and the backup.
    /// </summary>
    public class ProgramStartTests : FreshStore
    {
        /// <summary>The program's folder in a test: where the Win assembly and the module DLLs sit.</summary>
        private static string ProgramFolder => Path.GetDirectoryName(new Uri(typeof(MasterForm).Assembly.CodeBase).LocalPath);

        private static MasterForm SignedInMainWindow()
        {
            // Both the user id and the full user record from UserManager are set, since tests
            // below read either one.
            SessionUtil.user_id = 1;
            SessionUtil.mUser = Pelnonix.Bll.UserManager.GetItem(1);
            // The scan fills Global.Plugins before MasterForm is built, and the module tests take
            // plugin instances from that list by key.
            Global.Plugins.FindPlugins(ProgramFolder);
            return new MasterForm();
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // Reaches private instance members such as handlers and OnEnter; a wrong name gives
            // null and the call throws.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static int NewPurchaseRequest()
        {
            // Stores a purchase request through its stored procedure only to get an id that a
            // notification can point at.
            using (DbCommand command = Solrenex.Dal.AppConfiguration.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "syBa_spPurchaseRequestInsertUpdateSingleItem";
                DbParameter id = command.CreateParameter();
                id.ParameterName = "@id";
                id.DbType = System.Data.DbType.Int32;
                // @id is passed in as 0 and read back after the call, so its value then is
                // whatever the procedure wrote; the int cast throws if it comes back as DBNull.
                id.Direction = System.Data.ParameterDirection.InputOutput;
                id.Value = 0;
                command.Parameters.Add(id);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                return (int)id.Value;
            }
        }

        [Fact]
        public void TheScanFindsEveryPluginBesideTheProgramByItsKey()
        {
            var plugins = new PluginServices();
            plugins.FindPlugins(ProgramFolder);

            // Two keys are checked by name, and the loop below checks every plugin type found in
            // the program's Vellaza DLLs.
            Assert.NotNull(plugins.AvailablePlugins.Find("AuditTrail"));
            Assert.NotNull(plugins.AvailablePlugins.Find("ExchangeRate"));
            foreach (string file in Directory.GetFiles(ProgramFolder, "Vellaza.*.dll"))
                foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => t.IsPublic && !t.IsAbstract && typeof(IPlugin).IsAssignableFrom(t)))
                    Assert.NotNull(plugins.AvailablePlugins.Find(((IPlugin)Activator.CreateInstance(type)).mItemKey));
            // A plugin found by the scan has as its Host the PluginServices that found it.
            Assert.Same(plugins, plugins.AvailablePlugins.Find("AuditTrail").Instance.Host);
        }

        [Fact]
        public void TheScanSkipsAFileThatIsNoAssembly()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vellaza-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A text file named as a DLL sits beside one real module assembly.
            File.WriteAllText(Path.Combine(folder, "native.dll"), "not an assembly");
            File.Copy(Path.Combine(ProgramFolder, "Vellaza.Solrenex.Audit.dll"), Path.Combine(folder, "Vellaza.Solrenex.Audit.dll"));

            var plugins = new PluginServices();
            plugins.FindPlugins(folder);

            // The scan goes past the file that is not an assembly and still finds the plugin in
            // the real one.
            Assert.NotNull(plugins.AvailablePlugins.Find("SolrenexAuditTrail"));
        }

        [Fact]
        public void SignInFillsBothSessionsAndAWrongPasswordIsRefused()
        {
            using (var logIn = new LogIn())
            {
                logIn.Show();
                logIn.UserNametextBox.Text = "admin";
                logIn.PasswordtextBox.Text = "wrong";
                // The wrong password gives exactly one message, answered with "OK", and the form
                // stays open with no user set.
                List<string> texts = Answering("OK", logIn.btnLogIn.PerformClick);

                Assert.Equal(new[] { "Invalid user name or password." }, texts);
                Assert.Equal(0, SessionUtil.user_id);
                Assert.True(logIn.Visible);

                logIn.PasswordtextBox.Text = "admin";
                // The right password closes the form with OK and fills both the Pelnonix and the
                // Solrenex session with user 1.
                logIn.btnLogIn.PerformClick();

                Assert.Equal(DialogResult.OK, logIn.DialogResult);
                Assert.Equal(1, SessionUtil.user_id);
                Assert.Equal("admin", SessionUtil.user_name);
                Assert.Equal(1, SessionUtil.mUser.mId);
                Assert.Equal(1, Solrenex.Utilities.SessionUtil.mUser.mId);
            }
        }

        [Fact]
        public void CancelledSignInLeavesNoUserAfterASignOut()
        {
            // A user is set beforehand, so the check below shows that cancelling clears it to 0.
            SessionUtil.user_id = 1;
            using (var logIn = new LogIn())
            {
                logIn.Show();
                logIn.btnCancel.PerformClick();

                Assert.Equal(DialogResult.Cancel, logIn.DialogResult);
                Assert.Equal(0, SessionUtil.user_id);
            }
        }

        [Fact]
        public void AModuleOpensByKeyAsAChildOfTheMainWindowAndIsRefusedWithoutTheSelectRight()
        {
            using (MasterForm master = SignedInMainWindow())
            {
                IPlugin warehouse = Global.Plugins.AvailablePlugins.Find("Warehouse").Instance;
                master.ViewModule("Warehouse");

                // The opened module is the plugin's own form, shown as the only child of the main
                // window.
                Form child = Assert.Single(master.MdiChildren);
                Assert.Same(warehouse.mForm, child);
                Assert.Same(master, child.MdiParent);

                child.Close();
                // The select right for this user and module is turned off, so opening the module
                // again shows one message and opens no child.
                Rows("UPDATE UserAccess SET select = 0 WHERE user_id = 1 AND module_id = " + warehouse.mModuleId);
                List<string> texts = Answering("OK", () => master.ViewModule("Warehouse"));

                Assert.Single(texts);
                Assert.Empty(master.MdiChildren);
            }
        }

        [Fact]
        public void AKeyTypedIntoTheSearchBoxOpensItsModuleAndTheSolrenexAuditTrailOpensByItsOwnKey()
        {
            using (MasterForm master = SignedInMainWindow())
            {
                var box = (TextBox)master.Controls.Find("SearchModuletextBox", true).Single();
                Action<string> search = key =>
                {
                    // Entering the box clears it, and Enter on a typed key opens that module;
                    // afterwards the box reads "Search" again.
                    Invoke(box, "OnEnter", EventArgs.Empty);
                    Assert.Equal("", box.Text);
                    box.Text = key;
                    Invoke(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                };

                Assert.True(box.Enabled);
                search("ServiceInvoice");
                Form serviceInvoice = Assert.Single(master.MdiChildren);
                Assert.IsType<Solrenex.Sales.ServiceInvoice.Default>(serviceInvoice);
                Assert.Equal("Search", box.Text);

                search("SolrenexAuditTrail");
                // The audit trail opens as a second child next to the service invoice, and it is
                // matched by full type name.
                Form audit = Assert.Single(master.MdiChildren.Except(new[] { serviceInvoice }));
                Assert.Equal("Vellaza.Solrenex.Audit.AuditTrail.Default", audit.GetType().FullName);
                Assert.Same(master, audit.MdiParent);
            }
        }

        [Fact]
        public void AKeyTypedAfterASearchThatOpensNothingOpensItsModule()
        {
            using (MasterForm master = SignedInMainWindow())
            {
                // Showing the main window raises dialogs; the sign-in one is filled with admin and
                // submitted, and any other dialog is closed.
                Answering(master.Show, dialog =>
                {
                    if (!(dialog is LogIn logIn)) { dialog.Close(); return; }
                    logIn.UserNametextBox.Text = logIn.PasswordtextBox.Text = "admin";
                    logIn.btnLogIn.PerformClick();
                });
                Control box = master.Controls.Find("SearchModuletextBox", true).Single();
                box.Focus();
                // each key as the keyboard sends it: key down (0x100), then its character (0x102)
                foreach (char c in "NoSuch\rAtcCode\r")
                {
                    // A letter's key code is its upper-case character, and '\r' is sent as Enter.
                    // "NoSuch" opens nothing, and "AtcCode" then opens the only child.
                    Invoke(box, "WndProc", Message.Create(box.Handle, 0x100, (IntPtr)(c == '\r' ? Keys.Enter : (Keys)char.ToUpper(c)), IntPtr.Zero));
                    Invoke(box, "WndProc", Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero));
                }

                Assert.Equal("Vellaza.Pelnonix.ProductItemLocal.AtcCode.Default", Assert.Single(master.MdiChildren).GetType().FullName);
            }
        }

        [Fact]
        public void AnUnreadNotificationIsPickedUpAndOpensItsTransaction()
        {
            int purchaseRequestId = NewPurchaseRequest();
            Solrenex.Dal.NotificationLogsDB.SaveNotif(1, purchaseRequestId, "PR waits for approval", "PurchaseRequest", "Approval");

            using (MasterForm master = SignedInMainWindow())
            {
                // Queueing picks up the one unread notification and sets the icon count to 1.
                Invoke(master, "QueueUnreadNotifications");
                Assert.Equal(1, master.customNotificationPictureBox1.NotificationCount);

                var notification = Solrenex.Bll.NotificationLogsManager.GetList().Single();
                using (var notifications = new SystemNotification { ParentFormReference = master })
                {
                    notifications.Show();
                    // Opening the notification opens the purchase request form on that request,
                    // marks the notification read and brings the count back to 0.
                    Invoke(notifications, "OpenNotification", notification);
                }

                var form = Assert.IsType<PurchaseRequestForm>(Assert.Single(master.MdiChildren));
                Assert.Equal(purchaseRequestId, form.mICRUDToServerTransactionIdNotification);
                Assert.Equal(0, master.customNotificationPictureBox1.NotificationCount);
                Assert.True(Solrenex.Bll.NotificationLogsManager.GetItem(notification.mId).mIsRead);
            }
        }

        [Fact]
        public void TheTransactionCloseIsSaved()
        {
            SessionUtil.user_full_name = "System Administrator";
            using (var form = new TransactionCloseForm())
            {
                form.Show();
                // The confirmation is answered "Yes", so the close is stored with the current
                // month's first day as its start and with the session user's full name.
                Answering("Yes", () => Invoke(form, "btnAdd_Click", form, EventArgs.Empty));

                var saved = Assert.Single(Pelnonix.Bll.TransactionCloseManager.GetList());
                Assert.Equal(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), saved.mStartDate);
                Assert.Equal("System Administrator", saved.mEncodedBy);
            }
        }

        [Fact]
        public void TheTransactionCloseMonthStartsOnItsFirstDayUnderADayFirstCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under en-GB, day-first dates must still give March 1 as the start and March 31 as
            // the end when month index 2 of 2024 is picked.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                using (var form = new TransactionCloseForm())
                {
                    form.Show();
                    Func<string, object> field = name => form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ((TextBox)field("YeartextBox")).Text = "2024";
                    ((ComboBox)field("MonthcomboBox")).SelectedIndex = 2;

                    Assert.Equal(new DateTime(2024, 3, 1), ((DateTimePicker)field("StartDatedateTimePicker")).Value.Date);
                    Assert.Equal(new DateTime(2024, 3, 31), ((DateTimePicker)field("EndDatedateTimePicker")).Value.Date);
                }
            }
            finally
            {
                // The culture is restored in finally, so a failed assertion does not leave en-GB
                // in place for later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ASettingChangedInTheSystemConfigurationIsSavedWithAnAuditRow()
        {
            using (var form = new SystemConfig())
            {
                form.Show();
                // The system_version setting is changed from 1.0 to 1.1, and saving it must write
                // exactly one audit row for table 102.
                form.ConfigdataGridView.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "system_version").Cells[1].Value = "1.1";
                Answering(form.btnSave.PerformClick);
            }

            System.Data.DataRow change = Rows("SELECT * FROM syBa_Audit WHERE table_id = 102").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("meta_value", change["field"]);
            Assert.Equal("1.0", change["old_value"]);
            Assert.Equal("1.1", change["new_value"]);
        }

        [Fact]
        public void ABackupWritesACopyOfTheData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vellaza-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The backup script is the BackUp.sql file that sits beside the program.
            string script = File.ReadAllText(Path.Combine(ProgramFolder, "BackUp.sql"));

            Pelnonix.Bll.UserManager.BackUpDatabase(script, Path.Combine(folder, "data.bak"), Path.Combine(folder, "log.bak"));

            // The data file holds the User table as a Table element, and the log file is written
            // next to it.
            Assert.Contains("<Table name=\"User\">", File.ReadAllText(Path.Combine(folder, "data.bak")));
            Assert.True(File.Exists(Path.Combine(folder, "log.bak")));
        }
    }
}
