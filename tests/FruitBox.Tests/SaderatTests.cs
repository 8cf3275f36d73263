/*
 * Exercises the export sheet Frm_Saderat, where a line of goods sold may be a derived goods taken
 * from a purchase row, its parent. The purchase rows live in the form's dt_rizbar and start as
 * Seed. Choosing a derived goods asks for its parent unless a link is already known, inserts an
 * auto row right after that parent and records the link. Counts and weights typed on such a line
 * move from the parent onto the auto row, and editing, removing or changing the line gives them
 * back first. Choose and Rows are shared with SheetTests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace FruitBox.Tests
{
    public class SaderatTests
    {
        /// <summary>
        /// Goods 1, 2 and 3 with counts 100, 80 and 50 and weights 1000, 900 and 400, in the format
        /// Rows gives.
        /// </summary>
        internal static readonly string[] Seed = { "1:100:1000", "2:80:900", "3:50:400" };

        // Purchase rows as kala:tedad:vazn.
        internal static string[] Rows(Form sheet) =>
            Ui.Field<DataTable>(sheet, "dt_rizbar").Rows.Cast<DataRow>().Select(r => $"{r["kala_id"]}:{r["tedad"]:0.##}:{r["vazn"]:0.##}").ToArray();

        // Chooses goods for a line with the cell's button and answers the parent question, if asked, with the purchase
        // row at parent (-1: cancel); tells whether it was asked.
        internal static bool Choose(Form sheet, int line, int kala, int parent = -1)
        {
            var grid = Ui.Field<GridEX>(sheet, "GridEX1");
            if (line > 0) grid.MoveToNewRecord();
            Ui.Reopen(Ui.Field<Form>(sheet, "frm"));
            // The first answer picks goods kala by ID in the goods picker. The second answers the
            // parent question, whose rows are the purchase rows, so parent is a position among
            // them.
            Ui.Answer(f => Ui.Pick(f, "ID", kala));
            bool asked = false;
            Ui.Answer(f =>
            {
                var s = (Frm_Select_Kala_To_Kala)f;
                asked = true;
                if (parent >= 0) s.Selected_Row = s.GridEX1.GetRow(parent);
                s.DialogResult = parent >= 0 ? DialogResult.OK : DialogResult.Cancel;
            });
            // Clicking the button in the Kala_Name cell of that line opens the picker, which
            // brings up both answered dialogs.
            Ui.ClickButton(grid, "Kala_Name", line);
            Ui.Forget();
            return asked;
        }

        static Frm_Saderat Open(int id)
        {
            var f = new Frm_Saderat { ID = id };
            f.Show();
            return f;
        }

        [Fact]
        public void ChoosingGoods_DirectChangesNothing_DerivedAsksParentInsertsAutoRowAndLinks_CancelClears()
        {
            Ui.FreshDb();
            var f = Open(7);
            // Goods 1 is bought directly, so no question is asked and the purchase rows stay as
            // seeded.
            Assert.False(Choose(f, 0, 1));
            Assert.Equal(Seed, Rows(f));

            // Goods 4 with parent row 1 (goods 2) puts an auto row 4:0:0 right after goods 2, and
            // the line's row_index holds the parent's position 1. The link (child 4, parent 2) is
            // stored both in kala_to_kala for sale 7 and in dt_kala_to_kala.
            Assert.True(Choose(f, 1, 4, parent: 1));
            Assert.Equal(new[] { "1:100:1000", "2:80:900", "4:0:0", "3:50:400" }, Rows(f));
            Assert.Equal(1, f.GridEX1.GetRow(1).Cells["row_index"].Value);
            Assert.Equal("7:4:2", string.Join(",", Public_Function.FillData("SELECT Furush_ID, child_kala_id, Parent_kala_id FROM kala_to_kala").Rows
                .Cast<DataRow>().Select(r => $"{r[0]}:{r[1]}:{r[2]}")));
            var link = Ui.Field<DataTable>(f, "dt_kala_to_kala").Rows[0];
            Assert.Equal("4:2", $"{link["child_kala_id"]}:{link["Parent_kala_id"]}");

            // Cancelling the question for goods 5 clears the line's goods and adds no auto row.
            // UpdateData commits the grid's edit before the cells are read.
            Assert.True(Choose(f, 2, 5));
            f.GridEX1.UpdateData();
            Assert.Equal(DBNull.Value, f.GridEX1.GetRow(2).Cells["kala_ID"].Value);
            Assert.Equal(DBNull.Value, f.GridEX1.GetRow(2).Cells["Kala_Name"].Value);
            Assert.Equal(4, Rows(f).Length);
            f.Close();
        }

        [Fact]
        public void AnAutoRowInsertedAboveALinesParentReindexesThatLine()
        {
            var f = Open(-1);
            Choose(f, 0, 4, parent: 1);
            Choose(f, 1, 5, parent: 0);
            Ui.Type(f.GridEX1, 0, "tedad", "30");
            Assert.Equal(new[] { "1:100:1000", "5:0:0", "2:50:900", "4:30:0", "3:50:400" }, Rows(f));
            f.Close();
        }

        [Fact]
        public void Amounts_MoveOntoTheAutoRow_NetWeightAndTotals_RemovalGivesThemBack()
        {
            var f = Open(-1);
            var grid = f.GridEX1;
            // Goods 4 under goods 1 takes count 30 and gross weight 300 off goods 1 (100 - 30 =
            // 70, 1000 - 300 = 700) and puts them on the auto row. With no container weight,
            // vazn_kol equals the gross 300.
            Choose(f, 0, 4, parent: 0);
            Ui.Type(grid, 0, "tedad", "30");
            Ui.Type(grid, 0, "vazn_ba_zarf", "300");
            Assert.Equal(new[] { "1:70:700", "4:30:300", "2:80:900", "3:50:400" }, Rows(f));
            Assert.Equal(300m, grid.GetRow(0).Cells["vazn_kol"].Value);

            // Goods 2 is bought directly, so its 10 only adds to the total row: 30 + 10 = 40,
            // while vazn_kol stays 300.
            Choose(f, 1, 2);
            Ui.Type(grid, 1, "tedad", "10");
            Assert.Equal("40", grid.GetTotalRow().Cells["tedad"].Text);
            Assert.Equal("300", grid.GetTotalRow().Cells["vazn_kol"].Text);

            Ui.ClickButton(grid, "del", 0);
            Assert.Equal(Seed, Rows(f));
            Assert.Equal("10", grid.GetTotalRow().Cells["tedad"].Text);
            f.Close();
        }

        // A line's weight that took the whole weight of its parent is still given back: on the next edit, on removal
        // and when the line changes to goods bought directly.
        [Fact]
        public void AWeightThatEmptiedTheParent_IsGivenBackOnEditRemovalAndGoodsChange()
        {
            var f = Open(-1);
            Choose(f, 0, 4, parent: 0);
            // A weight of 1000 takes goods 1's whole weight. Typing 500 first gives the 1000 back
            // and then takes 500, leaving 500 on each row.
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "1000");
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "500");
            Assert.Equal(new[] { "1:100:500", "4:0:500", "2:80:900", "3:50:400" }, Rows(f));
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "1000");
            Ui.ClickButton(f.GridEX1, "del", 0);
            Assert.Equal(Seed, Rows(f));

            // Goods 4 is chosen again, given the whole weight and then changed to goods 1, which
            // is bought directly; this too must end with the seeded rows.
            Choose(f, 0, 4);
            Ui.Type(f.GridEX1, 0, "vazn_ba_zarf", "1000");
            Choose(f, 0, 1);
            Assert.Equal(Seed, Rows(f));
            f.Close();
        }

        [Fact]
        public void CountTypedBeforeANewlyLinkedGoods_MovesFromTheParentOntoTheAutoRow()
        {
            Ui.FreshDb();
            var f = Open(7);
            // The count 30 is typed before any goods are chosen. Choosing goods 5 under goods 2
            // moves it: 80 - 30 = 50 on goods 2 and 30 on the new auto row. Retyping 40 gives the
            // 30 back first, so goods 2 ends with 80 - 40 = 40.
            Ui.Type(f.GridEX1, 0, "tedad", "30");
            Choose(f, 0, 5, parent: 1);
            Assert.Equal(new[] { "1:100:1000", "2:50:900", "5:30:0", "3:50:400" }, Rows(f));
            Ui.Type(f.GridEX1, 0, "tedad", "40");
            Assert.Equal(new[] { "1:100:1000", "2:40:900", "5:40:0", "3:50:400" }, Rows(f));
            f.Close();
        }

        // A line's goods changed to پرتقال بسته بندی with no auto row yet, from a derived goods just linked, from goods
        // bought directly, and from a derived goods whose links were saved on sale 7: the old amounts go back first.
        [Fact]
        public void ChangingALinesGoodsToADerivedGoodsWithoutAnAutoRow_GivesTheOldAmountsBackFirst()
        {
            // Each case holds a sale, its first goods, the parent answer for that goods and the
            // parent answer given when goods 5 is chosen; -1 answers with cancel if a question
            // comes.
            foreach (var (id, first, parent, next) in new[] { (-1, 4, 0, 2), (-1, 1, -1, 1), (7, 4, -1, -1) })
            {
                Ui.FreshDb();
                if (id == 7)
                {
                    // Sale 7 gets saved links for goods 4 and goods 5, so both choices find their
                    // parent without an answer.
                    kala_to_kala.Insert(7, 1, 4);
                    kala_to_kala.Insert(7, 2, 5);
                }
                var f = Open(id);
                Choose(f, 0, first, parent);
                Ui.Type(f.GridEX1, 0, "tedad", "30");
                Choose(f, 0, 5, next);
                // In every case goods 2 ends with 80 - 30 = 50 and an auto row 5:30:0 right after
                // it, while goods 1 is back at 100 and 1000.
                Assert.Equal(new[] { "1:100:1000", "2:50:900", "5:30:0", "3:50:400" }, Rows(f));
                f.Close();
            }
        }

        [Fact]
        public void ParentLookup_IsThePositionOfTheLinkedParentsPurchaseRow_OrMinusOne()
        {
            var f = Open(-1);
            var links = Ui.Field<DataTable>(f, "dt_kala_to_kala");
            // With no links the lookup gives -1. The added links give goods 4 the parent 3, which
            // is at position 2 of the purchase rows. Goods 5's parent 9 is not among the purchase
            // rows, so it gives -1.
            Assert.Equal(-1, Ui.Call(f, "Get_Parent_Kala_Index_IN_Kharid", 4L));
            links.Rows.Add(-1, 4, 3);
            links.Rows.Add(-1, 5, 9);
            Assert.Equal(2, Ui.Call(f, "Get_Parent_Kala_Index_IN_Kharid", 4L));
            Assert.Equal(-1, Ui.Call(f, "Get_Parent_Kala_Index_IN_Kharid", 5L));
            f.Close();
        }

        [Fact]
        public void OnlyAnEmptiedAutoRowIsDeleted_AndLinesArePointedAtTheirParentsNewPosition()
        {
            var f = Open(-1);
            var rizbar = Ui.Field<DataTable>(f, "dt_rizbar");
            // Goods 4 is linked to goods 3. The line of goods 4 points at position 3, where goods
            // 3 will be once the auto row is inserted at the top.
            Ui.Field<DataTable>(f, "dt_kala_to_kala").Rows.Add(-1, 4, 3);
            var lines = (DataTable)f.GridEX1.DataSource;
            var line = lines.NewRow();
            line["kala_ID"] = 4;
            line["row_index"] = 3;
            lines.Rows.Add(line);
            // An auto row of goods 5 with count 5 and weight 0 goes in at position 0, and goods 1,
            // now at position 1, is emptied.
            var auto = rizbar.NewRow();
            auto.ItemArray = new object[] { 5, "x", 5m, 0m, true };
            rizbar.Rows.InsertAt(auto, 0);
            rizbar.Rows[1]["tedad"] = 0m;
            rizbar.Rows[1]["vazn"] = 0m;

            // The emptied goods 1 row is not an auto row and stays. The auto row with count 5 is
            // not empty and stays. Once its count is 0 it is deleted, goods 3 moves from position
            // 3 to 2, and the line's row_index follows it.
            Assert.False((bool)Ui.Call(f, "CheckForDeleteKharid", rizbar.Rows[1]));
            Assert.False((bool)Ui.Call(f, "CheckForDeleteKharid", auto));
            auto["tedad"] = 0m;
            Assert.True((bool)Ui.Call(f, "CheckForDeleteKharid", auto));
            Assert.Equal(new[] { "1:0:0", "2:80:900", "3:50:400" }, Rows(f));
            Assert.Equal(2, line["row_index"]);
            f.Close();
        }

        [Fact]
        public void NetWeight_IsGrossLessContainers_UnlessContainersWeighAsMuchAsTheGross()
        {
            var f = Open(-1);
            var grid = f.GridEX1;
            // Net weight is the gross less the count times the container weight: 120 - 10 × 1.5 =
            // 105. With a container weight of 12, 10 × 12 = 120 is not less than the gross 120, so
            // the container weight is cleared and the net equals the gross.
            Ui.Type(grid, 0, "tedad", "10");
            Ui.Type(grid, 0, "zarf", "1.5");
            Ui.Type(grid, 0, "vazn_ba_zarf", "120");
            Assert.Equal(105m, grid.GetRow(0).Cells["vazn_kol"].Value);
            Ui.Type(grid, 0, "zarf", "12");
            Assert.Equal(DBNull.Value, grid.GetRow(0).Cells["zarf"].Value);
            Assert.Equal(120m, grid.GetRow(0).Cells["vazn_kol"].Value);
            f.Close();
        }
    }
}
