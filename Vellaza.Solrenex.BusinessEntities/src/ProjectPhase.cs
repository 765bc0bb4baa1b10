/*
 * Plain project phase record: an overridden id, a code, a name and a post flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProjectPhase : BusinessBase
	{
		#region Properties
		public override int mId { get; set; }
		public string mCode { get; set; }
		public string mName { get; set; }
		public bool mPost { get; set; }
		#endregion Properties
	}
}
