/*
 * Project description with a code, a name and a post flag, linked to a phase by id and by phase
 * name.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProjectDescription : BusinessBase
	{
		public override int mId { get; set; }
		public string mCode { get; set; }
		public string mName { get; set; }
		public bool mPost { get; set; }
		public int mProjectPhaseId { get; set; }
		public string mProjectPhaseName { get; set; }
	}
}
