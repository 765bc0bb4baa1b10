/*
 * Declares the DateSignatoriesConfirmed entity with only its mId, a collection that starts empty
 * or from a given list, and a criteria type that inherits every property of the entity.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class DateSignatoriesConfirmed : BusinessBase
    {
        public override int mId { get; set; }
    }

    public class DateSignatoriesConfirmedCollection : BusinessCollectionBase<DateSignatoriesConfirmed>
    {
        public DateSignatoriesConfirmedCollection()
        {
        }

        public DateSignatoriesConfirmedCollection(IList<DateSignatoriesConfirmed> initialList)
            : base(initialList)
        {
        }
    }

    public class DateSignatoriesConfirmedCriteria : DateSignatoriesConfirmed
    {
    }
}
