/*
 * Checks the cold-store sheet Frm_Frush_Sardkhane and the commission sheet frm_Frush_hag, reusing
 * Choose and Rows from SaderatTests. Open resets the database and saves the sale-7 link before the
 * form is shown. Choosing goods 4 then uses that link without a parent question and moves amounts
 * off goods 1. The last two cases check the commission sheet's Enter key in the payment cell and
 * its transfer button.
 */
using System.Windows.Forms;
using Xunit;
using static FruitBox.Tests.SaderatTests;

namespace FruitBox.Tests
{
    // The cold-store and commission sheets, for sale 7 whose export sheet linked goods 4 to goods 1.
    public class SheetTests
    {
        static T Open<T>(T f) where T : Form
        {
            Ui.FreshDb();
            kala_to_kala.Insert(7, 1, 4);
            f.Show();
            return f;
        }

        /// <summary>
        /// Goods 4 with count 30 and weight 300 taken from goods 1: 100 - 30 = 70 and 1000 - 300 =
        /// 700.
        /// </summary>
        static readonly string[] Moved = { "1:70:700", "4:30:300", "2:80:900", "3:50:400" };

        [Fact]
        public void ColdStore_DerivedGoodsComeOffTheParent_AndClearingGivesThemBack()
        {
            var f = Open(new Frm_Frush_Sardkhane { ID = 7 });
            Choose(f, 0, 4);
            Ui.Type(f.GridEX1, 0, "tedad", "30");
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "300");
            Assert.Equal(Moved, Rows(f));
            // Emptying both cells gives the amounts back, leaving the seeded rows.
            Ui.Type(f.GridEX1, 0, "tedad", "");
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "");
            Assert.Equal(Seed, Rows(f));
            f.Close();
        }

        [Fact]
        public void ColdStore_ADerivedLinesNewCountReplacesItsOldOneOnTheParent()
        {
            var f = Open(new Frm_Frush_Sardkhane { ID = 7 });
            Choose(f, 0, 4);
            Ui.Type(f.GridEX1, 0, "tedad", "10");
            // The new count 15 replaces the 10 on the parent: 100 - 15 = 85, not 100 - 10 - 15.
            Ui.Type(f.GridEX1, 0, "tedad", "15");
            Assert.Equal(new[] { "1:85:1000", "4:15:0", "2:80:900", "3:50:400" }, Rows(f));
            f.Close();
        }

        [Fact]
        public void Commission_DerivedGoodsComeOffTheParent_AndRemovingTheLineGivesThemBack()
        {
            var f = Open(new frm_Frush_hag { Num = 7 });
            Choose(f, 0, 4);
            Ui.Type(f.GridEX1, 0, "tedad", "30");
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "300");
            Assert.Equal(Moved, Rows(f));
            Ui.ClickButton(f.GridEX1, "del", 0);
            Assert.Equal(Seed, Rows(f));
            // Removing the line restores the purchase rows and also leaves the grid with no lines.
            Assert.Equal(0, ((System.Data.DataTable)f.GridEX1.DataSource).Rows.Count);
            f.Close();
        }

        // A weight that took the parent's whole weight is given back on the next edit, and by removing the line.
        [Fact]
        public void Commission_AWeightThatEmptiedTheParentIsGivenBack()
        {
            var f = Open(new frm_Frush_hag { Num = 7 });
            Choose(f, 0, 4);
            // The same weight case as on the export sheet: 1000 empties goods 1, and 500 gives it
            // back and takes 500.
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "1000");
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "500");
            Assert.Equal(new[] { "1:100:500", "4:0:500", "2:80:900", "3:50:400" }, Rows(f));
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "1000");
            Ui.ClickButton(f.GridEX1, "del", 0);
            Assert.Equal(Seed, Rows(f));
            f.Close();
        }

        [Fact]
        public void Commission_EnterInThePaymentCellMovesToTheNextRowsDate()
        {
            var f = Open(new frm_Frush_hag { Num = 7 });
            var grid = f.GridEX1;
            Ui.Type(grid, 0, "Tarikh_fa", "1403/01/01");
            // The current cell is placed on row 0's payment column with in-cell editing. Return is
            // then sent to the payment box's inner TextBox, as a key press there would be.
            grid.Row = 0;
            grid.Col = grid.RootTable.Columns["pardakhti"].Position;
            grid.EditMode = Janus.Windows.GridEX.EditMode.InCell;
            Ui.Call(Ui.Field<TextBox>(f.txt_pardakhti, "Box"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(1, grid.Row);
            Assert.Equal(grid.RootTable.Columns["Tarikh_fa"].Position, grid.Col);
            f.Close();
        }

        [Fact]
        public void Commission_TransferButtonOpensTheTransferFormForThisSale()
        {
            var f = Open(new frm_Frush_hag { Num = 7 });
            Form opened = null;
            Ui.Answer(d => { opened = d; d.Close(); });
            // The transfer form is caught as it opens and closed at once, and it must carry sale
            // number 7.
            f.ButtonItem20.PerformClick();
            Ui.Forget();
            Assert.Equal(7, ((Frm_Enteghal)opened).Furush_Num);
            f.Close();
        }
    }
}
