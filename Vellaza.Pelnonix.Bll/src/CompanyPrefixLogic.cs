namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Named only by an alias in the main window (MasterForm.cs), which uses none of its members.
    ///</summary>
    public static class CompanyPrefixLogic
    {
    }
}
