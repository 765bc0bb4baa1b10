 
/*
 * Adds nothing to Module; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ModuleCriteria : Module
    {
        public ModuleCriteria()
            : base() { }
    }
}
