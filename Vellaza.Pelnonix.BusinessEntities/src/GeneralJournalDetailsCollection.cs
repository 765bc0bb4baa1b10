/*
 * Typed collection of GeneralJournalDetails items that adds no members; the empty and the
 * list-taking constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class GeneralJournalDetailsCollection : BusinessCollectionBase<GeneralJournalDetails>
    {
        #region CTORS

        public GeneralJournalDetailsCollection()
        {
        }

        public GeneralJournalDetailsCollection(IList<GeneralJournalDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
