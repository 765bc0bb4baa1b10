namespace Vellaza.Pelnonix.AccountsReceivable
{
    /// <summary>
    /// Module ids of the access check, as the Modules enum numbers them.
    /// </summary>
    public enum SystemModuleModel
    {
        AccountsReceivable = 24,
    }
}
