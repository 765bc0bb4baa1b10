/*
 * Typed collection of CompanyProfile items with no members of its own; its two constructors
 * forward to BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CompanyProfileCollection : BusinessCollectionBase<CompanyProfile>
    {
        #region CTORS

        public CompanyProfileCollection()
        {
        }

        public CompanyProfileCollection(IList<CompanyProfile> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
