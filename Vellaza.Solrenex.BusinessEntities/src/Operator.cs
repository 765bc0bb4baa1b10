/*
 * Operator record whose code and name are validated by DataAnnotations and project attributes,
 * plus a post flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Operator : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// The code must be 3 to 50 characters, so "AB" fails with "The mCode must be at least 3
		/// characters long."; Required catches a null, which StringLength passes.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid operator code.")]
		public string mCode { get; set; }

		/// <summary>
		/// The name uses the same checks with a 150-character ceiling.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid operator name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }


		#endregion Properties

	}
}
