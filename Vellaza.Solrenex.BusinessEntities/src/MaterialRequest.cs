/*
 * Material request header with its number and date, project and department ids, a priority string
 * and a non-inventory flag. It also holds requester, checker and approver ids and a post flag;
 * each id is 0 when unset.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class MaterialRequest : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public string mNumber { get; set; }
		public System.DateTime mDate { get; set; }
		public int mProjectId { get; set; }
		public int mDepartmentId { get; set; }
		public string mPriorityLevel { get; set; }
		public bool mIsNonInventory { get; set; }
		public int mRequestedById { get; set; }
		public int mCheckedById { get; set; }
		public int mApprovedById { get; set; }
		public bool mPost { get; set; }


		#endregion Properties

	}
}
