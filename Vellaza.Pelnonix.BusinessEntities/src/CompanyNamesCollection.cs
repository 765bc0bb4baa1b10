/*
 * Typed collection of CompanyNames items that adds no members; both constructors only forward to
 * BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class CompanyNamesCollection : BusinessCollectionBase<CompanyNames>
    {
        #region CTORS

        public CompanyNamesCollection()
        {
        }

        public CompanyNamesCollection(IList<CompanyNames> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
