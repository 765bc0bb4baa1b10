/*
 * Records which of four members of a cancelled payment voucher entry differ between a current and
 * an earlier copy, one audit record per changed member. Audit tests the creation date, the
 * encoder, the reference id and the reverse id in that order. LoadCommonData stamps each record
 * with the user, this table's id, the row id and the Update action before the field name and text
 * values are set.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    /// <summary>
    /// This represents the entity PaymentVoucherCancelledAudit for Payment Voucher Cancelled.
    ///</summary> 
    public class PaymentVoucherCancelledAudit
    {
        /// <summary>
        /// Takes the current copy first and the earlier copy second, and neither may be null.
        /// Identical copies give an empty collection.
        /// </summary>
        public static AuditCollection Audit(PaymentVoucherCancelled paymentvouchercancelled, PaymentVoucherCancelled paymentvouchercancelledOld)
        { 
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();
        
				    if(paymentvouchercancelled.mDateCreated!=paymentvouchercancelledOld.mDateCreated)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvouchercancelled);
						audit.mField = "date_created";
						audit.mOldValue = paymentvouchercancelledOld.mDateCreated.ToString();
						audit.mNewValue = paymentvouchercancelled.mDateCreated.ToString();
						audits.Add(audit);
					}
					
				    if(paymentvouchercancelled.mEncodedBy!=paymentvouchercancelledOld.mEncodedBy)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvouchercancelled);
						audit.mField = "encoded_by";
						audit.mOldValue = paymentvouchercancelledOld.mEncodedBy.ToString();
						audit.mNewValue = paymentvouchercancelled.mEncodedBy.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvouchercancelled.mReferenceId!=paymentvouchercancelledOld.mReferenceId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvouchercancelled);
						audit.mField = "reference_id";
						audit.mOldValue = paymentvouchercancelledOld.mReferenceId.ToString();
						audit.mNewValue = paymentvouchercancelled.mReferenceId.ToString();
						audits.Add(audit);
					}
					
					 if(paymentvouchercancelled.mReverseId!=paymentvouchercancelledOld.mReverseId)
					{
						audit = new Audit();
						LoadCommonData(ref audit, paymentvouchercancelled);
						audit.mField = "reverse_id";
						audit.mOldValue = paymentvouchercancelledOld.mReverseId.ToString();
						audit.mNewValue = paymentvouchercancelled.mReverseId.ToString();
						audits.Add(audit);
					}
					
        return audits;
        }

        private static void LoadCommonData(ref Audit audit, PaymentVoucherCancelled paymentvouchercancelled)
        { 
            audit.mUserFullName = paymentvouchercancelled.mUserFullName;
            // Uses the cancelled-voucher entry of Tables, so these records can be told apart from
            // those of the main voucher table even when row ids coincide.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherCancelled;
            audit.mRowId = paymentvouchercancelled.mId;
            audit.mAction = (int)AuditAction.Update;
        }
    }
}
