/*
 * Drives the main window's payment dialog from start to finish and checks the rows it writes to
 * DaryaftPardakht. Each case opens Form_Main, sets the sale number and clicks the payment button.
 * Queued answers pick customer 1 and then fill and close the payment dialog. A close with cash and
 * card amounts is expected to write three rows, which AssertCashAndCard checks in ID order. Later
 * cases reopen sale 7 to load, change, clear and delete those rows, and the last one calls the
 * payment class's Update directly.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FruitBox.Tests
{
    public class PaymentTests
    {
        static DataTable Rows()
        {
            // Ordering by ID gives the rows in the order they were inserted, which the fixed
            // positions in AssertCashAndCard rely on.
            return Public_Function.FillData("SELECT ID, dpType_ID, Mablagh, BankHesab_ID, Parent_ID FROM DaryaftPardakht ORDER BY ID");
        }

        // The rows a close writes: cash as 13 with its 10 under it, then the card as 29 on its bank account.
        static void AssertCashAndCard(string naghd, string cart, int bank)
        {
            var r = Rows();
            Assert.Equal(new[] { "13:" + naghd, "10:" + naghd, "29:" + cart }, r.Rows.Cast<DataRow>().Select(x => x["dpType_ID"] + ":" + x["Mablagh"]));
            // The 10 row hangs under the 13 row, so its Parent_ID is the first row's ID.
            Assert.Equal(r.Rows[0]["ID"], r.Rows[1]["Parent_ID"]);
            Assert.Equal(bank, r.Rows[2]["BankHesab_ID"]);
        }

        // Form_Main's entry: the customer is chosen, then the dialog is answered by `fill` and closed.
        static Frm_Pardakht_Be_Sahebbar Pay(string sale, Action<Frm_Pardakht_Be_Sahebbar> fill)
        {
            var main = new Form_Main();
            main.Show();
            main.txt_num.Text = sale;
            Frm_Pardakht_Be_Sahebbar dialog = null;
            // The two answers are registered in the order the dialogs come up: first the customer
            // picker, where row ID 1 is chosen, then the payment dialog.
            Ui.Answer(f => Ui.Pick(f, "ID", 1));
            // The dialog is closed here only if fill left it visible, because a fill may close it
            // itself or keep it open on purpose.
            Ui.Answer(f => { dialog = (Frm_Pardakht_Be_Sahebbar)f; fill(dialog); if (dialog.Visible) dialog.Close(); });
            main.btn_pardakht.PerformClick();
            main.Close();
            return dialog;
        }

        static void NewSale()
        {
            // Sale number "-1" opens the dialog for a sale not yet saved, with 1,500,000 cash and
            // 700,000 by card on the bank account whose value is 2.
            Pay("-1", d =>
            {
                d.txt_naghd.Text = "1500000";
                d.txt_cart.Text = "700000";
                d.txt_kart_bankhesab.SetValue("ملی", 2);
            });
        }

        [Fact]
        public void NewSaleWritesTheCashAndCardRows()
        {
            Ui.FreshDb();
            NewSale();
            AssertCashAndCard("1500000", "700000", 2);
        }

        [Fact]
        public void SavedSaleLoadsThePaymentsAndUpdatesThem()
        {
            Ui.FreshDb();
            NewSale();
            string naghd = null, cart = null;
            object bank = null;
            // Sale 7 must show the amounts and bank account written by NewSale. Raising cash to
            // 2,000,000 must then update the rows in place rather than add any, so the count stays
            // 3.
            Pay("7", d =>
            {
                naghd = d.txt_naghd.Text;
                cart = d.txt_cart.Text;
                bank = d.txt_kart_bankhesab.Value;
                d.txt_naghd.Text = "2000000";
            });
            Assert.Equal("1500000", naghd);
            Assert.Equal("700000", cart);
            Assert.Equal(2, bank);
            var r = Rows();
            Assert.Equal(3, r.Rows.Count);
            // Mablagh is read back as a long, so the expected value is 2000000L and not an int.
            Assert.Equal(2000000L, r.Select("dpType_ID=10")[0]["Mablagh"]);
        }

        [Fact]
        public void CardWithoutBankAccountKeepsTheDialogOpen()
        {
            Ui.FreshDb();
            bool stayed = false;
            int written = -1;
            Pay("7", d =>
            {
                d.txt_naghd.Text = "100000";
                d.txt_cart.Text = "20000";
                // A card amount with no bank account makes the close refuse: the dialog stays
                // visible and no row is written yet. Once bank account 1 is set, the close made by
                // Pay writes all three rows.
                d.Close();
                stayed = d.Visible;
                written = Rows().Rows.Count;
                d.txt_kart_bankhesab.SetValue("ملی", 1);
            });
            Assert.True(stayed);
            Assert.Equal(0, written);
            AssertCashAndCard("100000", "20000", 1);
        }

        [Fact]
        public void ClearingButtonsDeleteTheSavedRowsAndEscapeCloses()
        {
            Ui.FreshDb();
            NewSale();
            long sum = 0;
            int cleared = -1;
            string cart = null, naghd = null;
            Pay("7", d =>
            {
                // Sum_Mablagh adds the loaded amounts: 1,500,000 + 700,000 = 2,200,000.
                sum = d.Sum_Mablagh();
                // The confirmation box is answered Yes so the clearing buttons go ahead and delete
                // the saved rows.
                Ui.Answer(box => box.DialogResult = DialogResult.Yes);
                d.txt_cart.PerformButtonClick();
                d.txt_naghd.PerformButtonClick();
                // The card text and the bank account text are joined so that one assertion checks
                // both were emptied.
                cart = d.txt_cart.Text + d.txt_kart_bankhesab.Text;
                naghd = d.txt_naghd.Text;
                cleared = Rows().Rows.Count;
                d.txt_naghd.Text = "800000";
                d.txt_cart.Text = "250000";
                d.txt_kart_bankhesab.SetValue("ملت", 1);
                // Escape is sent through the form's KeyDown handler, and the final assertion shows
                // that this close wrote the new amounts.
                Ui.Call(d, "Frm_Pardakht_Be_Sahebbar_KeyDown", d, new KeyEventArgs(Keys.Escape));
            });
            Assert.Equal(2200000L, sum);
            Assert.Equal("", cart);
            Assert.Equal("", naghd);
            Assert.Equal(0, cleared);
            AssertCashAndCard("800000", "250000", 1);
        }

        [Fact]
        public void UpdateDeletesASavedRowWhoseAmountWasCleared()
        {
            Ui.FreshDb();
            NewSale();
            var r = Rows();
            // Cash "0" and an empty card amount, with the IDs of the saved 13 row and card row,
            // must make Update delete both. The count of 0 shows the 10 row went with them.
            var p = new Furush_Pardakht_Be_SahebBar
            {
                furush_ID = "-1", Mablagh_Naghd = "0", Mablagh_Kart_Be_Kart = "",
                DP_Naghd_ID = r.Rows[0]["ID"].ToString(), DP_Kart_ID = r.Rows[2]["ID"].ToString()
            };
            p.Update("1", Public_Function.MiladiToShamsi(DateTime.Now));
            Assert.Equal(0, Rows().Rows.Count);
            // With no saved IDs and no amounts, Update writes nothing.
            p.DP_Naghd_ID = p.DP_Kart_ID = null;
            p.Update("1", Public_Function.MiladiToShamsi(DateTime.Now));
            Assert.Equal(0, Rows().Rows.Count);
        }
    }
}
