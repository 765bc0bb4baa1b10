using System.Windows.Forms;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    public partial class SearchSupplier : Form
    {
    }
}
