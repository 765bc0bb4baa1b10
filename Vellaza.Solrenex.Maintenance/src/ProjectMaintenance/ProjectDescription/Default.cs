/*
 * Edits project description records: a code, a name, a project phase chosen from a lookup, and a
 * Post flag. ProjectDescriptionManager does the list, fetch, save and delete for MaintenanceForm.
 * FillLists loads the phases into the combo. ShowRecord sets the combo by mProjectPhaseId and
 * ReadRecord reads the id back, while the list grid shows the phase by mProjectPhaseName.
 */
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectDescription
{
    /// <summary>
    /// The project description list, with the code, name, post and project phase of the record in
    /// the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ProjectDescription>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private UltraCombo ProjectPhaseultraCombo;
        private CheckBox PostcheckBox;

        public Default() : base("Project Description", (int)Modules.ProjectDescription)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mProjectPhaseName", "Project Phase", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            ProjectPhaseultraCombo = AddField("Project Phase", new UltraCombo { Name = "ProjectPhaseultraCombo" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// mProjectDescriptionId backs RecordId, so setting it sets the base form's record id.
        /// project_description_name is the text NewFromCaller puts in the Name box.
        /// </summary>
        public int mProjectDescriptionId { get; set; }
        public string project_description_name { get; set; }

        protected override int RecordId { get { return mProjectDescriptionId; } set { mProjectDescriptionId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = project_description_name;
        }

        protected override void FillLists()
        {
            UltraComboUtil.ProjectPhase(ProjectPhaseultraCombo);
        }

        /// <summary>
        /// The list comes from a default-constructed criteria object with no field set.
        /// </summary>
        protected override IList GetList() { return ProjectDescriptionManager.GetList(new ProjectDescriptionCriteria()); }
        protected override BusinessEntities.ProjectDescription GetItem(int id) { return ProjectDescriptionManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ProjectDescription record) { return ProjectDescriptionManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ProjectDescription record) { return ProjectDescriptionManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ProjectDescription record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            ProjectPhaseultraCombo.Value = record.mProjectPhaseId;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.ProjectDescription record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            // The phase id comes back through ControlUtil.UltraComboReturnValue, the counterpart
            // of the Value assignment in ShowRecord.
            record.mProjectPhaseId = ControlUtil.UltraComboReturnValue(ProjectPhaseultraCombo);
            record.mPost = PostcheckBox.Checked;
        }
    }
}
