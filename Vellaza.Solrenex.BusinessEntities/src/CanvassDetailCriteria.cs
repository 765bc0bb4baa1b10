/*
 * Extends CanvassDetail with one flag, mForPo, which is false unless a caller sets it.
 */
using System.ComponentModel.DataAnnotations;
    
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailCriteria : CanvassDetail
    {
        public bool mForPo { get; set; }

        public CanvassDetailCriteria() : base() { }
    }
}
