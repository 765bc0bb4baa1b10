/*
 * Product grouping with a validated code and name, a category id and name pair, and a post flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProductGrouping : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// Codes of 3 to 50 characters pass; "AB" gives "The mCode must be at least 3 characters
		/// long."
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid grouping code.")]
		public string mCode { get; set; }

		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid grouping name.")]
		public string mName { get; set; }
		/// <summary>
		/// The id and the name are separate properties, and nothing here keeps mCategoryName in
		/// step with mCategoryId.
		/// </summary>
		public int mCategoryId { get; set; }
		public string mCategoryName { get; set; }
		public bool mPost { get; set; }

		#endregion Properties
	}
}
