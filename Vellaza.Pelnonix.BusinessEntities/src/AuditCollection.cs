/*
 * Typed Audit list built directly on the framework Collection<T>, so it has no Sort and no
 * ValidationBase constraint on its elements.
 */
using System.Collections.Generic;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class AuditCollection : System.Collections.ObjectModel.Collection<Audit>
    {
        #region CTORS

        public AuditCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps initialList without copying it, so changes made through either
        /// reference show in both.
        /// </summary>
        public AuditCollection(IList<Audit> initialList) : base(initialList)
        {
        }
        #endregion
    }
}
