/*
 * Holds a section record on BusinessBase with a code, a name and a post flag. Unlike the similar
 * lookup entities here, its code and name carry no validation attributes, so empty or null values
 * pass.
 */
using System.ComponentModel.DataAnnotations;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Section : BusinessBase
    {
        public override int mId { get; set; }
        public string mCode { get; set; }
        public string mName { get; set; }
        public bool mPost { get; set; }

        public Section()
            : base()
        {

        }
    }
}
