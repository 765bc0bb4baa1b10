/*
 * Holds an alias code and description joined to a canvass through mCanvassId, and declares its own
 * mDisable flag beside the inherited fields.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailAliasCode
         : BusinessBase

    {
        #region Constructors

        public CanvassDetailAliasCode()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        public string mAliascode { get; set; }
        public string mAliasdescription { get; set; }
        public int mCanvassId { get; set; }

        public bool mDisable { get; set; }
    }
}
