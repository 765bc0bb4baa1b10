/*
 * Internal class with only an empty constructor; it holds no items or state.
 */
namespace Vellaza.Solrenex.BusinessEntities.Collection
{
    class JournalPurchaseCollection
    {
        public JournalPurchaseCollection()
        {
        }
    }
}
