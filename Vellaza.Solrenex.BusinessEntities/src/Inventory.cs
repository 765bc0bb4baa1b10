/*
 * Product record with a validated code and name plus post and disable flags. Display attributes
 * give friendlier labels in validation messages.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Inventory : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// Display(Name = "Code") turns {0} into "Code", so a 2-character value gives "The Code
		/// must be at least 3 characters long."; values of 3 to 50 characters pass.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Code")]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid product code.")]
		public string mCode { get; set; }

		/// <summary>
		/// The name follows the same rules with a 150-character limit. The mPost and mDisable flags
		/// below carry no validation.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Name")]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid product name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }
		public bool mDisable { get; set; }


		#endregion Properties

	}
}
