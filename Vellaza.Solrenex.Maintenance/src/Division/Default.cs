/*
 * Maintains division records through the generic maintenance form, with the grid's columns given
 * as property-name/header pairs and three edit controls added in the constructor. List, fetch,
 * save and delete go to DivisionManager, with an empty criteria object for the list. ShowRecord
 * and ReadRecord move code, name and post between a division and the controls in opposite
 * directions.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;

namespace Vellaza.Solrenex.Maintenance.Division
{
    /// <summary>
    /// The division list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Division>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Division", (int)Modules.Division)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// Holds the current record id for the base form; nothing in this class assigns it.
        /// </summary>
        protected override int RecordId { get; set; }

        /// <summary>
        /// The criteria object is created with no filter values set here.
        /// </summary>
        protected override IList GetList() { return DivisionManager.GetList(new DivisionCriteria()); }
        protected override BusinessEntities.Division GetItem(int id) { return DivisionManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Division record) { return DivisionManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Division record) { return DivisionManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Division record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.Division record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
