/*
 * Runs a query for check leaves, joined to their bank account and bank, drops the excluded ids,
 * and passes the rest to the base picker's Bind. Once the base Choose has set SelectedRow, the
 * chosen leaf's ID, number and account are copied into public fields for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FruitBox
{
  // Chooses a check leaf (CheckBarg) with its bank account; leaves already used by a payment row, in Notin_Me or in
  // Notin_Pardakht (comma lists of CheckBarg ids) are not offered.
  public class Frm_SelectDasteCheck : Frm_SelectItem
  {
    public int? ID;
    public string Notin_Me = string.Empty;
    public string Notin_Pardakht = string.Empty;
    public string ShomareBarg;
    public string BankHesab_Name;
    public int? BankHesab_ID;

    public Frm_SelectDasteCheck()
    {
      Name = "Frm_SelectDasteCheck";
      Text = "انتخاب برگ چک";
      items = new ItemCollection();
      items.AddRange(new Column[] { new Column("ShomareBarg", "شماره برگ", 40), new Column("BankHesab_Name", "حساب بانکی", 60) });
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      var dt = Public_Function.FillData("SELECT CheckBarg.ID, CheckBarg.ShomareBarg, CheckBarg.BankHesab_ID, Bank.Name + ' - ' + Bank_Hesab.Shobe AS BankHesab_Name FROM CheckBarg INNER JOIN Bank_Hesab ON CheckBarg.BankHesab_ID = Bank_Hesab.ID INNER JOIN Bank ON Bank_Hesab.Bank_ID = Bank.ID WHERE CheckBarg.ID NOT IN (SELECT CheckBarg_ID FROM DaryaftPardakht WHERE CheckBarg_ID IS NOT NULL) ORDER BY CheckBarg.ID");
      // Joining the lists with a comma keeps their ids apart, and RemoveEmptyEntries drops the
      // blanks. For example, "" + "," + "5,7" gives {"5","7"}. Entries are compared as strings
      // with the trimmed row ID.
      var notin = new HashSet<string>((Notin_Me + "," + Notin_Pardakht).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
      // Select() returns an array copy, so rows can be deleted while looping over it.
      // AcceptChanges then removes them from the table.
      foreach (DataRow r in dt.Select())
        if (notin.Contains(Convert.ToString(r["ID"]).Trim()))
          r.Delete();
      dt.AcceptChanges();
      // A null ID becomes 0, which starts the list on its first row.
      Bind(dt, ID ?? 0);
    }

    protected override void Choose()
    {
      base.Choose();
      // If the base found no current row, the public fields keep whatever values they held before.
      if (SelectedRow == null)
        return;
      ID = Convert.ToInt32(SelectedRow["ID"]);
      ShomareBarg = Convert.ToString(SelectedRow["ShomareBarg"]);
      BankHesab_ID = Convert.ToInt32(SelectedRow["BankHesab_ID"]);
      BankHesab_Name = Convert.ToString(SelectedRow["BankHesab_Name"]);
    }
  }
}
