/*
 * Product type with a code, a name, a category id and name pair, and post and disable flags.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProductType : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// mCode has no NotNullOrEmpty attribute, so only Required guards blank values; "AB" gives
		/// "The mCode must be at least 3 characters long."
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		public string mCode { get; set; }

		/// <summary>
		/// Display(Name = "Name") makes the length message read "The Name must be at least 3
		/// characters long."
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Name")]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid product name.")]
		public string mName { get; set; }
		public int mCategoryId { get; set; }
		public string mCategoryName { get; set; }
		public bool mPost { get; set; }
		public bool mDisable { get; set; }

		#endregion Properties
	}
}
