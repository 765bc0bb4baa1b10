namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AttachedFiles. It inherits all fields and adds no new ones.
	/// </summary>
	public class AttachedFilesCriteria : AttachedFiles
	{
		public AttachedFilesCriteria() { } //end class constructor
	} //end of class AttachedFilesCriteria
} //end namespace
