/*
 * Plain data holder for a branch: an id that overrides BusinessBase's member, and a name.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class Branch : BusinessBase
	{
		public override int mId { get; set; }
		public string mName { get; set; }

		public Branch() { }
	} // end of class Branch
}
