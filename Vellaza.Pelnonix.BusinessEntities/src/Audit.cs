namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// One audit row: which field of which row of which table changed, from what to what, by whom.
	/// </summary>
	public class Audit : BusinessBase
	{
		public override int mId { get; set; }
		public int mTableId { get; set; }
		public int mRowId { get; set; }
		public int mAction { get; set; }
		public string mField { get; set; }
		public string mOldValue { get; set; }
		public string mNewValue { get; set; }
		public string mDescription { get; set; }

		public Audit() { }
	} //end of class Audit
}
