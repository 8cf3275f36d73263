/*
 * Lays out one grid with Frm_SelectItem's shared helpers and closes on Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FruitBox
{
  // The bank accounts (Bank_Hesab with their bank), listed afresh each time the form is shown.
  public class Frm_Bank_Hesab : Form
  {
    private DataGridView Grid;

    public Frm_Bank_Hesab()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      Grid = new DataGridView();
      Frm_SelectItem.SetupGrid(Grid);
      Frm_SelectItem.AddColumn(Grid, "ID", "کد", 8);
      Frm_SelectItem.AddColumn(Grid, "Bank_Name", "بانک", 15);
      Frm_SelectItem.AddColumn(Grid, "Shobe", "شعبه", 15);
      Frm_SelectItem.AddColumn(Grid, "SahebHesab", "صاحب حساب", 17);
      Frm_SelectItem.AddColumn(Grid, "Sh_Hesab", "شماره حساب", 15);
      Frm_SelectItem.AddColumn(Grid, "Tel", "تلفن", 12);
      Frm_SelectItem.AddColumn(Grid, "Address", "آدرس", 18);
      ClientSize = new Size(760, 360);
      Controls.Add(Grid);
      Font = new Font("Tahoma", 10F);
      MinimizeBox = false;
      Name = "Frm_Bank_Hesab";
      RightToLeft = RightToLeft.Yes;
      StartPosition = FormStartPosition.CenterParent;
      Text = "حسابهای بانکی";
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // The left outer join keeps accounts with no matching bank, whose bank name is then empty.
      if (Visible)
        Grid.DataSource = Public_Function.FillData("SELECT Bank_Hesab.ID, Bank.Name AS Bank_Name, Bank_Hesab.Shobe, Bank_Hesab.SahebHesab, Bank_Hesab.Sh_Hesab, Bank_Hesab.Tel, Bank_Hesab.Address FROM Bank_Hesab LEFT OUTER JOIN Bank ON Bank_Hesab.Bank_ID = Bank.ID ORDER BY Bank_Hesab.ID");
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Checking Escape in ProcessCmdKey works whichever child has focus.
      if (keyData == Keys.Escape)
      {
        Close();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
  }
}
