/*
 * Opens the default Form_Main, sets sale 7 and clicks the export, cold-store and commission
 * buttons, catching and closing each sheet. Every sheet must have loaded the three purchase rows
 * and no lines.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FruitBox.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensEachSheetForTheSaleNumberGiven()
        {
            Ui.FreshDb();
            var main = My.MyProject.Forms.Form_Main;
            main.Show();
            main.txt_num.Text = "7";
            Form opened = null;
            foreach (var button in new[] { main.btn_saderat, main.btn_sardkhane, main.btn_hag })
            {
                Ui.Answer(f => { opened = f; f.Close(); });
                button.PerformClick();
                var rizbar = Ui.Field<System.Data.DataTable>(opened, "dt_rizbar");
                Assert.Equal(3, rizbar.Rows.Count);
                Assert.Equal(0, ((System.Data.DataTable)Ui.Field<Janus.Windows.GridEX.GridEX>(opened, "GridEX1").DataSource).Rows.Count);
            }
            // Here opened is the commission sheet, the last one clicked, and its Num holds the
            // sale number.
            Assert.Equal(7, Ui.Field<int>(opened, "Num"));
            main.Close();
        }
    }
}
