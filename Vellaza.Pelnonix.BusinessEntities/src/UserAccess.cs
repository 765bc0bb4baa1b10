/*
 * One user's rights on one module. mUserId and mModuleId identify the pair, and five bools give
 * select, insert, update, delete and print rights. Further flags are named approved, prepared,
 * noted, received and checked, and strings carry the title and group keys.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class UserAccess : BusinessBase
	{
		public override int mId { get; set; }
		public int mUserId { get; set; }
		/// <summary>
		/// mModuleId is a plain int, not the Modules enum, so its type does not limit it to defined
		/// module codes.
		/// </summary>
		public int mModuleId { get; set; }
		public bool mSelect { get; set; }
		public bool mInsert { get; set; }
		public bool mUpdate { get; set; }
		public bool mDelete { get; set; }
		public bool mPrint { get; set; }
		public string mUserUserFullName { get; set; }

		public string mTitle { get; set; }
		public string mSubGroup { get; set; }
		public string mGroupKey { get; set; }
		public bool mIsApproved { get; set; }
		public bool mIsPrepared { get; set; }
		public bool mIsNoted { get; set; }
		public bool mIsReceived { get; set; }
		public bool mIsChecked { get; set; }

		public UserAccess()	{} 

	} //end of class UserAccess
}
