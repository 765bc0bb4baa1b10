/*
 * Extends ERPWorkingTable with two strings, mTableIndicator and mFilterByStatus, which both stay
 * null until assigned.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ERPWorkingTableCriteria : ERPWorkingTable
    {
        public string mTableIndicator { get; set; }
        public string mFilterByStatus { get; set; }

        public ERPWorkingTableCriteria() : base() { }
    }
}
