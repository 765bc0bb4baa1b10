/*
 * Issuance header holding its number, date, department, RSM and issuer ids, their display names,
 * and post, type and inventory markers. Lines are held two ways: two IssuanceDetailCollection
 * properties, one for current and one for deleted lines, plus a List<IssuanceDetail>.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
	public class Issuance : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public string mNumber { get; set; }
		public System.DateTime mDate { get; set; }
		public int mDepartmentId { get; set; }
		public int mRsmId { get; set; }
		public int mIssuedById { get; set; }
		public bool mPost { get; set; }
		public string mIssuanceType { get; set; }
		public bool mIsInventory { get; set; }

		public string mIssuedByName { get; set; }
		public string mDepartmentByName { get; set; }
		public string mRsmNumber { get; set; }

		/// <summary>
		/// None of these three properties is initialized here, so each stays null until a caller
		/// assigns it.
		/// </summary>
		public IssuanceDetailCollection mIssuanceDetailCollection { get; set; }
		public IssuanceDetailCollection mDeletedIssuanceDetailCollection { get; set; }

		public List<IssuanceDetail> Details { get; set; }

		#endregion Properties
	}
}
