/*
 * Holds one service invoice line on BusinessBase, tied by id to a parent invoice and a work
 * accomplishment. It declares no constructor, so the compiler's default one runs the base
 * constructor.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoiceDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mServiceInvoiceId { get; set; }
       
        public int mWorkAccomplishmentId { get; set; }

        /// <summary>
        /// Gross, recoupment, VAT, discount, retention, mEwt and net amounts are all stored
        /// independently. No member derives one from another, so callers must keep the net figures
        /// in step.
        /// </summary>
        public decimal mGrossAmount { get; set; }
        public decimal mNetOfRecoupment { get; set; }
        public decimal mNetOfVat { get; set; }
        public decimal mDiscount { get; set; }
        public decimal mNetOfDiscount { get; set; }
        public decimal mVat { get; set; }
        public decimal mRetention { get; set; }
        public decimal mRecoupment { get; set; }

        /// <summary>
        /// The mAtcCodeId value links this line to a code by id; it is zero when unset.
        /// </summary>
        public int mAtcCodeId { get; set; }
        public decimal mEwt { get; set; }
        public decimal mNetAmount { get; set; }

        public string mWacNumber { get; set; }
        public string mAccomplishmentDescription { get; set; }
        public string mAccomplishmentPeriod { get; set; }
    }
}
