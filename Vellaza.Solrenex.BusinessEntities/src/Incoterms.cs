/*
 * Data holder for an incoterms entry; its code and name carry DataAnnotations and project
 * validation attributes.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Incoterms : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// StringLength accepts 3 to 50 characters and fills {2} with the minimum. A two-letter
		/// code gives "The mCode must be at least 3 characters long." StringLength lets a null code
		/// through, and Required rejects it instead.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid incoterms code.")]
		public string mCode { get; set; }

		/// <summary>
		/// Same pattern for the name, with a 150-character upper limit.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid incoterms name.")]
		public string mName { get; set; }
		public bool mPost { get; set; }


		#endregion Properties

	}
}
