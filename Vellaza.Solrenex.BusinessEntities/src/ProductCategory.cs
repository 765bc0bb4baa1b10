/*
 * Holds a product category record on BusinessBase. It has a code and a name checked by data
 * annotation attributes, a post flag, and an inventory category id stored beside that category's
 * name text.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductCategory : BusinessBase
    {

        public override int mId { get; set; }

        /// <summary>
        /// The code must be 3 to 50 characters long. There is no Display name, so for "ab" the
        /// message reads "The mCode must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid category code.")]
        public string mCode { get; set; }

        /// <summary>
        /// The name gets the same checks as mCode but allows up to 150 characters.
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid category name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        public int mInventoryCategoryId { get; set; }

        public string mInventoryCategoryName { get; set; }

        public ProductCategory()
            : base()
        {


        }


    }
}
