/*
 * Extends StatementOfAccountsDetail with the is_filter flag, which is false unless a caller sets
 * it.
 */
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccountsDetailCriteria : StatementOfAccountsDetail
    {
        public bool is_filter { get; set; }

        public StatementOfAccountsDetailCriteria() : base() { }
    }
}
