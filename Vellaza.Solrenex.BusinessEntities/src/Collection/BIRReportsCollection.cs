/*
 * Typed collection of BIRReports built on BusinessCollectionBase. It starts empty or from a list
 * handed to the base constructor.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities.Collection
{
    public class BIRReportsCollection : BusinessCollectionBase<BIRReports>
    {
        public BIRReportsCollection()
        {
        }

        public BIRReportsCollection(IList<BIRReports> initialList)
            : base(initialList)
        {
        }
    }
}
