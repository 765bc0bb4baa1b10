namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// A user account as the audit of user changes sees it.
    /// </summary>
    public class Users : BusinessBase
    {
        public override int mId { get; set; }
        public string mUsername { get; set; }
    }
}
