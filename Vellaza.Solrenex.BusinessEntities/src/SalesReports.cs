using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// A row of the sales report lists; the criteria carry the date range.
    /// </summary>
    public class SalesReports : BusinessBase
    {
        public override int mId { get; set; }
    }

    public class SalesReportsCriteria : SalesReports
    {
    }
}

namespace Vellaza.Solrenex.BusinessEntities.Collection
{
    public class SalesReportsCollection : BusinessCollectionBase<SalesReports>
    {
        public SalesReportsCollection()
        {
        }

        public SalesReportsCollection(IList<SalesReports> initialList)
            : base(initialList)
        {
        }
    }
}
