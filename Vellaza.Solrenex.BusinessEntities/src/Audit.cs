namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// One audit row: which field of which row of which table changed, from what to what, by whom
    /// (mUserId and mUserFullName come from BusinessBase).
    /// </summary>
    public class Audit : BusinessBase
    {
        public override int mId { get; set; }
        public System.DateTime mDate { get; set; }
        public int mTableId { get; set; }
        public int mRowId { get; set; }
        public int mActionId { get; set; }
        public string mField { get; set; }
        public string mOldValue { get; set; }
        public string mNewValue { get; set; }
    }
}
