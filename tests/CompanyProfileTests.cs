/*
 * Drives the Company Profile, Audit Trail and History Print forms through their plugins and checks
 * the records they save or list. Open first asserts the module id each plugin reports, then sets
 * the session user and shows the form. Logos are built as blank bitmaps of known sizes and
 * compared by their decoded size, not by their bytes. Private handlers are invoked by reflection
 * to search the audit trail and to reopen a profile for editing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// Part 002: the Company Profile, Audit Trail and History Print modules, driven as the main
    /// window drives them.
    /// </summary>
    public class CompanyProfileTests : FreshStore
    {
        private static Form Open(IPlugin plugin, int moduleId)
        {
            // The id the plugin reports is checked before Initialize, so a wrong plugin fails at
            // this point.
            Assert.Equal(moduleId, plugin.mModuleId);
            SessionUtil.user_id = 1;
            SessionUtil.user_full_name = "System Administrator";
            plugin.Initialize();
            Form form = plugin.mForm;
            form.Show();
            return form;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Handle(Form form, string handler, params object[] args)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static byte[] Logo(int width, int height)
        {
            // Builds a blank bitmap of the given size and converts it to the byte form stored on
            // the profile.
            return FileUtil.ImageToByte(new Bitmap(width, height));
        }

        private static Size SizeOf(byte[] image)
        {
            // Decodes the stored bytes back into an image and reads its dimensions.
            return Image.FromStream(new MemoryStream(image)).Size;
        }

        [Fact]
        public void CompanyProfileModuleSavesAProfileWithItsLogo()
        {
            Form form = Open(new Vellaza.Pelnonix.CompanyProfile.CompanyProfile(), 2);
            ((ICRUD)form).NewRecord();
            Find<TextBox>(form, "NametextBox").Text = "Vellaza Trading";
            Find<TextBox>(form, "ReportsHeaderNametextBox").Text = "VELLAZA TRADING CORP.";
            Find<TextBox>(form, "DayAlterationtextBox").Text = "3";
            // Only the report logo is set, so the background logo is expected to stay null.
            Find<PictureBox>(form, "ReportLogopictureBox").Image = new Bitmap(4, 3);

            int id = ((ICRUD)form).SaveRecords();

            CompanyProfile saved = CompanyProfileManager.GetItem(id);
            Assert.Equal("VELLAZA TRADING CORP.", saved.mReportsHeaderName);
            Assert.Equal(3, saved.mDayAlteration);
            Assert.Equal(new Size(4, 3), SizeOf(saved.mReportLogo));
            Assert.Null(saved.mBackgroundLogo);
            // The list may hold other profiles, so the test only requires a row with this id.
            Assert.Contains(Find<UltraGrid>(form, "ultraGrid1").Rows, r => (int)r.Cells["mId"].Value == id);
            form.Close();
        }

        [Fact]
        public void AuditTrailModuleListsTheAuditRowsOfASave()
        {
            int id = CompanyProfileManager.Save(new CompanyProfile { mName = "Vellaza", mUserFullName = "System Administrator" });
            CompanyProfile stored = CompanyProfileManager.GetItem(id);
            stored.mName = "Vellaza Trading";
            stored.mUserFullName = "System Administrator";
            // The second save changes only the name, which produces one field-level audit row for
            // it.
            CompanyProfileManager.Save(stored);

            Form form = Open(new Vellaza.Pelnonix.CompanyProfile.AuditTrail.AuditTrail(), 0);
            // Setting both the start and the end to today limits the search to the day the saves
            // ran.
            Find<DateTimePicker>(form, "StartdateTimePicker").Value = DateTime.Today;
            Find<DateTimePicker>(form, "EnddateTimePicker").Value = DateTime.Today;
            // The search button's private click handler fills the grid.
            Handle(form, "Searchbutton_Click", form, EventArgs.Empty);

            var rows = Find<UltraGrid>(form, "ultraGrid1").Rows.Select(r => (Audit)r.ListObject).ToList();
            // Every listed row belongs to the saved profile.
            Assert.All(rows, r => Assert.Equal(id, r.mRowId));
            Assert.Contains(rows, r => r.mDescription == "Insert" && r.mTableId == (int)Tables.qaQt_CompanyProfile);
            Audit change = rows.Single(r => r.mField == "name");
            // The old and new values are joined so that one assertion checks both.
            Assert.Equal("Vellaza -> Vellaza Trading", change.mOldValue + " -> " + change.mNewValue);
            Assert.Equal("System Administrator", change.mUserFullName);
            form.Close();
        }

        [Fact]
        public void HistoryPrintModuleListsAStoredPrint()
        {
            HistoryPrintManager.Save(new HistoryPrint { mReportName = "TrialBalance", mPrintBy = "System Administrator", mDateCreated = DateTime.Now, mPdfFile = new byte[] { 37, 80, 68, 70 } });

            Form form = Open(new Vellaza.Pelnonix.CompanyProfile.HistoryPrint.HistoryPrint(), 1001);

            UltraGridRow row = Find<UltraGrid>(form, "ultraGrid1").Rows.Single();
            Assert.Equal("TrialBalance", row.Cells["mReportName"].Value);
            Assert.Equal("System Administrator", row.Cells["mPrintBy"].Value);
            form.Close();
        }

        [Fact]
        public void EditingAProfileKeepsItsLogos()
        {
            int id = CompanyProfileManager.Save(new CompanyProfile { mName = "Vellaza", mReportLogo = Logo(4, 3), mBackgroundLogo = Logo(8, 5) });
            Form form = Open(new Vellaza.Pelnonix.CompanyProfile.CompanyProfile(), 2);
            UltraGrid grid = Find<UltraGrid>(form, "ultraGrid1");
            // The profile is picked by id because the store also holds another profile.
            Handle(form, "ultraGrid1_DoubleClickRow", grid, new DoubleClickRowEventArgs(grid.Rows.Single(r => (int)r.Cells["mId"].Value == id)));
            Find<TextBox>(form, "NametextBox").Text = "Vellaza Trading";

            Assert.Equal(id, ((ICRUD)form).SaveRecords());

            CompanyProfile saved = CompanyProfileManager.GetItem(id);
            Assert.Equal("Vellaza Trading", saved.mName);
            // Both logos keep their sizes after an edit that changes only the name.
            Assert.Equal(new Size(4, 3), SizeOf(saved.mReportLogo));
            Assert.Equal(new Size(8, 5), SizeOf(saved.mBackgroundLogo));
            Assert.Equal(2, CompanyProfileManager.GetList().Count); // the seed's and this one
            form.Close();
        }

        [Fact]
        public void AuditTrailOpensAgainAfterItsFormWasClosed()
        {
            // One plugin instance is opened twice.
            var plugin = new Vellaza.Pelnonix.CompanyProfile.AuditTrail.AuditTrail();
            Form first = Open(plugin, 0);
            first.Close();

            // Initializing again after the first form closed gives a new, visible form whose
            // Plugin property points back to the same plugin.
            Form second = Open(plugin, 0);

            Assert.NotSame(first, second);
            Assert.True(second.Visible);
            Assert.Same(plugin, ((Vellaza.Pelnonix.CompanyProfile.AuditTrail.Default)second).Plugin);
            second.Close();
        }
    }
}
