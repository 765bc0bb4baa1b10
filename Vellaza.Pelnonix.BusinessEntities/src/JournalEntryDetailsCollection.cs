/*
 * Typed collection of JournalEntryDetails items with no members of its own; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class JournalEntryDetailsCollection : BusinessCollectionBase<JournalEntryDetails>
    {
        #region CTORS

        public JournalEntryDetailsCollection()
        {
        }

        public JournalEntryDetailsCollection(IList<JournalEntryDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
