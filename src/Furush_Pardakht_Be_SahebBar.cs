/*
 * Records a cash payment and a card payment for a customer. Update handles each amount in turn: a
 * blank or "0" amount deletes that payment's existing row, and any other amount appends SQL from
 * DaryaftPardakht to a block of T-SQL variable declarations. Each batch then runs through
 * Public_Function.ExecuteNonQuery. The cash batch always runs before the card batch.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace FruitBox
{
    public class Furush_Pardakht_Be_SahebBar
    {
        public string furush_ID { get; set; }
        public string Mablagh_Naghd { get; set; }
        public string Mablagh_Kart_Be_Kart { get; set; }
        public string BankHesab_ID { get; set; }
        public string BankHesab_Name { get; set; }
        public string DP_Naghd_ID { get; set; }
        public string DP_Kart_ID { get; set; }

        public bool Update(string Moshtari_ID, string Tarikh)
        {
            DaryaftPardakht DaryaftPardakhtApi = new DaryaftPardakht();
            // The appended row SQL needs these variables to be declared in the same batch. The
            // batch runs even when no SQL is appended.
            string mystr = "declare @id bigint;" +
                    "declare @sanad_id int;" +
                    "declare @codehesab_id int;" +
                    "declare @sanadbed_id int;" +
                    "declare @sanadbes_id int;" +
                    "declare @pardakht_id int;" +
                    "declare @keraye_pardakht_id int;" +
                    "declare @hazine_pardakht_id int;" +
                    "declare @codehesab_id2 int;";

            // Blank or exactly "0" counts as no amount, so the existing cash row is deleted if
            // DP_Naghd_ID is set. CompareString compares ordinally, so "00" still counts as an
            // amount.
            if (!(Operators.CompareString(Mablagh_Naghd, string.Empty, false) != 0 && Operators.CompareString(Mablagh_Naghd, "0", false) != 0))
            {
                if (Operators.CompareString(DP_Naghd_ID, string.Empty, false) != 0)
                    DaryaftPardakhtApi.DeleteDaryaftPardakhtRadifExtend(DP_Naghd_ID, "", "", "");
            }
            else
            {
                // DP_Naghd_ID goes to the row builder together with the date, customer and amount.
                mystr = mystr + DaryaftPardakhtApi.AddRowStrNaghd_Pardakht_Moshtari(Tarikh, Moshtari_ID, Mablagh_Naghd, "پرداخت نقد", DP_Naghd_ID);
            }
            Public_Function.ExecuteNonQuery(mystr);

            // This starts a new declaration block because the cash batch has already run.
            // Appending to the old string would run the cash SQL a second time.
            mystr = "declare @id bigint;" +
                    "declare @sanad_id int;" +
                    "declare @codehesab_id int;" +
                    "declare @sanadbed_id int;" +
                    "declare @sanadbes_id int;" +
                    "declare @pardakht_id int;" +
                    "declare @keraye_pardakht_id int;" +
                    "declare @hazine_pardakht_id int;" +
                    "declare @codehesab_id2 int;";
            if (!(Operators.CompareString(Mablagh_Kart_Be_Kart, string.Empty, false) != 0 && Operators.CompareString(Mablagh_Kart_Be_Kart, "0", false) != 0))
            {
                if (Operators.CompareString(DP_Kart_ID, string.Empty, false) != 0)
                    DaryaftPardakhtApi.DeleteDaryaftPardakhtRadifExtend(DP_Kart_ID, "", "", "");
            }
            else
            {
                // The card row also takes BankHesab_ID.
                mystr = mystr + DaryaftPardakhtApi.AddRowStrKart_Pardakht_Moshtari(Tarikh, Moshtari_ID, BankHesab_ID, Mablagh_Kart_Be_Kart, "پرداخت کارت", DP_Kart_ID);
            }
            Public_Function.ExecuteNonQuery(mystr);

            // Every path that reaches this point returns true.
            return true;
        }
    }
}
