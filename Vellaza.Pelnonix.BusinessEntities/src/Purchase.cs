/*
 * Purchase record holding only an id and a name, with no behavior of its own.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class Purchase : BusinessBase
	{
		public override int mId { get; set; }
		public string mName { get; set; }

		public Purchase() { }
	} // end of class Purchase
}
