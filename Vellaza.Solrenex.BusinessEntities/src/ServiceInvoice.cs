/*
 * Holds a service invoice header on BusinessBase. Only the customer and company ids carry
 * validation attributes. Everything else is a plain auto-property: numbering, date, payment mode,
 * person ids, VAT and discount settings, notes, the email subject, and display text for the
 * customer, people and project. Child data sits in two kinds of collections, detail lines and
 * attached files, and each kind is split into a current set and a deleted set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoice : BusinessBase
    {

        public override int mId
        {
            get;
            set;
        }


        public string mNumber
        {
            get;
            set;
        }


        public DateTime mDate
        {
            get;
            set;
        }


        /// <summary>
        /// Required alone never rejects an int, because the default 0 is not null. The NotEqualTo
        /// check with mValue "0" is the one configured to catch an unselected customer, with the
        /// prompt shown.
        /// </summary>
        [Required]
        [NotEqualTo(mValue = "0", Message = "Please select customer")]
        public int mCustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// The company id gets the same pair of checks as mCustomerId.
        /// </summary>
        [Required]
        [NotEqualTo(mValue = "0", Message = "Please select company")]
        public int mCompanyId
        {
            get;
            set;
        }

        public int mModeOfPaymentId
        {
            get;
            set;
        }


        /// <summary>
        /// The prepared, checked and approved person ids carry no validation, so an unset 0 passes
        /// for each of them.
        /// </summary>
        public int mPreparedById
        {
            get;
            set;
        }


        public int mCheckedById
        {
            get;
            set;
        }

        public int mApprovedById
        {
            get;
            set;
        }



        public bool mPost
        {
            get;
            set;
        }


        public bool mIsVatInclusive
        {
            get;
            set;
        }


        public bool mIsVat
        {
            get;
            set;
        }

        /// <summary>
        /// The VAT value is an int, while mDiscountValue is a decimal paired with the free-form
        /// string mDiscountType. Nothing in this class reads or checks either one.
        /// </summary>
        public int mVatValue
        {
            get;
            set;
        }

        public bool mIsExempt
        {
            get;
            set;
        }


        public string mDiscountType
        {
            get;
            set;
        }


        public decimal mDiscountValue
        {
            get;
            set;
        }



        public bool mWithQuote
        {
            get;
            set;
        }


        public string mSubjectForEmail
        {
            get;
            set;
        }


        public string mNotes
        {
            get;
            set;
        }

        public string mPaymentTerms
        {
            get;
            set;
        }


        public bool mIsBrowseAp
        {
            get;
            set;
        }



        /// <summary>
        /// The customer name, address, TIN and phone text sit beside mCustomerId. Nothing in this
        /// class keeps them consistent with that id.
        /// </summary>
        public string mCustomerName
        {
            get;
            set;
        }



        public string mCustomerAddress
        {
            get;
            set;
        }


        public string mCustomerTin
        {
            get;
            set;
        }


        public string mCustomerTelNo
        {
            get;
            set;
        }


        public string mPreparedByName
        {
            get;
            set;
        }



        public string mApprovedByName
        {
            get;
            set;
        }


        public string mCheckedByName
        {
            get;
            set;
        }

        public string mWacNumber
        {
            get;
            set;
        }

        public string mProjectByName
        {
            get;
            set;
        }

        public string mProjectTitle
        {
            get;
            set;
        }

        public string mContractDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Detail lines and deleted detail lines are held in two separate collections of the same
        /// type. This constructor does not create either collection.
        /// </summary>
        public ServiceInvoiceDetailCollection mServiceInvoiceDetailCollection
        {
            get;
            set;
        }


        public ServiceInvoiceDetailCollection mDeletedServiceInvoiceDetailCollection
        {
            get;
            set;
        }


        /// <summary>
        /// Attached files follow the same split into a current collection and a deleted collection.
        /// </summary>
        public AttachedFilesCollection mAttachedFilesCollection
        {
            get;
            set;
        }


        public AttachedFilesCollection mDeletedAttachedFilesCollection
        {
            get;
            set;
        }

        public ServiceInvoice()
            : base()
        {

        }



    }
}
