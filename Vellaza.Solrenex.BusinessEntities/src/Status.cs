/*
 * Holds a status lookup on BusinessBase with a code, a name and a post flag. Only the name is
 * validated.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Status : BusinessBase
    {
        public override int mId { get; set; }
        public string mCode { get; set; }

        /// <summary>
        /// The name must be 3 to 150 characters long. The Display name "Name" makes the message
        /// read "The Name must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [NotNullOrEmpty(Message = "Please enter valid status name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        public Status()
            : base()
        {


        }


    }
}
