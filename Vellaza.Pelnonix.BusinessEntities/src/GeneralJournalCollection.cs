/*
 * Typed collection of GeneralJournal items with no members of its own; both constructors forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class GeneralJournalCollection : BusinessCollectionBase<GeneralJournal>
    {
        #region CTORS

        public GeneralJournalCollection()
        {
        }

        public GeneralJournalCollection(IList<GeneralJournal> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
