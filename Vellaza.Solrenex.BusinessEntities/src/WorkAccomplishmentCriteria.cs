/*
 * Extends WorkAccomplishment with one flag, mForSi, which is false by default until a caller sets
 * it.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class WorkAccomplishmentCriteria : WorkAccomplishment
    {

        public bool mForSi { get; set; }

        public WorkAccomplishmentCriteria() : base() { }
    }
}
