/*
 * Typed collection of JournalEntry items that adds no members; both constructors only forward to
 * BusinessCollectionBase, which provides Sort and all other behavior.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class JournalEntryCollection : BusinessCollectionBase<JournalEntry>
    {
        #region CTORS

        public JournalEntryCollection()
        {
        }

        public JournalEntryCollection(IList<JournalEntry> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
