/*
 * Defines the customer entity as a property bag on BusinessBase, where mCode and mName carry the
 * only validation attributes and addresses are held in a pair of collection properties.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class Customer : BusinessBase
    {
        #region Functions and Procedures

        #endregion

        #region Attributes

        /// <summary>
        /// An overriding auto-property gets its own backing field, so reads and writes here do not
        /// go through BusinessBase's accessors.
        /// </summary>
        public override int mId { get; set; }
        
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings by default; NotNullOrEmpty
        /// comes from Vellaza.Solrenex.Validation and carries its own message.
        /// </summary>
        [Required]
        [NotNullOrEmpty(Message = "Please enter valid customer name.")]
        public string mName { get; set; }

        public string mAddress { get; set; }

        public string mContactNo { get; set; }

        public string mTinNo { get; set; }
        
        [Required]
        [NotNullOrEmpty(Message = "Please enter valid customer code.")]
        public string mCode { get; set; }

        public string mFaxNo { get; set; }

        public int mTerms { get; set; }

        public string mBusinessStyle { get; set; }

        public string mEmailAddress { get; set; }

        public int mTypeOfIndustryId { get; set; }

        /// <summary>
        /// An int, so a rate such as 12.5 cannot be stored; Supplier keeps its rate as a decimal.
        /// </summary>
        public int mVatRate { get; set; }

        public bool mIsVatRegister { get; set; }

        public int mAtcCodeId { get; set; }

        public bool mPost { get; set; }

        public string mTypeOfIndustryName { get; set; }

        public string mAtcCodeByName { get; set; }

        /// <summary>
        /// Both collections are declared without an initializer, so they are null until assigned.
        /// </summary>
        public CustomerAddressesDetailCollection mCustomerAddressesDetailCollection { get; set; }
        
        public CustomerAddressesDetailCollection mDeletedCustomerAddressesDetailCollection { get; set; }
        
        public int mBankId { get; set; }
        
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
