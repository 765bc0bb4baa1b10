/*
 * Adds nothing to SystemConfiguration; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SystemConfigurationCriteria : SystemConfiguration
    {
        public SystemConfigurationCriteria() : base() { }
    }
}
