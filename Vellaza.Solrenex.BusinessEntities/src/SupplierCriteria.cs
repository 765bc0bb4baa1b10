/*
 * Declares SupplierCriteria, a Supplier subclass that adds no members and keeps all inherited
 * validation attributes.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{ 
    public class SupplierCriteria : Supplier
    {

    }
}
