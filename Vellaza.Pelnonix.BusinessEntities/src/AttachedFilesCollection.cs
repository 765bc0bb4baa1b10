/*
 * Typed collection of AttachedFiles items with no members of its own; both constructors only
 * forward to BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AttachedFilesCollection : BusinessCollectionBase<AttachedFiles>
    {
        #region CTORS

        public AttachedFilesCollection()
        {
        }

        public AttachedFilesCollection(IList<AttachedFiles> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
