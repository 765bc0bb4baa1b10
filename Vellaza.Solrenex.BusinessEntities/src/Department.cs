/*
 * Plain data holder for a department: an overridden id, a code, a name and a post flag, with no
 * behavior.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Department : BusinessBase
	{
		public override int mId { get; set; }
		public string mCode { get; set; }

		/// <summary>
		/// Required rejects a null, empty or whitespace-only name by default, and NotNullOrEmpty
		/// carries its own message.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid department name.")]
		public string mName { get; set; }

		public bool mPost { get; set; }
	}
}
