/*
 * Inventory category with a validated code and name, a post flag, an mItemCategoryId link and an
 * mIsInventoriable flag.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class InventoryCategory : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// There is no Display attribute, so messages use the property name. A 2-character code
		/// gives "The mCode must be at least 3 characters long."
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid inventory category code.")]
		public string mCode { get; set; }

		/// <summary>
		/// Names may run 3 to 150 characters; Required rejects a null, which StringLength lets
		/// through.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid inventory category name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }
		public int mItemCategoryId { get; set; }
		public bool mIsInventoriable { get; set; }


		#endregion Properties

	}
}
