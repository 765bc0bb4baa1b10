using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Unlike the other criteria, this one stands alone and does not derive from an entity.
	/// </summary>
	public class AuditCriteria
	{
		/// <summary>
		/// Several row ids held in a single string.
		/// </summary>
		public string mRowIds { get; set; }
		public DateTime mStartDate { get; set; }
		public DateTime mEndDate { get; set; }

		public AuditCriteria() { } //end class constructor
	} //end of class AuditCriteria
} //end namespace
