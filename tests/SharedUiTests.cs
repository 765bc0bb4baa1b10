/*
 * Tests the shared UI layer, with one test per behaviour: how SessionUtil.UserValidate fills ten
 * permission flags by ref for a user and a module, the ControlUtil key filters for numeric boxes
 * and grid arrow keys, how SearchCustomerUserControl filters and hands back a customer through its
 * _GetCustomer event, and how MasterForm reacts as module windows close. Protected methods and
 * private members such as OnKeyDown, OnKeyPress, ChildForm_FormClosed and designer fields are
 * reached by reflection, so events fire as if raised by the keyboard or the form. SessionUtil
 * fields are static and keep their values between tests, so any test that depends on them sets
 * them itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Win;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Controls;
using Vellaza.Solrenex.Dal;
using Xunit;

namespace Vellaza.Tests
{
    /// <summary>
    /// The shared UI layer the modules rest on: access rights, key filters, the customer search,
    /// the main window's menu panel.
    /// </summary>
    public class SharedUiTests : FreshStore
    {
        [Fact]
        public void AccessRightsComeFromTheUsersAccessRow()
        {
            // The flags are passed by ref and keep their values across calls. The six set true for
            // user 1 read false after the second call, which shows UserValidate overwrites them
            // rather than only raising them.
            bool select = false, insert = false, update = false, delete = false, print = false;
            bool approved = false, check = false, noted = false, prepared = false, received = false;

            SessionUtil.user_id = 1;
            // The module id is the AccountType enum value cast to int. Only the first six rights
            // are asserted for user 1, and check through received are left unchecked.
            SessionUtil.UserValidate(ref select, ref insert, ref update, ref delete, ref print, ref approved, ref check, ref noted, ref prepared, ref received, (int)Vellaza.Pelnonix.BusinessEntities.Modules.AccountType);
            Assert.True(select && insert && update && delete && print && approved);

            // The test expects user id 99 to have no access row, and with no row every flag comes
            // back false.
            SessionUtil.user_id = 99;
            SessionUtil.UserValidate(ref select, ref insert, ref update, ref delete, ref print, ref approved, ref check, ref noted, ref prepared, ref received, (int)Vellaza.Pelnonix.BusinessEntities.Modules.AccountType);
            Assert.False(select || insert || update || delete || print || approved || check || noted || prepared || received);
        }

        /// <summary>
        /// Handled true means the filter dropped the key. A digit passes both filters, '.' passes
        /// only the decimal filter, a letter passes neither, and backspace passes both so editing
        /// keys still work.
        /// </summary>
        [Theory]
        [InlineData('7', false, false)]
        [InlineData('.', true, false)]
        [InlineData('a', true, true)]
        [InlineData('\b', false, false)]
        public void NumericBoxesDropOtherKeys(char key, bool droppedByInt, bool droppedByDecimal)
        {
            // Each filter gets its own event args, because a Handled value set by the first filter
            // would otherwise carry into the second filter's result.
            var intKey = new KeyPressEventArgs(key);
            // The sender is null, so the filters are exercised on the key character alone.
            ControlUtil.TextBoxNumericInt_KeyPress(null, intKey);
            var decimalKey = new KeyPressEventArgs(key);
            ControlUtil.TextBoxNumericDecimal_KeyPress(null, decimalKey);
            Assert.Equal(droppedByInt, intKey.Handled);
            Assert.Equal(droppedByDecimal, decimalKey.Handled);
        }

        [Fact]
        public void ArrowKeysInAGridMoveToTheCellOnTheirSide()
        {
            var grid = new UltraGrid();
            var form = new Form();
            form.Controls.Add(grid);
            form.Show();
            // A one-row AccountType list gives the grid its columns. The test needs columns up to
            // index 3 to exist.
            grid.SetDataBinding(new List<Vellaza.Pelnonix.BusinessEntities.AccountType> { new Vellaza.Pelnonix.BusinessEntities.AccountType() }, null, false);
            grid.KeyDown += ControlUtil.ultraGrid_KeyDown;
            // The test starts at column 2 so there is a neighbour on both sides: Right moves to 3,
            // then Left twice moves to 1.
            grid.Rows[0].Cells[2].Activate();
            // OnKeyDown is protected on Control. Invoking it raises KeyDown, which reaches
            // ultraGrid_KeyDown attached above, without a real keystroke.
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

            keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Right) });
            Assert.Equal(3, grid.ActiveCell.Column.Index);
            keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Left) });
            keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.Left) });
            Assert.Equal(1, grid.ActiveCell.Column.Index);
        }

        [Fact]
        public void CustomerSearchMatchesAnyWordAndHandsBackTheChosenCustomer()
        {
            // The two customers differ in every field, so a search word matches only one of them.
            CustomerDB.Save(new Customer { mCode = "C1", mName = "John Santos", mAddress = "Makati" });
            CustomerDB.Save(new Customer { mCode = "C2", mName = "Maria Cruz", mAddress = "Cebu" });

            var search = new SearchCustomerUserControl();
            Customer chosen = null;
            // The handler reads mCustomer only when _GetCustomer fires, so chosen stays null
            // unless the control raises the event.
            search._GetCustomer += (s, e) => chosen = search.mCustomer;
            // The editor is found by its designer name, searching nested controls as well.
            Control box = search.Controls.Find("ultraTextEditor1", true)[0];

            // Setting Text alone narrows the grid, and lowercase input still matches the stored
            // address written with a capital letter.
            box.Text = "cebu";
            Assert.Equal(1, search.mUltraGrid.Rows.Count);

            // A '\r' key press on the box takes the single filtered row; afterwards the box is
            // expected to be empty.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal("Maria Cruz", chosen.mName);
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void EnterOnTheCustomerListHandsBackOnlyTheChosenCustomer()
        {
            CustomerDB.Save(new Customer { mCode = "C1", mName = "John Santos", mAddress = "Makati" });
            CustomerDB.Save(new Customer { mCode = "C2", mName = "Maria Cruz", mAddress = "Cebu" });

            var search = new SearchCustomerUserControl();
            string chosen = "";
            // Appending name plus ';' counts how often the event fires. A second firing would give
            // the name twice.
            search._GetCustomer += (s, e) => chosen += search.mCustomer.mName + ";";
            search.Controls.Find("ultraTextEditor1", true)[0].Text = "cebu";

            // Enter on the list comes as a key down, then a key press.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search.mUltraGrid, new object[] { new KeyEventArgs(Keys.Enter) });
            // One Enter on the grid arrives as a key down and then a key press. The single
            // expected entry shows the pair raises _GetCustomer only once.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search.mUltraGrid, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal("Maria Cruz;", chosen);
        }

        [Fact]
        public void ClosingTheLastModuleWindowShowsTheMenuPanelAgain()
        {
            SessionUtil.user_id = 1;
            SessionUtil.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            // Plugins are loaded from the folder of the assembly that defines MasterForm, so
            // ViewModule can open "Warehouse" and "AtcCode" by name. CodeBase is a URI, and
            // Uri.LocalPath turns it into a file path.
            Global.Plugins.FindPlugins(Path.GetDirectoryName(new Uri(typeof(MasterForm).Assembly.CodeBase).LocalPath));
            using (var master = new MasterForm())
            {
                // The private menu item is read by reflection, and its Checked state is what the
                // test observes.
                var collapse = (ToolStripMenuItem)typeof(MasterForm).GetField("collapseMenuToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(master);
                // The private handler is bound to master and attached to each child by the test
                // itself, on the line that loops over the children.
                var closed = (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), master, "ChildForm_FormClosed");
                // The windows get handles, as on screen, so that Close raises FormClosed.
                master.Handle.ToString();
                master.ViewModule("Warehouse");
                master.ViewModule("AtcCode");
                // A copy of MdiChildren is taken so the indices used below stay fixed while
                // windows close.
                Form[] children = master.MdiChildren;
                foreach (Form child in children) { child.Handle.ToString(); child.FormClosed += closed; }

                // After the first of two closes one module window remains and Checked stays false;
                // after the second it turns true.
                Answering(children[0].Close);
                Assert.False(collapse.Checked);
                Answering(children[1].Close);
                Assert.True(collapse.Checked);
            }
        }

        [Fact]
        public void TheCustomerDialogShowsNoSaveAndPostItCannotDo()
        {
            SessionUtil.user_id = 1;
            SessionUtil.mUser = Vellaza.Pelnonix.Bll.UserManager.GetItem(1);
            var plugin = new Vellaza.Solrenex.Sales.DeliveryReceipts.DeliveryReceipts();
            plugin.Initialize();
            plugin.mForm.Show();
            var customer = (Control)plugin.mForm.GetType().GetField("CustomerultraCombo", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(plugin.mForm);
            // The first item of the customer combo's context menu opens the add-customer dialog.
            ToolStripItem addCustomer = customer.ContextMenuStrip.Items[0];

            bool shown = true;
            // shown starts true, so the assertion also fails if no dialog appears. The callback
            // reads the Visible property of SavePostbutton and then closes the dialog.
            Answering(addCustomer.PerformClick, dialog => { shown = dialog.Controls.Find("SavePostbutton", true)[0].Visible; dialog.Close(); });
            Assert.False(shown);
        }
    }
}
