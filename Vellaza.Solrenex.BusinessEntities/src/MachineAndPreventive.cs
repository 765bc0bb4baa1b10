/*
 * Machine record with a validated code and name. It also holds acquisition date, serial number,
 * model, specification, supplier and location ids, a status string and a disable flag.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
	public class MachineAndPreventive : BusinessBase
	{
		public override int mId { get; set; }

		/// <summary>
		/// Display(Name = "Code") makes a 2-character code give "The Code must be at least 3
		/// characters long."; values of 3 to 50 characters pass.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Code")]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid product code.")]
		public string mCode { get; set; }

		/// <summary>
		/// The name allows 3 to 150 characters; a null passes StringLength and then fails Required.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(150, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 3)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Name")]
		[Vellaza.Solrenex.Validation.NotNullOrEmpty(Message = "Please enter valid product name.")]
		public string mName { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so an unset acquisition date holds DateTime.MinValue, not null.
		/// </summary>
		public System.DateTime mAcquisitionDate { get; set; }
		public string mSerialNo { get; set; }
		public string mEquipmentModel { get; set; }
		public string mMachineSpecification { get; set; }
		public int mSupplierId { get; set; }
		public int mLocationId { get; set; }
		public string mStatus { get; set; }
		public bool mDisable { get; set; }
	}
}
