/*
 * Plain data holder for a division: an overridden id, a code, a name and a post flag, with no
 * validation or behavior.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Division : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public string mCode { get; set; }
		public string mName { get; set; }
		public bool mPost { get; set; }

		#endregion Properties

	}
}
