/*
 * Typed collection of AtcCode items that adds nothing; both constructors forward to
 * BusinessCollectionBase, so Sort and all other behavior live there.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AtcCodeCollection : BusinessCollectionBase<AtcCode>
    {
        #region CTORS

        public AtcCodeCollection()
        {
        }

        public AtcCodeCollection(IList<AtcCode> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
