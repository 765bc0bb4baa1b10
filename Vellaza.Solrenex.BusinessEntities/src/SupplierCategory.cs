/*
 * Holds a supplier category on BusinessBase with a validated code and name, an integer passing
 * rate, and a post flag. Its criteria lines live in a current collection and a deleted collection
 * of the same type.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategory : BusinessBase
    {
        public override int mId { get; set; }
        /// <summary>
        /// The code must be 3 to 50 characters long. The Display name "Code" makes the message read
        /// "The Code must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Code")]
        [NotNullOrEmpty(Message = "Please enter valid product code.")]
        public string mCode { get; set; }

        /// <summary>
        /// The name gets the same checks up to 150 characters, and its Display name is "Name".
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [NotNullOrEmpty(Message = "Please enter valid product name.")]
        public string mName { get; set; }

        /// <summary>
        /// The passing rate is a whole number, while the criteria percents in the detail lines are
        /// decimals.
        /// </summary>
        public int mPassingRate { get; set; }
        
        public bool mPost { get; set; }


        /// <summary>
        /// Neither collection is created by this constructor.
        /// </summary>
        public SupplierCategoryDetailCollection mSupplierCategoryDetailCollection { get; set; }


        public SupplierCategoryDetailCollection mDeletedSupplierCategoryDetailCollection { get; set; }

        public SupplierCategory()
            : base()
        {


        }
    }
}
