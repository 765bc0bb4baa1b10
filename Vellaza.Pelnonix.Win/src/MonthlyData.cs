/*
 * Holds one month's label together with its cash balance figure.
 */
namespace Vellaza.Pelnonix.Win
{
    public class MonthlyData
    {
        public string Month { get; set; }
        public double CashBalance { get; set; }
    }
}
