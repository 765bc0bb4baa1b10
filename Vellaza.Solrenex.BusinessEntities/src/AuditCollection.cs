/*
 * Holds Audit records in a plain Collection<Audit>, without BusinessCollectionBase and its Sort.
 * The list constructor wraps the given list rather than copying it.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class AuditCollection
        : System.Collections.ObjectModel.Collection<Audit>
    {
        public AuditCollection()
        {
        }

        public AuditCollection(IList<Audit> initialList)
            : base(initialList)
        {
        }
    }
}
