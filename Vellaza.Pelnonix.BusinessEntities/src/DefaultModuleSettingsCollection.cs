/*
 * Typed collection of DefaultModuleSettings items that adds no members; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which supplies Sort and
 * everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class DefaultModuleSettingsCollection : BusinessCollectionBase<DefaultModuleSettings>
    {
        #region CTORS

        public DefaultModuleSettingsCollection()
        {
        }

        public DefaultModuleSettingsCollection(IList<DefaultModuleSettings> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
