/*
 * Splits the rounded absolute amount into a whole part and cents. The whole part is spelled three
 * digits at a time through Hundreds, with a scale word for each group. The result ends with either
 * "Only" or the cents written over 100.
 */
using System;

namespace Vellaza.Solrenex.Sales
{
    /// <summary>
    /// An amount written out in words for the printed documents, e.g. 11000.50 gives
    /// "Eleven Thousand and 50/100".
    /// </summary>
    public static class AmountToWordsConverter
    {
        private static readonly string[] Ones = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
        private static readonly string[] Scales = { "", " Thousand", " Million", " Billion", " Trillion" };

        public static string ConvertAmountToWords(decimal amount)
        {
            // The sign is dropped and the value is rounded to two places, so -5 reads the same as
            // 5.
            amount = Math.Round(Math.Abs(amount), 2);
            long whole = (long)Math.Truncate(amount);
            int cents = (int)((amount - whole) * 100);
            string words = whole == 0 ? Ones[0] : "";
            // Groups are read from the lowest up and put in front of the words so far, and zero
            // groups are skipped. For example, 1000005 gives "One Million Five".
            for (int scale = 0; whole > 0; scale++, whole /= 1000)
            {
                int group = (int)(whole % 1000);
                if (group != 0)
                    words = (Hundreds(group) + Scales[scale] + " " + words).Trim();
            }
            return cents == 0 ? words + " Only" : words + " and " + cents.ToString("00") + "/100";
        }

        private static string Hundreds(int n)
        {
            string text = n >= 100 ? Ones[n / 100] + " Hundred" : "";
            n %= 100;
            if (n == 0) return text;
            // Values below 20 come straight from Ones; otherwise the tens and units join with a
            // hyphen, so 45 gives "Forty-Five".
            string rest = n < 20 ? Ones[n] : Tens[n / 10] + (n % 10 != 0 ? "-" + Ones[n % 10] : "");
            return (text + " " + rest).Trim();
        }
    }
}
