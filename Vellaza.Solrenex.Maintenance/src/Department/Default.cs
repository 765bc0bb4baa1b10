/*
 * Maintains department records through a generic maintenance form: the constructor declares the
 * grid's columns as property-name/header pairs and adds the edit controls, while the overrides
 * hand list, fetch, save and delete calls to DepartmentManager. ShowRecord and ReadRecord copy the
 * same three values between a department and the code, name and post controls, in opposite
 * directions. The public mDepartmentId and department_name properties let a caller supply a record
 * id and a starting name.
 */
using System.Collections;
using System.Windows.Forms;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Maintenance.Department
{
    /// <summary>
    /// The department list, with the code, name and post of the record in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.Department>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private CheckBox PostcheckBox;

        public Default() : base("Department", (int)Modules.Department)
        {
            SetColumns("mCode", "Code", "mName", "Name", "mPost", "Post");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        public int mDepartmentId { get; set; }
        public string department_name { get; set; }

        /// <summary>
        /// Backed by mDepartmentId, so an id a caller sets on that property is the id this form
        /// works with, and the reverse.
        /// </summary>
        protected override int RecordId { get { return mDepartmentId; } set { mDepartmentId = value; } }

        /// <summary>
        /// Only the name box is prefilled from department_name; the code and post controls are left
        /// as they are.
        /// </summary>
        protected override void NewFromCaller()
        {
            NametextBox.Text = department_name;
        }

        protected override IList GetList() { return DepartmentManager.GetList(new DepartmentCriteria()); }
        protected override BusinessEntities.Department GetItem(int id) { return DepartmentManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.Department record) { return DepartmentManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.Department record) { return DepartmentManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.Department record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.Department record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
