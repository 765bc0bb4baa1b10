/*
 * Extends CustomerPO with the boolean auto-property mForDr, which starts false and is otherwise
 * untouched here.
 */
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerPOCriteria : CustomerPO
    {

        public bool mForDr
        {
            get;
            set;
        }



        public CustomerPOCriteria() : base() { }
    }
}
