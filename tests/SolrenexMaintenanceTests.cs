/*
 * Tests the Solrenex maintenance forms through the same calls the main window makes. A plugin is
 * initialized, its public Default_Load is invoked, fields are filled by control name, and
 * SaveRecords returns the new id, or 0 when the save is refused. The picker forms are built
 * directly with mICRUDToServer set and then driven by button clicks or row double-clicks raised
 * through reflection; the test then reads the id the form holds afterwards. Every test signs in as
 * user 1 except the rights test, which switches to user 99.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Xunit;
using M = Vellaza.Solrenex.Maintenance;
using P = Vellaza.Solrenex.Product;

namespace Vellaza.Tests
{
    /// <summary>
    /// The maintenance modules (part 008): each plugin's form saves through its manager, and the
    /// pick-or-register forms hand the chosen or new row's id back to the form that opened them.
    /// </summary>
    public class SolrenexMaintenanceTests : FreshStore
    {
        public SolrenexMaintenanceTests()
        {
            // User 1 is the signed-in user for both session classes; the rights test overrides
            // user_id afterwards.
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 1;
            Vellaza.Solrenex.Utilities.SessionUtil.mUser = new Users { mId = 1 };
        }

        /// <summary>The plugin's form as the main window gets it, loaded.</summary>
        private static Form Open(IPlugin plugin)
        {
            plugin.Initialize();
            Form form = plugin.mForm;
            // GetMethod with no binding flags finds only public methods, so Default_Load must be
            // public; it is called with a null sender.
            form.GetType().GetMethod("Default_Load").Invoke(form, new object[] { null, EventArgs.Empty });
            return form;
        }

        private static T Field<T>(Form form, string name) where T : Control
        {
            // Controls.Find searches nested containers too, and taking [0] throws
            // IndexOutOfRangeException when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Fill(Form form, string name, string text)
        {
            Field<Control>(form, name).Text = text;
        }

        private static int Save(Form form)
        {
            // Saves through the form's ICRUD interface inside ClosingDialogs; the tests read a
            // returned 0 as "nothing was saved".
            return ClosingDialogs(() => ((ICRUD)form).SaveRecords());
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the non-public On… method whose single parameter is exactly e's runtime type,
            // then invokes it, which fires that event's handlers as a real click or move would.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        private static void DoubleClickRow(Form form, int row)
        {
            Control grid = Field<UltraGrid>(form, "ultraGrid1").Controls[0];
            // The double-click is raised on the UltraGrid's first child control, in column 0 of
            // the given row; that child must have a non-public OnCellDoubleClick that takes
            // DataGridViewCellEventArgs.
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>
        /// Each case pairs a code-and-name plugin with a function that reads back the stored name
        /// for an id.
        /// </summary>
        public static IEnumerable<object[]> CodeNamePostPlugins()
        {
            yield return new object[] { new M.Division.Division(), (Func<int, string>)(id => DivisionManager.GetItem(id).mName) };
            yield return new object[] { new M.Incoterms.Incoterms(), (Func<int, string>)(id => IncotermsManager.GetItem(id).mName) };
            yield return new object[] { new M.TypeOfIndustry.TypeOfIndustry(), (Func<int, string>)(id => TypeOfIndustryManager.GetItem(id).mName) };
            yield return new object[] { new M.Warehouse.Warehouse(), (Func<int, string>)(id => WarehouseManager.GetItem(id).mName) };
            yield return new object[] { new M.ProjectMaintenance.ProjectPhase.ProjectPhase(), (Func<int, string>)(id => ProjectPhaseManager.GetItem(id).mName) };
        }

        [Theory]
        [MemberData(nameof(CodeNamePostPlugins))]
        public void CodeNameAndPostPluginSavesItsRow(IPlugin plugin, Func<int, string> storedName)
        {
            Form form = Open(plugin);
            ((ICRUD)form).NewRecord();
            Fill(form, "CodetextBox", "ABC");
            Fill(form, "NametextBox", "First entry");

            int id = Save(form);

            Assert.NotEqual(0, id);
            Assert.Equal("First entry", storedName(id));
            // After saving, the form's grid is expected to hold exactly the one new row.
            Assert.Equal(1, Field<UltraGrid>(form, "ultraGrid1").Rows.Count);
        }

        [Fact]
        public void ProjectDescriptionKeepsItsPhase()
        {
            int phase = ClosingDialogs(() => ProjectPhaseManager.Save(new ProjectPhase { mCode = "PH1", mName = "Design", mUserId = 1 }));
            Form form = Open(new M.ProjectMaintenance.ProjectDescription.ProjectDescription());
            ((ICRUD)form).NewRecord();
            Fill(form, "CodetextBox", "PD1");
            Fill(form, "NametextBox", "Drawings");
            // The phase is chosen by assigning its id to the combo's Value.
            Field<UltraCombo>(form, "ProjectPhaseultraCombo").Value = phase;

            int id = Save(form);

            Assert.Equal(phase, ProjectDescriptionManager.GetItem(id).mProjectPhaseId);
        }

        [Fact]
        public void MachineIsSavedWithItsSupplier()
        {
            int supplier = ClosingDialogs(() => SupplierManager.Save(new Supplier { mCode = "SUP", mName = "Acme Tools", mUserId = 1 }));
            Form form = Open(new M.MachineAndPreventive.MachineAndPreventive());
            ((ICRUD)form).NewRecord();
            Fill(form, "CodetextBox", "MC-01");
            Fill(form, "NametextBox", "Lathe");
            Fill(form, "SerialNotextBox", "SN-778");
            Field<UltraCombo>(form, "SupplierultraCombo").Value = supplier;

            MachineAndPreventive stored = MachineAndPreventiveManager.GetItem(Save(form));

            Assert.Equal("SN-778", stored.mSerialNo);
            Assert.Equal(supplier, stored.mSupplierId);
        }

        [Fact]
        public void ExchangeRateEnteredTodayIsFoundBySignIn()
        {
            Form form = Open(new M.ExchangeRate.ExchangeRate());
            ((ICRUD)form).NewRecord();
            Fill(form, "ValueFromtextBox", "1");
            Fill(form, "ValueTotextBox", "56.25");

            Save(form);

            // The rate is found by today's date alone, with no date entered on the form, so the
            // save is expected to stamp the current date.
            ExchangeRate today = ExchangeRateManager.GetList(new ExchangeRateCriteria()).Single(x => x.mDate.Date == DateTime.Now.Date);
            Assert.Equal(56.25m, today.mValueTo);
        }

        [Fact]
        public void PersonnelSignatureIsStoredAndReadBackAsAnImage()
        {
            Form form = Open(new M.Personnel.Personnel());
            ((ICRUD)form).NewRecord();
            Fill(form, "NametextBox", "Ana Reyes");
            Fill(form, "DesignationtextBox", "Buyer");
            Fill(form, "AppPasswordtextBox", "abcd efgh");
            var signature = new Bitmap(40, 20);
            // Only a 10 × 10 square starting at (5, 5) is black, so the pixel at (8, 8) checked
            // below lies inside it.
            using (Graphics g = Graphics.FromImage(signature)) g.FillRectangle(Brushes.Black, 5, 5, 10, 10);
            Field<PictureBox>(form, "SignaturepictureBox").Image = signature;

            Personnel stored = PersonnelManager.GetItem(Save(form));

            Assert.Equal("abcd efgh", stored.mAppPassword);
            // The signature is stored as bytes; reading it back as a Bitmap proves that the size
            // and the pixels survive the round trip.
            using (var image = new Bitmap(new MemoryStream(stored.mSignatureImg)))
            {
                Assert.Equal(new Size(40, 20), image.Size);
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(8, 8).ToArgb());
            }
        }

        [Fact]
        public void SignatureDrawnOnThePadIsWhatIsSaved()
        {
            var pad = new M.Personnel.DigitalSignatureForm();
            // A left-button move at (100, 50) draws on the pad; the stroke is expected to reach
            // (102, 52), while an untouched corner stays fully transparent.
            Raise(pad.Controls.Find("signaturePanel", true)[0], "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 50, 0));
            Raise(pad.Controls.Find("Savebutton", true)[0], "OnClick", EventArgs.Empty);

            Bitmap saved = pad.GetSignatureBitmap();
            Assert.Equal(Color.Black.ToArgb(), saved.GetPixel(102, 52).ToArgb());
            Assert.Equal(0, saved.GetPixel(10, 10).A);
        }

        [Fact]
        public void RecordBreakingARuleIsNotSaved()
        {
            Form form = Open(new M.Personnel.Personnel());
            ((ICRUD)form).NewRecord();
            // Only the name is filled, and the empty designation is expected to stop the save.
            Fill(form, "NametextBox", "No designation");

            Assert.Equal(0, Save(form));
            Assert.DoesNotContain(PersonnelManager.GetList(), x => x.mName == "No designation");
        }

        [Fact]
        public void UserWithoutRightsCannotSave()
        {
            Vellaza.Pelnonix.Utilities.SessionUtil.user_id = 99;
            // NewRecord is never called here, and the refused save must still return 0 and store
            // nothing.
            Form form = Open(new M.Warehouse.Warehouse());
            Fill(form, "CodetextBox", "WH9");
            Fill(form, "NametextBox", "Refused");

            Assert.Equal(0, Save(form));
            Assert.Empty(WarehouseManager.GetList());
        }

        [Fact]
        public void DoubleClickedRowIsEditedInPlace()
        {
            int id = ClosingDialogs(() => WarehouseManager.Save(new Warehouse { mCode = "WH1", mName = "Main", mUserId = 1 }));
            Form form = Open(new M.Warehouse.Warehouse());
            // Double-clicking row 0 loads the existing warehouse, so the save updates that row
            // instead of adding a second one.
            DoubleClickRow(form, 0);
            Fill(form, "NametextBox", "Central");

            Assert.Equal(id, Save(form));
            Assert.Equal("Central", WarehouseManager.GetItem(id).mName);
            Assert.Single(WarehouseManager.GetList());
        }

        [Fact]
        public void PickerRegistersTheNameTheCallerTyped()
        {
            var f = new M.Department.Default();
            // Default_Load runs twice: once before the name and flag are set, and once after the
            // handle exists and both are in place, so the form picks up the caller's name.
            f.Default_Load(null, EventArgs.Empty);
            f.mICRUDToServer = true;
            f.department_name = "Finance";
            int handedBack = 0;
            // The id is captured while the form closes, because the Save click is expected to save
            // the department and close the picker.
            f.FormClosing += (s, e) => handedBack = ((M.Department.Default)s).mDepartmentId;
            // Reading Handle forces the window handle to be created without showing the form.
            IntPtr handle = f.Handle;
            f.Default_Load(null, EventArgs.Empty);
            Fill(f, "CodetextBox", "FIN");

            ClosingDialogs(() => { Raise(Field<Button>(f, "Savebutton"), "OnClick", EventArgs.Empty); return 0; });

            Assert.NotEqual(0, handedBack);
            Assert.Equal("Finance", DepartmentManager.GetItem(handedBack).mName);
        }

        [Fact]
        public void PickerHandsBackTheRowDoubleClicked()
        {
            ClosingDialogs(() => ProjectManager.Save(new Project { mCode = "P1", mName = "Tower", mUserId = 1 }));
            int second = ClosingDialogs(() => ProjectManager.Save(new Project { mCode = "P2", mName = "Bridge", mUserId = 1 }));
            var f = new M.ProjectMaintenance.Project.Default { mICRUDToServer = true };
            IntPtr handle = f.Handle;
            f.Default_Load(null, EventArgs.Empty);

            // Row 1 is expected to be the second project saved, whose id the picker then holds.
            DoubleClickRow(f, 1);

            Assert.Equal(second, f.mProjectId);
        }

        [Fact]
        public void PersonnelOpenedWithAnIdEditsThatPerson()
        {
            // Starting with mPersonnelId 1 makes the form edit that person, so only the e-mail
            // changes while the stored name stays.
            var f = new M.Personnel.Default { mICRUDToServer = true, mPersonnelId = 1 };
            f.Default_Load(null, EventArgs.Empty);
            Fill(f, "EmailtextBox", "admin@example.com");

            Assert.Equal(1, Save(f));
            Assert.Equal("admin@example.com", PersonnelManager.GetItem(1).mEmail);
            Assert.Equal("Administrator", PersonnelManager.GetItem(1).mName);
        }

        [Fact]
        public void CategorySavedAndPostedIsListedAndPickedForAProduct()
        {
            var categories = new P.ProductCategory.Default();
            IntPtr handle = categories.Handle;
            categories.Default_Load(null, EventArgs.Empty);
            categories.NewRecord();
            Fill(categories, "CodetextBox", "WRT");
            Fill(categories, "NametextBox", "Writing Instruments");

            // The SavePost button saves and posts in one step; only posted categories are then
            // picked for the product below.
            ClosingDialogs(() => { Raise(Field<Button>(categories, "SavePostbutton"), "OnClick", EventArgs.Empty); return 0; });

            var posted = (ProductCategory)Field<UltraGrid>(categories, "ultraGrid1").Rows.Single().ListObject;
            Assert.True(posted.mPost);
            Form product = Open(new P.ProductPlugin());
            ((ICRUD)product).NewRecord();
            Fill(product, "NametextBox", "Ballpen blue");
            Field<UltraCombo>(product, "CategoryultraCombo").Value = posted.mId;
            Field<UltraCombo>(product, "UnitultraCombo").Value = UnitManager.GetList().First(u => u.mName == "Piece").mId;
            // The inventory combo also takes a unit id, set here to the same Piece unit as the
            // unit combo.
            Field<UltraCombo>(product, "InventoryultraCombo").Value = UnitManager.GetList().First(u => u.mName == "Piece").mId;
            Field<UltraCombo>(product, "CurrencyultraCombo").Value = Vellaza.Solrenex.Bll.CurrencyManager.GetList().First(c => c.mCode == "PHP").mId;

            int id = Save(product);

            Assert.Equal(posted.mId, ProductManager.GetItem(id).mProductCategoryId);
        }
    }
}
