/*
 * Spells a number in Persian words. ConvertToHuruf keeps the integer part of the parsed value and
 * walks it in groups of three digits from the right. Three spells each non-zero group and scale
 * adds the group's magnitude word. The sign is added in front at the end.
 */
using System;
using System.Globalization;

namespace FruitBox
{
    // A number in Persian words.
    public static class huruf
    {
        public enum ConvertType { هیچکدام }

        static readonly string[] yekan = { "", "یک", "دو", "سه", "چهار", "پنج", "شش", "هفت", "هشت", "نه", "ده", "یازده", "دوازده", "سیزده", "چهارده", "پانزده", "شانزده", "هفده", "هجده", "نوزده" };
        static readonly string[] dahgan = { "", "", "بیست", "سی", "چهل", "پنجاه", "شصت", "هفتاد", "هشتاد", "نود" };
        static readonly string[] sadgan = { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" };
        static readonly string[] scale = { "", " هزار", " میلیون", " میلیارد", " تریلیون", " تریلیارد", " کوادریلیون" };

        /// <summary>
        /// Teens come from yekan because dahgan is only used from 20 up. For example, 215 gives
        /// sadgan[2] and yekan[15], joined as "دویست و پانزده".
        /// </summary>
        static string Three(int n)
        {
            var parts = new System.Collections.Generic.List<string>();
            if (n >= 100) parts.Add(sadgan[n / 100]);
            n %= 100;
            if (n >= 20) { parts.Add(dahgan[n / 10]); n %= 10; }
            if (n > 0) parts.Add(yekan[n]);
            return string.Join(" و ", parts);
        }

        /// <summary>
        /// Group words are prepended as the loop runs, and zero groups are skipped. So "2005" gives
        /// "دو هزار و پنج", and 1000000 gives just "یک میلیون". The seven scale entries cover all
        /// 19 digits of a long, while larger values make the cast to long throw. Thousands
        /// separators such as "1,234" are accepted.
        /// </summary>
        public static string ConvertToHuruf(string number, ConvertType type)
        {
            if (string.IsNullOrWhiteSpace(number)) return string.Empty;
            decimal v = decimal.Parse(number.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
            long n = (long)Math.Truncate(Math.Abs(v));
            if (n == 0) return "صفر";
            string words = string.Empty;
            for (int i = 0; n > 0; i++, n /= 1000)
                if (n % 1000 > 0) words = Three((int)(n % 1000)) + scale[i] + (words.Length > 0 ? " و " + words : "");
            return (v < 0 ? "منفی " : "") + words;
        }
    }
}
