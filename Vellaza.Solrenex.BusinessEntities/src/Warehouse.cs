/*
 * Defines the warehouse entity: an id, a flag, and a code and name checked by Required, length and
 * non-empty rules.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class Warehouse : BusinessBase
    {
        #region Attributes

        public override int mId { get; set; }
        
        /// <summary>
        /// The code allows 3 to 50 characters and the name 3 to 150, and both lengths report the
        /// same minimum-length message.
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid warehouse code.")]
        public string mCode { get; set; }
        
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid warehouse name.")]
        public string mName { get; set; }

        public bool mPost { get; set; }

        #endregion
    }
}
