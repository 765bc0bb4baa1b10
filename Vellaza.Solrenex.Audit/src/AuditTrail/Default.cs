using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit.AuditTrail
{
    /// <summary>
    /// The Audit Trail screen: Search lists the audit rows written in the date range (table, row,
    /// field, old and new value, user) in the grid. The trail is only read here, so the toolbar actions do nothing.
    /// </summary>
    public partial class Default : Form, ICRUD
    {
        public Default()
        {
            InitializeComponent();
        }

        public IPluginHost PluginHost { get; set; }
        public IPlugin Plugin { get; set; }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            AuditCollection audits = AuditTrailManager.GetList(new AuditCriteria
            {
                mStartDate = StartdateTimePicker.Value.Date,
                mEndDate = EnddateTimePicker.Value.Date.AddDays(1).AddTicks(-1)
            });
            ultraGrid1.SetDataBinding(audits, null, true);
        }

        public void NewRecord() { }
        public int SaveRecords() { return 0; }
        public void CancelTransaction() { }
        public void DeleteRecords() { }
        public void PrintRecords() { }
    }
}
