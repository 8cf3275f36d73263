/*
 * Builds SQL for DaryaftPardakht payment rows, an update when an id is given and otherwise
 * inserts, and deletes a row together with its child rows and their sanad rows. Text inputs are
 * parsed into rounded whole numbers and converted dates, and each value passes through
 * Public_Function.GetValue before being joined into the statement. The Add methods only return SQL
 * text for the caller to run; the delete runs its own batch.
 */
using System;
using System.Data;
using System.Globalization;

namespace FruitBox
{
    public class DaryaftPardakht
    {
        /// <summary>
        /// Blank gives null; other text goes through Latin, is parsed with the invariant culture
        /// and rounded to a long with banker's rounding: "12.5" gives 12 and "13.5" gives 14.
        /// Unparsable text throws.
        /// </summary>
        static object Number(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            return (long)Math.Round(decimal.Parse(Public_Function.Latin(s), NumberStyles.Number, CultureInfo.InvariantCulture));
        }

        // A payment row's values; new rows get MAX(ID)+1, and parentIsLast hangs the row under the row added just before it.
        static string Row(string id, int dptype, string tarikh, string moshtari_id, string bankhesab_id, string mablagh, string tozih, bool parentIsLast)
        {
            // The Shamsi date is converted to a Gregorian date and back, so Tarikh_Fa is rebuilt
            // from the parsed date, not copied from the input.
            DateTime d = Public_Function.ShamsiToMiladi(tarikh);
            string t = Public_Function.GetValue(d), fa = Public_Function.GetValue(Public_Function.MiladiToShamsi(d));
            string m = Public_Function.GetValue(Number(moshtari_id)), b = Public_Function.GetValue(Number(bankhesab_id));
            string a = Public_Function.GetValue(Number(mablagh)), z = "N" + Public_Function.GetValue(tozih);
            if (!string.IsNullOrWhiteSpace(id))
            {
                string key = Public_Function.GetValue(Number(id));
                // BankHesab_ID is updated only for type 29; for type 13 the same values are also
                // written to its type 10 child rows.
                return "UPDATE DaryaftPardakht SET Tarikh=" + t + ", Tarikh_Fa=" + fa + ", Moshtari_ID=" + m + ", Mablagh=" + a + ", Tozih=" + z
                    + (dptype == 29 ? ", BankHesab_ID=" + b : "") + " WHERE ID=" + key + (dptype == 13 ? " OR (Parent_ID=" + key + " AND dpType_ID=10)" : "") + ";";
            }
            // The new ID is MAX(ID)+1 computed in the same statement, so 1 on an empty table; with
            // parentIsLast, Parent_ID is the MAX(ID) before this insert, which is the row the
            // previous statement of the same batch inserted.
            return "INSERT INTO DaryaftPardakht (ID, dpType_ID, Tarikh, Tarikh_Fa, Moshtari_ID, Mablagh, Tozih, BankHesab_ID, Parent_ID) SELECT COALESCE(MAX(ID), 0) + 1, "
                + dptype + ", " + t + ", " + fa + ", " + m + ", " + a + ", " + z + ", " + b + ", " + (parentIsLast ? "MAX(ID)" : "NULL") + " FROM DaryaftPardakht;";
        }

        // A cash payment: a dpType 13 row with its dpType 10 cash row under it; id is the 13 row's.
        public string AddRowStrNaghd_Pardakht_Moshtari(string tarikhShamsi, string moshtari_id, string mablagh, string tozih, string id)
        {
            if (!string.IsNullOrWhiteSpace(id))
                return Row(id, 13, tarikhShamsi, moshtari_id, null, mablagh, tozih, false);
            // The 13 row comes first so the 10 row's Parent_ID points at it.
            return Row(null, 13, tarikhShamsi, moshtari_id, null, mablagh, tozih, false) + Row(null, 10, tarikhShamsi, moshtari_id, null, mablagh, tozih, true);
        }

        public string AddRowStrKart_Pardakht_Moshtari(string tarikhShamsi, string moshtari_id, string bankhesab_id, string mablagh, string tozih, string id)
        {
            // A card payment is a single type 29 row; a blank id inserts it, any other id updates
            // it.
            return Row(id, 29, tarikhShamsi, moshtari_id, bankhesab_id, mablagh, tozih, false);
        }

        // Deletes the row, the rows under it and their sanad rows (callers pass "" for the other three).
        public void DeleteDaryaftPardakhtRadifExtend(string id, string s1, string s2, string s3)
        {
            // @p0 appears twice; both queries bind it to the same key.
            const string rows = " FROM DaryaftPardakht WHERE ID=@p0 OR Parent_ID=@p0";
            object key = Number(id);
            // The sanad ids are read before the delete, since that delete removes the rows that
            // hold them.
            DataTable sanad = Public_Function.FillData("SELECT sanadbed_id, sanadbes_id" + rows, key);
            string q = "DELETE" + rows + ";";
            foreach (DataRow r in sanad.Rows)
                foreach (string c in new[] { "sanadbed_id", "sanadbes_id" })
                    if (r[c] != DBNull.Value) q += "DELETE FROM sanad WHERE ID=" + Public_Function.GetValue(r[c]) + ";";
            // The row deletes and the sanad deletes run as one batch.
            Public_Function.ExecuteNonQuery(q, key);
        }
    }
}
