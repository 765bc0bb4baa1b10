/*
 * Typed collection of BIRPrefixNo items that adds no members; its two constructors only forward to
 * BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BIRPrefixNoCollection : BusinessCollectionBase<BIRPrefixNo>
    {
        #region CTORS

        public BIRPrefixNoCollection()
        {
        }

        public BIRPrefixNoCollection(IList<BIRPrefixNo> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
