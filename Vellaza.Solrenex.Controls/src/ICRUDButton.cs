/*
 * Hosts the edit panel's action buttons and passes each click on as a plain event to the owning
 * form. Button visibility is settled in two ways. Save & Print and Save & Post are shown at load
 * time only if a handler is subscribed. Sign and Cancel follow the mSignVisible and mCancelVisible
 * setters.
 */
using System;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Controls
{
    /// <summary>
    /// The action buttons of an edit panel; each raises its event for the form. The Sign button
    /// shows only when mSignVisible is set; Save & Print and Save & Post only where the form handles them.
    /// </summary>
    public partial class ICRUDButton : UserControl
    {
        public ICRUDButton()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Checked once, when the control loads. Handlers must be attached before then, or
            // these buttons stay hidden even if a handler is added later.
            SaveAndPrintbutton.Visible = _SaveAndPrint != null;
            SavePostbutton.Visible = _SavePostRecord != null;
            base.OnLoad(e);
        }

        public event EventHandler _SaveRecord;
        private void Savebutton_Click(object sender, EventArgs e)
        {
            // When no handler is subscribed, the click does nothing.
            if (_SaveRecord != null) _SaveRecord(this, new EventArgs());
        }

        public event EventHandler _SaveAndPrint;
        private void SaveAndPrintbutton_Click(object sender, EventArgs e)
        {
            if (_SaveAndPrint != null) _SaveAndPrint(this, new EventArgs());
        }

        public event EventHandler _SavePostRecord;
        private void SavePostbutton_Click(object sender, EventArgs e)
        {
            if (_SavePostRecord != null) _SavePostRecord(this, new EventArgs());
        }

        public event EventHandler _SignRecord;
        private void Signbutton_Click(object sender, EventArgs e)
        {
            if (_SignRecord != null) _SignRecord(this, new EventArgs());
        }

        public event EventHandler _CancelTransaction;
        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            if (_CancelTransaction != null) _CancelTransaction(this, new EventArgs());
        }

        private bool signVisible;
        public bool mSignVisible
        {
            get { return signVisible; }
            // The designer starts Sign hidden, so the button appears only after this setter is
            // given true.
            set { signVisible = value; Signbutton.Visible = value; }
        }

        /// <summary>
        /// Starts true to match the designer, where Cancel is visible.
        /// </summary>
        private bool cancelVisible = true;
        public bool mCancelVisible
        {
            get { return cancelVisible; }
            set { cancelVisible = value; Cancelbutton.Visible = value; }
        }
    }
}
