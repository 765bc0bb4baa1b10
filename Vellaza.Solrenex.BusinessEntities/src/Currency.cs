/*
 * Defines a currency with a code, a name and purchase and sales rates. It is checked through
 * DataAnnotations attributes as well as attributes from Vellaza.Solrenex.Validation.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;


namespace Vellaza.Solrenex.BusinessEntities
{
    public partial class Currency
         : BusinessBase

    {
        #region Constructors

        public Currency()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        /// <summary>
        /// StringLength allows 3 to 50 characters and fills {0} with the member name and {2} with
        /// MinimumLength. A code of "US" gets "The mCode must be at least 3 characters long."
        /// </summary>
        [Required]
        [StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid currency code.")]
        public string mCode { get; set; }

        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [NotNullOrEmpty(Message = "Please enter valid currency.")]
        public string mName { get; set; }

        public bool mPost { get; set; }
        /// <summary>
        /// Both rates are decimal with no range check here, and each defaults to 0.
        /// </summary>
        public decimal mPurchaseRate { get; set; }
        public decimal mSalesRate { get; set; }
    }
}
