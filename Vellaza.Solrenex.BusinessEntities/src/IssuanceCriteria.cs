/*
 * Extends Issuance with one flag, mForIs, which is false unless set.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceCriteria : Issuance
    {
        public bool mForIs { get; set; }

        public IssuanceCriteria() : base() { }
    }
}
