/*
 * Product location record with a validated code and name and a post flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProductLocation : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// A 3 to 50 character code passes; "AB" yields "The mCode must be at least 3 characters
		/// long."; Required catches a null.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid location code.")]
		public string mCode { get; set; }

		/// <summary>
		/// Same checks for the name, up to 150 characters.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid location name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }


		#endregion Properties
	}
}
