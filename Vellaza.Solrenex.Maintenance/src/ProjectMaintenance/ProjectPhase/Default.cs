/*
 * Edits project phase records with a code, a name and a Post flag. ProjectPhaseManager supplies
 * the list, fetch, save and delete that MaintenanceForm asks for, and ShowRecord and ReadRecord
 * copy the three fields between a record and the panel.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectPhase
{
    /// <summary>
    /// The project phase list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ProjectPhase>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Project Phase", (int)Modules.ProjectPhase)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// mProjectPhaseId backs RecordId, so setting it from outside sets the base form's record
        /// id. project_phase_name is the text NewFromCaller puts in the Name box.
        /// </summary>
        public int mProjectPhaseId { get; set; }
        public string project_phase_name { get; set; }

        protected override int RecordId { get { return mProjectPhaseId; } set { mProjectPhaseId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = project_phase_name;
        }

        /// <summary>
        /// GetList passes a default-constructed ProjectPhaseCriteria with no field set.
        /// </summary>
        protected override IList GetList() { return ProjectPhaseManager.GetList(new ProjectPhaseCriteria()); }
        protected override BusinessEntities.ProjectPhase GetItem(int id) { return ProjectPhaseManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ProjectPhase record) { return ProjectPhaseManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ProjectPhase record) { return ProjectPhaseManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ProjectPhase record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        /// <summary>
        /// ReadRecord writes back every field that ShowRecord shows, so a record read back unedited
        /// keeps its values.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.ProjectPhase record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
