/*
 * Holds a type-of-industry lookup on BusinessBase with a validated code and name and a post flag.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class TypeOfIndustry : BusinessBase
    {
        public override int mId { get; set; }
        /// <summary>
        /// The code must be 3 to 50 characters long. The Display name "Code" makes the message read
        /// "The Code must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Code")]
        [NotNullOrEmpty(Message = "Please enter valid type of industry code.")]
        public string mCode { get; set; }

        /// <summary>
        /// The name uses the same checks with an upper limit of 150 characters.
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [NotNullOrEmpty(Message = "Please enter valid type of industry name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        public TypeOfIndustry()
            : base()
        {


        }
    }
}
