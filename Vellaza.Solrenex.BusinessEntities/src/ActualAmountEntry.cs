/*
 * Declares the ActualAmountEntry entity with only its mId, a collection that starts empty or from
 * a given list, and a criteria type that inherits every entity property.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ActualAmountEntry : BusinessBase
    {
        public override int mId { get; set; }
    }

    public class ActualAmountEntryCollection : BusinessCollectionBase<ActualAmountEntry>
    {
        public ActualAmountEntryCollection()
        {
        }

        public ActualAmountEntryCollection(IList<ActualAmountEntry> initialList)
            : base(initialList)
        {
        }
    }

    public class ActualAmountEntryCriteria : ActualAmountEntry
    {
    }
}
