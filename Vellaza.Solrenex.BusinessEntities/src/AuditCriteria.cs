/*
 * Declares criteria classes. Most of them subclass an entity class and add a few extra properties,
 * so each instance carries every property of its base plus fields such as start and end dates or
 * boolean switches. The classes hold no logic, and any validation attributes on the base entity's
 * properties are inherited with them. ValidationCriteria alone has no base class.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class AuditCriteria : Audit
    {
        public string mRowIds { get; set; }
    }

    public class CustomerCriteria : Customer
    {
    }

    public class PersonnelCriteria : Personnel
    {
    }

    public class ProductCriteria : Product
    {
        #region Functions and Procedures

        /// <summary>
        /// These four dates are non-nullable, so an unset one reads as DateTime.MinValue rather
        /// than null, unlike the nullable pairs on PurchaseRequestCriteria.
        /// </summary>
        public DateTime mStartDatePrepared { get; set; }

        public DateTime mEndDatePrepared { get; set; }

        public DateTime mStartDateNeeded { get; set; }

        public DateTime mEndDateNeeded { get; set; }

        public string mFilterByItemType { get; set; }

        #endregion
    }

    public class ReceivingCriteria : Receiving
    {
        public bool mForDm { get; set; }
    }       

    public class PurchaseOrderCriteria : PurchaseOrder
    {
        /// <summary>
        /// Nullable, unlike the inherited mDeliveryDate, which is a plain DateTime.
        /// </summary>
        public DateTime? mStartDeliveyDate { get; set; }

        public DateTime? mEndDeliveryDate { get; set; }

        public bool mForRr { get; set; }

        public bool mForCm { get; set; }
    }

    public class ReceivingDetailCriteria : ReceivingDetail
    {
        public bool mForLc { get; set; }

        public string mTransactionType { get; set; }
    }

    public class PurchaseRequestCriteria : PurchaseRequest
    {
        /// <summary>
        /// Nullable, so null marks a bound that was not given; PurchaseRequest's own date
        /// properties are non-nullable.
        /// </summary>
        public DateTime? mStartDatePrepared { get; set; }

        public DateTime? mEndDatePrepared { get; set; }

        public DateTime? mStartDateNeeded { get; set; }

        public DateTime? mEndDateNeeded { get; set; }

        public bool mForPo { get; set; }

        public bool mForCanvass { get; set; }
    }

    public class PurchaseOrderDetailCriteria : PurchaseOrderDetail
    {
    }

    public class PurchaseRequestDetailCriteria : PurchaseRequestDetail
    {
        public int mCanvassDetailId { get; set; }
    }

    public class QuotationCriteria : Quotation
    {
        /// <summary>
        /// Non-nullable like ProductCriteria's dates, so a default instance has both set to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime mStartDate { get; set; }

        public DateTime mEndDate { get; set; }

        public bool mForPr { get; set; }
    }

    public class QuotationDetailCriteria : QuotationDetail
    {
    }

    public class UserAccessCriteria : UserAccess
    {
    }

    public class UsersCriteria : Users
    {
    }

    public class ValidationCriteria
    {
        public string mRfdNo { get; set; }
    }
}
