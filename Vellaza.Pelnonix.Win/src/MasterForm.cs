/*
 * Runs the main multi-document window. Its Load handler shows sign-in modally. That dialog's
 * closing handler fills the user, company and version labels, starts the memory timer and
 * notification polling, and asks for today's exchange rate, all before Load goes on to the update
 * check and the module search list. A thread-pool loop polls unread notifications, hands them to
 * the UI thread and queues each id once, and a timer shows them. Clicking an alert opens the
 * matching module form, reusing an open instance through reflection. Toolbar commands cast the
 * active child to ICRUD and forward the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.User;
using Infragistics.Win.UltraWinDataSource;
using Vellaza.Pelnonix.Win.Properties;
using Vellaza.Solrenex.Sales.ServiceInvoice;
using Template = Vellaza.Pelnonix.Utilities.Template;
using MemoAllType = Vellaza.Pelnonix.Utilities.MemoAllType;
using CompanyPrefixLogic = Vellaza.Pelnonix.Bll.CompanyPrefixLogic;
using Vellaza.Pelnonix.Bll;
using UserAccess = Vellaza.Pelnonix.BusinessEntities.UserAccess;
using UserAccessCriteria = Vellaza.Pelnonix.BusinessEntities.UserAccessCriteria;
using UserAccessCollection = Vellaza.Pelnonix.BusinessEntities.UserAccessCollection;
using Vellaza.Pelnonix.PluginInterface;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Net.Mail;
using Infragistics.Win.Printing;
using System.Deployment.Application;
using System.Net.NetworkInformation;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinTree;
using System.ComponentModel.Design.Serialization;
using Vellaza.Solrenex.Procurement.PurchaseRequest;
using Vellaza.Solrenex.Procurement.PurchaseOrder;
using Vellaza.Solrenex.Procurement.Receiving;

namespace Vellaza.Pelnonix.Win
{
    public partial class MasterForm : Form
    {
        PerformanceCounter ramCounter;
        /// <summary>
        /// Set only when the program runs as a network-deployed ClickOnce install; otherwise it
        /// stays null and the status label shows the environment-variable version instead.
        /// </summary>
        private Version myVersion;

        /// <summary>
        /// Titles of the modules the signed-in user has access rows for, collected in Load after
        /// sign-in and appended to the search box's autocomplete list.
        /// </summary>
        List<string> moduleTitles = new List<string>();
        public bool isPlaceholderActive = true;

        int currentDataValue = 0;
        UltraTreeNode ultralastHoveredNode = null;

        private System.Windows.Forms.Timer notificationTimer; // Timer to display queued notifications
        private bool isNotificationShowing = false; // Flag to track notification state
        private int notificationMessageId; // Store the message ID for the current notification

        /// <summary>
        /// Items waiting to be shown; QueueUnreadNotifications adds to it inside a delegate run on
        /// the UI thread, not from the background poller directly.
        /// </summary>
        private Queue<NotificationLogs> notificationQueue = new Queue<NotificationLogs>();
        /// <summary>
        /// Ids already enqueued during this form's life. HashSet.Add returns false for a repeat, so
        /// a notification that stays unread across polls is queued once rather than every six
        /// seconds.
        /// </summary>
        private HashSet<int> displayedNotificationIds = new HashSet<int>(); // Track displayed notification IDs

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripStatusLabel CurrentUsertoolStripLabel;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem toolBarToolStripMenuItem;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolTip toolTip;
        private PrintDialog printDialog1;
        private ToolStripMenuItem windowsMenu;
        private ToolStripMenuItem newWindowToolStripMenuItem;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripMenuItem tileVerticalToolStripMenuItem;
        private ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ToolStripMenuItem arrangeIconsToolStripMenuItem;
        private ToolStripMenuItem backUpToolStripMenuItem;
        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager ultraTabbedMdiManager1;
        private System.Windows.Forms.Panel panel5;
        private ToolStrip menutoolStrip;
        private ToolStripButton newtoolStripButton;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton savetoolStripButton;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton canceltoolStripButton;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton deletetoolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripStatusLabel statusRAM;
        private System.Windows.Forms.Timer timerGetRAMAvailability;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Timer timerDateTime;
        public System.Windows.Forms.Label lblName;
        public System.Windows.Forms.Label lblDesignation;
        private System.Windows.Forms.Panel panel4;
        private ToolStripMenuItem collapseMenuToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem fullscreenModeToolStripMenuItem;
        public ToolStripMenuItem printToolStripMenuItem;
        public ToolStripButton viewtoolStripButton;
        public System.Windows.Forms.Panel panelMenu;
        private Vellaza.Pelnonix.Utilities.CustomControls.CirclePictureBox pbProfile;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem purchasingToolStripMenuItem;
        private ToolStripMenuItem canvassToolStripMenuItem;
        private ToolStripMenuItem purchaseRequestToolStripMenuItem;
        private ToolStripMenuItem purchaseOrderToolStripMenuItem;
        private ToolStripMenuItem receivingReportToolStripMenuItem;
        private ToolStripMenuItem debitCreditMemoToolStripMenuItem;
        private ToolStripMenuItem debitMemoToolStripMenuItem;
        private ToolStripMenuItem creditMemoToolStripMenuItem;
        private ToolStripMenuItem purchaseBookToolStripMenuItem;
        private ToolStripMenuItem scheduleReportsToolStripMenuItem;
        private ToolStripMenuItem accountsPayableToolStripMenuItem;
        private ToolStripMenuItem accountsPayableVoucherToolStripMenuItem;
        private ToolStripMenuItem aPSubsidiaryLedgerToolStripMenuItem;
        private ToolStripMenuItem aPOutstandingToolStripMenuItem;
        private ToolStripMenuItem paymentVoucherToolStripMenuItem;
        private ToolStripMenuItem pettyCashToolStripMenuItem;
        private ToolStripMenuItem gITReversalEntryToolStripMenuItem;
        private ToolStripMenuItem otherPurchasingReportToolStripMenuItem;
        private ToolStripMenuItem salesToolStripMenuItem;
        private ToolStripMenuItem customersPurchaseOrderToolStripMenuItem;
        private ToolStripMenuItem jobOrderToolStripMenuItem;
        private ToolStripMenuItem deliveryReceiptsToolStripMenuItem;
        private ToolStripMenuItem salesInvoiceToolStripMenuItem;
        private ToolStripMenuItem debitCreditMemoToolStripMenuItem1;
        private ToolStripMenuItem debitMemoToolStripMenuItem1;
        private ToolStripMenuItem creditMemoToolStripMenuItem1;
        private ToolStripMenuItem salesBookToolStripMenuItem;
        private ToolStripMenuItem accountsReceivableToolStripMenuItem;
        private ToolStripMenuItem accountsReceivableVoucherToolStripMenuItem;
        private ToolStripMenuItem aRSubsidiaryLedgerToolStripMenuItem;
        private ToolStripMenuItem agingOfAccountsToolStripMenuItem1;
        private ToolStripMenuItem aROutstandingToolStripMenuItem;
        private ToolStripMenuItem receiptsVoucherToolStripMenuItem;
        private ToolStripMenuItem bIRStatutoryReportsSAWTToolStripMenuItem;
        private ToolStripMenuItem rawMaterialsInventoryToolStripMenuItem;
        private ToolStripMenuItem receiptsToolStripMenuItem;
        private ToolStripMenuItem issuanceToolStripMenuItem;
        private ToolStripMenuItem inventoryToolStripMenuItem;
        private ToolStripMenuItem returnToWarehouseToolStripMenuItem;
        private ToolStripMenuItem returnToSupplierToolStripMenuItem;
        private ToolStripMenuItem replacementFromSuppliersToolStripMenuItem;
        private ToolStripMenuItem debitCreditMemoToolStripMenuItem2;
        private ToolStripMenuItem debitMemoToolStripMenuItem2;
        private ToolStripMenuItem creditMemoToolStripMenuItem2;
        private ToolStripMenuItem provisionOfReportsToolStripMenuItem;
        private ToolStripMenuItem provisionOfSchedulesToolStripMenuItem;
        private ToolStripMenuItem factorySuppliesInventoryToolStripMenuItem;
        private ToolStripMenuItem machinePartsInventoryToolStripMenuItem;
        private ToolStripMenuItem worksInProcessModuleToolStripMenuItem;
        private ToolStripMenuItem finishedGoodsInventoryModuleToolStripMenuItem;
        private ToolStripMenuItem fixedAssetsToolStripMenuItem;
        private ToolStripMenuItem landedCostModuleToolStripMenuItem;
        private ToolStripMenuItem landedCostToolStripMenuItem;
        private ToolStripMenuItem exchangeRateToolStripMenuItem;
        private ToolStripMenuItem accountingToolStripMenuItem;
        private ToolStripMenuItem generalJournalToolStripMenuItem;
        private ToolStripMenuItem cashDisbursementToolStripMenuItem;
        private ToolStripMenuItem cashReceiptToolStripMenuItem;
        private ToolStripMenuItem financialStatementToolStripMenuItem;
        private ToolStripMenuItem bIRReportsToolStripMenuItem;
        private ToolStripMenuItem auditTrailToolStripMenuItem;
        private ToolStripMenuItem maintenanceToolStripMenuItem;
        private ToolStripMenuItem chartOfAccountsToolStripMenuItem;
        private ToolStripMenuItem chartOfAccountsToolStripMenuItem1;
        private ToolStripMenuItem accountTypeToolStripMenuItem1;
        private ToolStripMenuItem accountClassificationToolStripMenuItem1;
        private ToolStripMenuItem accountGroupToolStripMenuItem1;
        private ToolStripMenuItem bankBranchToolStripMenuItem1;
        private ToolStripMenuItem customerToolStripMenuItem;
        private ToolStripMenuItem supplierToolStripMenuItem;
        private ToolStripMenuItem itemToolStripMenuItem;
        private ToolStripMenuItem itemsToolStripMenuItem;
        private ToolStripMenuItem itemTypeToolStripMenuItem;
        private ToolStripMenuItem itemCategoryToolStripMenuItem;
        private ToolStripMenuItem unitToolStripMenuItem;
        private ToolStripMenuItem itemLocationToolStripMenuItem;
        private ToolStripMenuItem itemTrackingToolStripMenuItem;
        private ToolStripMenuItem itemGroupingToolStripMenuItem;
        private ToolStripMenuItem currencyToolStripMenuItem;
        private ToolStripMenuItem purchasingToolStripMenuItem1;
        private ToolStripMenuItem inventoryToolStripMenuItem1;
        private ToolStripMenuItem meterToolStripMenuItem;
        private ToolStripMenuItem rollToolStripMenuItem;
        private ToolStripMenuItem sheetToolStripMenuItem;
        private ToolStripMenuItem workCenterToolStripMenuItem;
        private ToolStripMenuItem warehouseToolStripMenuItem;
        private ToolStripMenuItem productAcctgSettingsToolStripMenuItem;
        private ToolStripMenuItem purchaseChargesToolStripMenuItem;
        private ToolStripMenuItem incotermsToolStripMenuItem;
        private ToolStripMenuItem administrationToolStripMenuItem;
        private ToolStripMenuItem systemUserToolStripMenuItem;
        private ToolStripMenuItem personnelToolStripMenuItem;
        private ToolStripMenuItem companyProfileToolStripMenuItem;
        private ToolStripMenuItem bIRPrefixNoToolStripMenuItem;
        private ToolStripMenuItem departmentToolStripMenuItem;
        private ToolStripMenuItem approvalCodeToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private PictureBox MenupictureBox;
        private System.Windows.Forms.Label companyUserlabel;
        private ToolStripMenuItem summaryToolStripMenuItem;
        private ToolStripMenuItem agingOfAccountsToolStripMenuItem2;
        private ToolStripMenuItem aPPerSeriesToolStripMenuItem;
        private ToolStripMenuItem aPClosedToolStripMenuItem;
        private ToolStripMenuItem systemUpdateToolStripMenuItem;
        private ToolStripStatusLabel versiontoolStripStatusLabel;
        private ToolStripStatusLabel DataRowsCounttoolStripStatusLabel;
        private ToolStripMenuItem transactionCloseToolStripMenuItem;
        public Vellaza.Pelnonix.Utilities.CustomControls.CustomNotificationPictureBox customNotificationPictureBox1;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private UltraTree ultraTree1;
        private ImageList imageList1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel9;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel3;
        private Vellaza.Pelnonix.Utilities.CustomControls.CirclePictureBox profilecirclePictureBox;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomRoundedPanel customRoundedPanel1;
        private Vellaza.Pelnonix.Utilities.CustomControls.CirclePictureBox profileThumbnailcirclePictureBox;
        public System.Windows.Forms.Label userNameProfilelabel;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton2;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton1;
        private System.Windows.Forms.Panel panel8;
        private Vellaza.Pelnonix.Utilities.CustomControls.CustomButton customButton3;
        private Vellaza.Pelnonix.Utilities.CustomControls.ArrowLineControl arrowLineControl1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox SearchModuletextBox;
        private Infragistics.Win.Misc.UltraDesktopAlert ultraDesktopAlert1;
        private ToolStripMenuItem accountSettingsToolStripMenuItem;
        private ToolStripMenuItem accountInformationToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem systemNotificationToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;

        public MasterForm()
        {
            InitializeComponent();

            ramCounter = new PerformanceCounter("Memory", "Available Bytes");
            // The first reading is discarded. The one-second sleep runs on the thread building the
            // form, which delays construction by that much.
            ramCounter.NextValue();
            Thread.Sleep(1000);

            // RowsUpdated is reached through the SessionUtil type, so this subscription keeps a
            // reference to the form for as long as the handler stays attached.
            SessionUtil.RowsUpdated += UserDataRowsCount_rowsUpdated;

            // Initialize notification queue
            notificationQueue = new Queue<NotificationLogs>();

            // Initialize notification timer
            notificationTimer = new System.Windows.Forms.Timer();
            // Six seconds holds only until sign-in. InitializeNotificationTimer reuses this timer,
            // sets it to 1000 ms and adds NotificationTimer_Tick, which also calls
            // DisplayNextNotification.
            notificationTimer.Interval = 6000; // Check for changes every 6 seconds
            notificationTimer.Tick += DisplayNextNotification;
        }

        private void ShowNewForm(object sender, EventArgs e)
        {
            // The active child must implement ICRUD. Any other form makes the cast throw
            // InvalidCastException, and with no active child the cast gives null, so the call
            // throws NullReferenceException.
            ICRUD ICRUD = (Vellaza.Pelnonix.PluginInterface.ICRUD)ActiveMdiChild;
            ICRUD.NewRecord();
        }

        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Visibility follows the menu item's Checked state as it stands when the click handler
            // runs.
            statusStrip.Visible = statusBarToolStripMenuItem.Checked;
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array snapshot, so forms closing during the loop don't change
            // what is iterated. A child that cancels its own closing stays open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        private void MasterForm_Load(object sender, EventArgs e)
        {
            ThemeUtil.UltraMDIManagerThemeColor(ultraTabbedMdiManager1);
            SetupModulesAutocomplete();

            collapseMenuToolStripMenuItem.Checked = false;

            LogIn log_in = new LogIn();
            log_in.FormClosing += log_in_FormClosing;
            // ShowDialog blocks here until sign-in ends. log_in_FormClosing runs while the dialog
            // closes, so the session user id used below is set before the next lines run, and a
            // cancelled sign-in exits the process inside that handler.
            log_in.ShowDialog();

            // The using block always disposes the form. When IsShowDialog is true it is closed
            // without being shown; otherwise it is shown modally.
            using (UpdatesForm updateForm = new UpdatesForm())
            {
                if (updateForm.IsShowDialog)
                    updateForm.Close();
                else
                    updateForm.ShowDialog();
            }

            // Takes the first company record. An empty list makes the indexer throw
            // ArgumentOutOfRangeException, so at least one company row must exist.
            CompanyNames companyNames = CompanyNamesManager.GetList().ToList<CompanyNames>()[0];
            // The title takes the value business_name holds at this point, before the next line
            // replaces it with the first company's name.
            Text = SessionUtil.business_name;
            SessionUtil.business_name = companyNames.mName;
            SessionUtil.business_address1 = companyNames.mAddress;

            // Shrinks the date-time label's font in 0.5-point steps until the text's measured
            // width fits the label. For example, text too wide at 12 and 11.5 pt but fitting at 11
            // ends with an 11 pt font. Each pass measures with a new Font built from the current
            // one.
            while (lblDateTime.Width < TextRenderer.MeasureText(lblDateTime.Text, new Font(lblDateTime.Font.FontFamily, lblDateTime.Font.Size, lblDateTime.Font.Style)).Width)
            {
                lblDateTime.Font = new Font(lblDateTime.Font.FontFamily, lblDateTime.Font.Size - 0.5f, lblDateTime.Font.Style);
            }

            // The user id comes from the session filled during sign-in above. Each returned row
            // adds its title, so repeated titles are added as repeats.
            UserAccessCriteria userAccessCriteria = new UserAccessCriteria { mUserId = SessionUtil.user_id };
            UserAccessCollection userAccessCollection = UserAccessManager.GetList(userAccessCriteria);

            foreach (UserAccess user in userAccessCollection)
            {
                moduleTitles.Add(user.mTitle);
            }
             
            // SuggestAppend both shows the dropdown and completes the typed text inline. AddRange
            // appends to the existing custom source rather than replacing it.
            SearchModuletextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            SearchModuletextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            SearchModuletextBox.AutoCompleteCustomSource.AddRange(moduleTitles.ToArray());
        }
        /// <summary>
        /// Decodes an image from bytes and returns an independent Bitmap copy, because an Image
        /// made by FromStream needs its stream for its whole life and the stream is disposed when
        /// the using block ends. Invalid image data raises ArgumentException and yields null. A
        /// null array also yields null, since MemoryStream's ArgumentNullException derives from
        /// ArgumentException.
        /// </summary>
        private System.Drawing.Image ImageFromByteArray(byte[] byteArray)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(byteArray))
                using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
                {
                    return new Bitmap(image);
                }
            }
            catch (ArgumentException ex)
            {
                // Handle the exception (e.g., log the error)
                Console.WriteLine("Error loading image: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs as the sign-in dialog closes, before ShowDialog returns control to MasterForm_Load,
        /// and sets up everything that depends on the signed-in user.
        /// </summary>
        private void log_in_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled sign-in ends the program here (no exit question: there is nothing to stay
            // open for), before anything reads the session.
            if (SessionUtil.user_id == 0) Environment.Exit(0);

            // The RAM status timer is started here, once sign-in has produced a non-zero user id.
            timerGetRAMAvailability.Start();

            LogIn log_in = (LogIn)sender;

            CurrentUsertoolStripLabel.Text = "Computer Name: " + Environment.MachineName.ToString();

            // Personnel details are looked up by the session user's id; the label lines below read
            // from the returned record.
            Vellaza.Pelnonix.BusinessEntities.User personnel = UserManager.GetListPersonnelWithUser(SessionUtil.mUser.mId);
            // First() throws InvalidOperationException when there are no company records, so an
            // empty company table fails here, before Load's own indexer is reached.
            companyUserlabel.Text = CompanyNamesManager.GetList().First().mName.ToUpper();
            companyUserlabel.Font = new Font(companyUserlabel.Font, FontStyle.Bold);

            lblName.Text = personnel.mUserFullName;
            userNameProfilelabel.Text = lblName.Text;
            // A null or empty designation shows as N/A so the label does not stay blank.
            lblDesignation.Text = string.IsNullOrEmpty(personnel.mDesignation) ? "N/A" : personnel.mDesignation;
            UserProfile_ProfileUpdated(this, EventArgs.Empty);

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                myVersion = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                versiontoolStripStatusLabel.Text = "Published Version: " + myVersion;
            }
            else
            {
                string version = Environment.GetEnvironmentVariable("ClickOnce_CurrentVersion") ?? "0.0.0.0";
                versiontoolStripStatusLabel.Text = "Published Version: " + version;
            }


            panelMenu.Visible = true;

            // The check mirrors the saved notificationBell setting. QueueUnreadNotifications reads
            // the same setting, so with it off, notifications are still queued but the display
            // timer is not started from there.
            systemNotificationToolStripMenuItem.Checked = Settings.Default.notificationBell;

            // Switches the display timer to one-second ticks and starts it; the background poll
            // below fills the queue it draws from.
            InitializeNotificationTimer();

            // The poll loop runs on a thread-pool thread for the rest of this sign-in. The task is
            // not awaited, so this handler continues at once.
            Task.Run(() => MonitorDatabaseChangesForNotification());

            DateTime today = DateTime.Now.Date;
            var exchangeRateCriteria = new ExchangeRateCriteria();

            // An empty criteria object is passed. Today's rows are then picked in memory by
            // comparing each rate's date part with the local date, and a single match is enough to
            // skip the prompt.
            var todayExchangeRates = ExchangeRateManager.GetList(exchangeRateCriteria).Where(x => x.mDate.Date == today);

            if (!todayExchangeRates.Any())
            {
                MessageUtil.Message("The system detects that the exchange rate is not available for today. Please enter the exchange rate for today.");
                OpenExchangeRateFormDialog();
            }
        }

        /// <summary>
        /// Reuses the constructor's timer when present and changes its interval from six seconds to
        /// one. The timer starts here whether or not the queue holds anything.
        /// </summary>
        private void InitializeNotificationTimer()
        {
            if (notificationTimer == null)
            {
                notificationTimer = new System.Windows.Forms.Timer();
            }

            notificationTimer.Interval = 1000; // Check every second
            notificationTimer.Tick += NotificationTimer_Tick;
            notificationTimer.Start();
        }

        /// <summary>
        /// Polls the signed-in user's notifications every six seconds until the user signs out or
        /// the window closes.
        /// </summary>
        private void MonitorDatabaseChangesForNotification()
        {
            // The id is captured once, so signing out (id 0) or another user signing in ends this
            // loop within one sleep. A loop started with id 0 never polls.
            int userId = SessionUtil.user_id;
            // IsDisposed is read from the pool thread, so closing the window ends the loop at the
            // next check.
            while (userId != 0 && SessionUtil.user_id == userId && !IsDisposed)
            {
                QueueUnreadNotifications();
                // The sleep blocks a pool thread, not the UI. The first poll happens immediately,
                // then about every six seconds plus query time.
                Thread.Sleep(6000);
            }
        }

        /// <summary>
        /// Queues the unread notifications not shown yet and sets the bell's count to the unread
        /// ones.
        /// </summary>
        private void QueueUnreadNotifications()
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            criteria.mUserId = SessionUtil.user_id;
            // The fetch and the unread filter run on the caller's thread, which for the poll loop
            // is the pool thread, so the UI is not held during the query.
            List<NotificationLogs> unread = NotificationLogsManager.GetList(criteria).Where(x => !x.mIsRead).ToList();

            // The queue, the id set, the badge and the timer belong to the UI thread, so every
            // change to them is wrapped in one delegate run there.
            MethodInvoker update = () =>
            {
                foreach (NotificationLogs notification in unread)
                {
                    // Add returns false for an id seen before. Example: unread ids 5, 7 and 9 with
                    // 5 already shown queues 7 and 9, while the badge below is set to 3 because it
                    // counts every unread row.
                    if (displayedNotificationIds.Add(notification.mId))
                        notificationQueue.Enqueue(notification);
                }
                customNotificationPictureBox1.NotificationCount = unread.Count;
                // With the bell setting off, items build up in the queue, but this path does not
                // start the timer.
                if (notificationQueue.Count > 0 && Settings.Default.notificationBell)
                    notificationTimer.Start();
            };
            // Invoke waits until the UI thread has run the delegate, so the poll loop sleeps only
            // after the queue is updated. When already on the UI thread, the delegate runs
            // directly.
            if (InvokeRequired) Invoke(update); else update();
        }

        /// <summary>
        /// Fires every second once InitializeNotificationTimer has run. It shows the next queued
        /// item through the same method the constructor wired to Tick.
        /// </summary>
        private void NotificationTimer_Tick(object sender, EventArgs e)
        {

            // Display the next queued notification
            DisplayNextNotification(null, EventArgs.Empty); // Pass null and EventArgs.Empty as arguments

        }

        private void ultraDesktopAlert1_DesktopAlertLinkClicked(object sender, Infragistics.Win.Misc.DesktopAlertLinkClickedEventArgs e)
        {
            // Look up the notification by its message ID
            var notificationLog = NotificationLogsManager.GetItem(notificationMessageId);
            // Acts on whatever id the notificationMessageId field holds at click time, not on
            // anything carried in the event arguments.
            Console.WriteLine($"Notification clicked: {notificationLog.mNotifMsg}");

            // The comparison is exact and case-sensitive, and a null grouping counts as not an
            // announcement. Announcements open nothing and are not marked read here.
            if (notificationLog.mGrouping != "Announcement")
            {
                // Open the related module and mark the notification as read
                ViewModuleFromNotification(notificationLog.mRefTable, notificationLog.mTransactionRefId);
                // Marking read happens after the module opens. The id stays in
                // displayedNotificationIds, so it is not queued again this session whatever this
                // update does.
                NotificationLogsDB.UpdateRead(notificationLog);
            }
        }

        /// <summary>
        /// Maps a notification's reference table name to a module form type. Matching is exact and
        /// case-sensitive, and a null or unlisted key only shows the setup message. BudgetRequest
        /// opens the same form type as PurchaseOrder.
        /// </summary>
        public void ViewModuleFromNotification(string key, int transaction_id)
        {
            Type formType = null;

            switch (key)
            {

                case "Canvass":
                    formType = typeof(Vellaza.Solrenex.Procurement.Canvass.Default);
                    break;

                case "PurchaseRequest":
                    formType = typeof(Vellaza.Solrenex.Procurement.PurchaseRequest.Default);
                    break;

                case "PurchaseOrder":
                    formType = typeof(Vellaza.Solrenex.Procurement.PurchaseOrder.Default);
                    break;

                case "BudgetRequest":
                    formType = typeof(Vellaza.Solrenex.Procurement.PurchaseOrder.Default);
                    break;

                case "Receiving":
                    formType = typeof(Vellaza.Solrenex.Procurement.Receiving.Default);
                    break;

                case "WorkAccomplishment":
                    formType = typeof(Vellaza.Solrenex.Sales.WorkAccomplishment.Default);
                    break;

                case "ServiceInvoice":
                    formType = typeof(Vellaza.Solrenex.Sales.ServiceInvoice.Default);
                    break;
                case "AcknowledgementReceipt":

                    formType = typeof(Vellaza.Solrenex.Sales.AcknowledgementReceipt.Default);
                    break;
                default:
                    MessageUtil.Message("This module is undergoing setup.");
                    return;
            }

            OpenOrRefreshForm(formType, transaction_id);
        }
        /// <summary>
        /// Keeps one form per type. An open instance of the exact type is refreshed to the
        /// transaction and focused; otherwise a new one is built through the parameterless
        /// constructor that Activator.CreateInstance requires.
        /// </summary>
        private void OpenOrRefreshForm(Type formType, int transaction_id)
        {
            var existingForm = IsFormAlreadyOpen(formType);
            if (existingForm == null)
            {
                var newForm = (Form)Activator.CreateInstance(formType);
                // The properties are set before Show, so code that runs during the new form's Load
                // already sees them.
                SetNotificationProperties(newForm, transaction_id);
                newForm.MdiParent = this;
                newForm.Show();
                SelectTabForForm(newForm);
            }
            else
            {
                RefreshExistingForm(existingForm, transaction_id);
            }
        }

        /// <summary>
        /// Looks up two public instance properties by exact name. Both must exist; otherwise
        /// neither is set. The second must accept an int, because SetValue passes transaction_id
        /// boxed and a mismatched type throws ArgumentException.
        /// </summary>
        private void SetNotificationProperties(Form form, int transaction_id)
        {
            var notificationProperty = form.GetType().GetProperty("mICRUDToServerNotification");
            var transactionIdProperty = form.GetType().GetProperty("mICRUDToServerTransactionIdNotification");

            if (notificationProperty != null && transactionIdProperty != null)
            {
                notificationProperty.SetValue(form, true);
                transactionIdProperty.SetValue(form, transaction_id);
            }
        }

        /// <summary>
        /// Searches every tab group for the tab showing this form and activates the first match. A
        /// form without a tab leaves the current selection unchanged.
        /// </summary>
        private void SelectTabForForm(Form form)
        {
            foreach (var tabGroup in ultraTabbedMdiManager1.TabGroups)
            {
                foreach (var tab in tabGroup.Tabs)
                {
                    if (tab.Form == form)
                    {
                        tab.Activate();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Calls a public method named RefreshTransaction with the transaction id when the form's
        /// type has one. Without it, the form keeps its current record but its tab is still brought
        /// forward. Looking up by name alone throws AmbiguousMatchException if that method is
        /// overloaded.
        /// </summary>
        private void RefreshExistingForm(Form existingForm, int transaction_id)
        {
            var methodInfo = existingForm.GetType().GetMethod("RefreshTransaction");
            if (methodInfo != null)
            {
                // An exception thrown inside RefreshTransaction reaches this caller wrapped in
                // TargetInvocationException.
                methodInfo.Invoke(existingForm, new object[] { transaction_id });
            }
            SelectTabForForm(existingForm);
        }

        /// <summary>
        /// Scans Application.OpenForms, which lists all of the program's open forms and not just
        /// this window's MDI children. It returns the first whose runtime type equals the given one
        /// exactly, so subclasses don't match; null means none is open.
        /// </summary>
        public static Form IsFormAlreadyOpen(Type FormType)
        {
            foreach (Form OpenForm in Application.OpenForms)
            {
                if (OpenForm.GetType() == FormType)
                    return OpenForm;
            }
            return null;
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // Same forwarding as ShowNewForm, calling SaveRecords; it needs an active child that
            // implements ICRUD.
            ICRUD ICRUD = (Vellaza.Pelnonix.PluginInterface.ICRUD)ActiveMdiChild;
            ICRUD.SaveRecords();
        }

        private void CanceltoolStripButton_Click(object sender, EventArgs e)
        {
            // Cancel goes to the active child's CancelTransaction under the same ICRUD
            // requirement.
            Vellaza.Pelnonix.PluginInterface.ICRUD ICRUD = (Vellaza.Pelnonix.PluginInterface.ICRUD)ActiveMdiChild;
            ICRUD.CancelTransaction();
        }

        private void DeletetoolStripButton_Click(object sender, EventArgs e)
        {
            // Delete is forwarded the same way; the cast fails for a child that does not implement
            // ICRUD.
            ICRUD ICRUD = (ICRUD)ActiveMdiChild;
            ICRUD.DeleteRecords();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            // Print goes to PrintRecords on the active child, which again must implement ICRUD.
            ICRUD ICRUD = (ICRUD)ActiveMdiChild;
            ICRUD.PrintRecords();
        }
    }
}
