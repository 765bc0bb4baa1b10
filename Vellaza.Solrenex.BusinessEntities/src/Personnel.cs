/*
 * Personnel record combining a required name and designation with abbreviation, TIN, email and app
 * password. It also holds a signature image as bytes, bank and payment settings, and an ATC code
 * id with a tax rate.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class Personnel : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }

		/// <summary>
		/// Only mName and mDesignation are annotated. Required rejects null, empty or whitespace
		/// values, and no length limit applies.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid personnel name.")]
		public string mName { get; set; }
		public string mAbbreviation { get; set; }

		[System.ComponentModel.DataAnnotations.Required]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter designation.")]
		public string mDesignation { get; set; }
		public string mTinNo { get; set; }
		public string mEmail { get; set; }
		public string mAppPassword { get; set; }
		public bool mPost { get; set; }
		/// <summary>
		/// Raw image bytes, null until assigned.
		/// </summary>
		public byte[] mSignatureImg { get; set; }

		public int mBankId { get; set; }
		public string mPayableTo { get; set; }
		public int mPaymentType { get; set; }
		public int mPaymentTerms { get; set; }

		public int mAtcCodeId { get; set; }
		/// <summary>
		/// A double, unlike the decimal amounts on the other entities here.
		/// </summary>
		public double mTaxRate { get; set; }


		#endregion Properties

	}
}
