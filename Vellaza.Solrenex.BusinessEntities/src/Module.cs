/*
 * Module entry holding both the overridden mId and a separate mModuleId, with title, item key,
 * group key, subgroup and an mEditButton string.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	#region Module

	public class Module : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public int mModuleId { get; set; }
		public string mTitle { get; set; }
		public string mItemKey { get; set; }
		public string mGroupKey { get; set; }
		public string mSubGroup { get; set; }
		public string mEditButton { get; set; }

		#endregion Properties
	}

	#endregion Module
}
