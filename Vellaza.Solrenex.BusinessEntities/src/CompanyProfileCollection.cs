/*
 * Typed collection of CompanyProfile entities, inheriting Sort and validation-collection behavior
 * from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CompanyProfileCollection
          : BusinessCollectionBase<CompanyProfile>
    {
        public CompanyProfileCollection()
            : base()
        {
        }

        public CompanyProfileCollection(IList<CompanyProfile> initialList)
            : base(initialList)
        {
        }
    }
}
