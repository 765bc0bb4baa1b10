namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for DefaultModuleSettings. It inherits all fields and adds no new ones.
	/// </summary>
	public class DefaultModuleSettingsCriteria : DefaultModuleSettings
	{
		public DefaultModuleSettingsCriteria() { } //end class constructor
	} //end of class DefaultModuleSettingsCriteria
} //end namespace
