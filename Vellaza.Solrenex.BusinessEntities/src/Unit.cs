/*
 * Holds a unit lookup on BusinessBase with a validated code and name and a post flag.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Unit : BusinessBase
    {
        public override int mId { get; set; }
        /// <summary>
        /// The code must be 3 to 50 characters long. There is no Display name, so for "ab" the
        /// message reads "The mCode must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid unit code.")]
        public string mCode { get; set; }


        /// <summary>
        /// The name gets the same checks with a 150-character upper limit.
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid unit name.")]
        public string mName { get; set; }


        public bool mPost { get; set; }

        public Unit()
            : base()
        {
        }
    }
}
