/*
 * Handles three form events: Enter in a text box moves the grid to the next row's Tarikh_fa
 * column, one button opens Frm_Enteghal with this form's Num, and another exports the grid's
 * DataTable to Excel through a report template.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;




namespace FruitBox
{
	public partial class frm_Frush_hag : Form
	{
		private void txt_pardakhti_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				// A set prevent_enter flag swallows a single Enter press and clears itself.
				if (prevent_enter) {
					prevent_enter = false;
					return;
				}
				// On the last row Enter does nothing, keeping Row within RowCount - 1.
				if (GridEX1.Row + 1 <= GridEX1.RowCount - 1) {
					GridEX1.Row += 1;
					GridEX1.Col = GridEX1.RootTable.Columns["Tarikh_fa"].Position;
				}
				return;
			}
		}


		private void ButtonItem20_Click(System.Object sender, System.EventArgs e)
		{

			Frm_Enteghal frm_enteghal = new Frm_Enteghal();
			frm_enteghal.Furush_Num = Num;
			My.MyProject.Forms.Form_Main.Dialog_ShowForm(frm_enteghal);
		}

		private void ButtonItem21_Click(System.Object sender, System.EventArgs e)
		{

			DataTable dt = (DataTable)GridEX1.DataSource;

			Stimulsoft.Report.StiReport rp = new Stimulsoft.Report.StiReport();
			rp.Load(System.Windows.Forms.Application.StartupPath + @"\reports\excel\furush.mrt");

			dt.TableName = "dt";
			rp.RegData(dt);
			if (FolderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				rp.Render(true);
				// Slashes are removed from the converted date because they are path separators and
				// cannot appear in a file name.
				rp.ExportDocument(Stimulsoft.Report.StiExportFormat.Excel, FolderBrowserDialog1.SelectedPath + @"\furush-" + Public_Function.MiladiToShamsi(DateAndTime.Now).ToString().Replace("/", "") + ".xls");
				Public_Function.ShowMessage("گزارش تهیه گردید", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, null);
			}

		}
	}
}
