/*
 * Adds nothing to CanvassDetailAliasCode; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailAliasCodeCriteria : CanvassDetailAliasCode
    {
        public CanvassDetailAliasCodeCriteria()
            : base()
        {

        }
    }
}
