/*
 * Extends CollectionReceiptsDetail with the flag mForAR, which is declared after the constructor
 * and is false by default.
 */
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceiptsDetailCriteria : CollectionReceiptsDetail
    {
        public CollectionReceiptsDetailCriteria() : base() { }
        public bool mForAR { get; set; }
    }
}
