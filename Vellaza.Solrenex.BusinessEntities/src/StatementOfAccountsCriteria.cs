/*
 * Adds nothing to StatementOfAccounts; the constructor only chains to the base constructor.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System.ComponentModel.DataAnnotations;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class StatementOfAccountsCriteria : StatementOfAccounts
    {
        public StatementOfAccountsCriteria() : base() { }
    }
}
