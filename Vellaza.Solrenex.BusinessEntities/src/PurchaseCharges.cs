/*
 * Purchase charge record with a validated code and name and a post flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class PurchaseCharges : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// Codes must be 3 to 50 characters; "AB" gives "The mCode must be at least 3 characters
		/// long."; Required rejects a null.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid charges code.")]
		public string mCode { get; set; }

		/// <summary>
		/// Same rules for the name, capped at 150 characters.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid charges name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }


		#endregion Properties

	}
}
