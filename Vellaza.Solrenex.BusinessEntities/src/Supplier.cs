/*
 * Defines the supplier entity on BusinessBase, with validation only on mCode and mName. Address
 * and accreditation data are held in collection properties, two of which are paired with a second
 * collection of the same type.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class Supplier : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        public override int mId { get; set; }

        /// <summary>
        /// The Display name feeds the message, so a two-character code fails with "The Code must be
        /// at least 3 characters long."; the same text shows for values over 150 characters, and
        /// Required also rejects null, empty or whitespace-only values.
        /// </summary>
        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Code")]
        [NotNullOrEmpty(Message = "Please enter valid supplier code.")]
        public string mCode { get; set; }

        [Required]
        [StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
        [Display(Name = "Name")]
        [NotNullOrEmpty(Message = "Please enter valid supplier name.")]
        public string mName { get; set; }

        public string mAddress { get; set; }

        public string mTin { get; set; }

        public string mContactNo { get; set; }

        public string mSalesPerson { get; set; }

        public bool mVatRegistered { get; set; }

        /// <summary>
        /// A decimal here, unlike Customer's int mVatRate, so fractional rates fit; mWithholdingTax
        /// is a decimal too.
        /// </summary>
        public decimal mVatRate { get; set; }

        public decimal mWithholdingTax { get; set; }

        public string mBusinessStyle { get; set; }

        public string mEmail { get; set; }

        public string mTermsAndConditions { get; set; }

        public bool mPost { get; set; }

        public string mFaxNo { get; set; }

        public int mAtcCodeId { get; set; }

        public int mTypeOfIndustryId { get; set; }

        public int mBankId { get; set; }

        public string mAccountNo { get; set; }

        public int mSupplierAccreditationId { get; set; }

        public SupplierAddressesDetailCollection mSupplierAddressesDetailCollection { get; set; }
        
        public SupplierAddressesDetailCollection mDeletedSupplierAddressesDetailCollection { get; set; }
                        
        /// <summary>
        /// mSupplierAccreditationCollection has no second collection paired with it, unlike the
        /// address and accreditation detail collections; all five are declared without an
        /// initializer.
        /// </summary>
        public SupplierAccreditationCollection mSupplierAccreditationCollection { get; set; }

        public SupplierAccreditationDetailCollection mSupplierAccreditationDetailCollection { get; set; }
        
        public SupplierAccreditationDetailCollection mDeletedSupplierAccreditationDetailCollection { get; set; }
        
        /// <summary>
        /// Same individual-name and payment fields as Customer, with the same types.
        /// </summary>
        public string mPayableTo { get; set; }
        
        public int mPaymentType { get; set; }
        
        public int mPaymentTerms { get; set; }
        
        public bool mCheckIfIndividual { get; set; }
        
        public string mIndiLastname { get; set; }
        
        public string mIndiFirstname { get; set; }
        
        public string mIndiMiddlename { get; set; }
        #endregion
    }
}
