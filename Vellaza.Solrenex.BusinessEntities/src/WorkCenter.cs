/*
 * Work center record holding an id, a validated code and name, and post and disable flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class WorkCenter : BusinessBase
    {

        #region Public Properties

        public override int mId { get; set; }

        /// <summary>
        /// A code must be 3 to 50 characters long; {0} fills in the display name and {2} the
        /// minimum, giving "The Code must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Code")]
        [Validation.NotNullOrEmpty(Message="Please enter valid product code.")]
        public string mCode { get; set; }

        /// <summary>
        /// Same rule as the code, but a name may run to 150 characters.
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [Validation.NotNullOrEmpty(Message = "Please enter valid product name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        public bool mDisable { get; set; }

        #endregion Public Properties


    }
}
