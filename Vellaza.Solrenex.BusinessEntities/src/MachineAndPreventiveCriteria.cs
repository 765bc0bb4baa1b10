/*
 * Adds nothing to MachineAndPreventive; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class MachineAndPreventiveCriteria : MachineAndPreventive
    {
        public MachineAndPreventiveCriteria() : base() { }
    }
}
