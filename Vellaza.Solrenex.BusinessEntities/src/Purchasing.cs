/*
 * Describes a purchasing record with a code and a name, each checked for presence and length, plus
 * post and disable flags that default to false.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Purchasing : BusinessBase
    {
        public override int mId { get; set; }

        /// <summary>
        /// With MinimumLength 3, a two-character code such as "AB" fails with "The Code must be at
        /// least 3 characters long.", because {0} takes the display name and {2} takes the minimum
        /// length.
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Code")]
        [NotNullOrEmpty(Message = "Please enter valid product code.")]
        public string mCode { get; set; }

        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [NotNullOrEmpty(Message = "Please enter valid product name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        public bool mDisable { get; set; }

    }
}
