/*
 * Edits project records with a code, a name and a Post flag. ProjectManager supplies the list,
 * fetch, save and delete that MaintenanceForm asks for, and ShowRecord and ReadRecord copy the
 * three fields between a record and the panel.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.Project
{
    /// <summary>
    /// The project list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Project>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Project", (int)Modules.Project)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        /// <summary>
        /// mProjectId backs RecordId, so setting it from outside sets the base form's record id.
        /// project_name is the text NewFromCaller puts in the Name box.
        /// </summary>
        public int mProjectId { get; set; }
        public string project_name { get; set; }

        protected override int RecordId { get { return mProjectId; } set { mProjectId = value; } }

        protected override void NewFromCaller()
        {
            NametextBox.Text = project_name;
        }

        /// <summary>
        /// GetList passes a default-constructed ProjectCriteria with no field set.
        /// </summary>
        protected override IList GetList() { return ProjectManager.GetList(new ProjectCriteria()); }
        protected override BusinessEntities.Project GetItem(int id) { return ProjectManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Project record) { return ProjectManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Project record) { return ProjectManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Project record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        /// <summary>
        /// ReadRecord writes back every field that ShowRecord shows, so a record read back unedited
        /// keeps its values.
        /// </summary>
        protected override void ReadRecord(BusinessEntities.Project record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
