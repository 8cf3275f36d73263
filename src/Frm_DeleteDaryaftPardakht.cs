/*
 * Dialog showing dt_opr in a grid; the caller sets dt_opr and optionally ListDaryaft_Identity
 * before showing. Deleting removes the payment rows in the database, the matching entries from the
 * list, and the row from the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FruitBox
{
  // Shows the operations that use a check (dt_opr); the chosen one can be deleted, which also drops it from ListDaryaft_Identity.
  public class Frm_DeleteDaryaftPardakht : Form
  {
    private Label Label1;
    private DataGridView Grid;
    private Button btn_delete;

    public List<listCheckDaryaft> ListDaryaft_Identity { get; set; }
    public DataTable dt_opr { get; set; }

    public Frm_DeleteDaryaftPardakht()
    {
      InitializeComponent();
      Load += Frm_DeleteDaryaftPardakht_Load;
    }

    private void InitializeComponent()
    {
      Label1 = new Label();
      Grid = new DataGridView();
      btn_delete = new Button();
      Label1.Dock = DockStyle.Top;
      Label1.Height = 30;
      Label1.Text = "این چک در عملیات زیر به کار رفته است؛ برای حذف آن ابتدا این عملیات را حذف کنید";
      Label1.TextAlign = ContentAlignment.MiddleRight;
      Frm_SelectItem.SetupGrid(Grid);
      Frm_SelectItem.AddColumn(Grid, "opr_name", "عملیات", 25);
      Frm_SelectItem.AddColumn(Grid, "tarikh", "تاریخ", 15);
      Frm_SelectItem.AddColumn(Grid, "Sh_Check", "شماره چک", 15);
      Frm_SelectItem.AddColumn(Grid, "Moshtari_Name", "طرف حساب", 25);
      Frm_SelectItem.AddColumn(Grid, "bankhesab", "حساب بانکی", 20);
      btn_delete.Dock = DockStyle.Bottom;
      btn_delete.Height = 30;
      btn_delete.Text = "حذف عملیات";
      btn_delete.Click += btn_delete_Click;
      ClientSize = new Size(640, 300);
      Controls.Add(Grid);
      Controls.Add(Label1);
      Controls.Add(btn_delete);
      Font = new Font("Tahoma", 10F);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_DeleteDaryaftPardakht";
      RightToLeft = RightToLeft.Yes;
      StartPosition = FormStartPosition.CenterParent;
      Text = "عملیات وابسته به چک";
    }

    private void Frm_DeleteDaryaftPardakht_Load(object sender, EventArgs e)
    {
      // Grid columns bind by name; a column missing from dt_opr gets an empty DataPropertyName and
      // stays blank; dt_opr must be set before Load.
      foreach (DataGridViewColumn c in Grid.Columns)
        c.DataPropertyName = dt_opr.Columns.Contains(c.Name) ? dt_opr.Columns[c.Name].ColumnName : string.Empty;
      Grid.DataSource = dt_opr;
    }

    private void btn_delete_Click(object sender, EventArgs e)
    {
      if (Grid.CurrentRow == null)
        return;
      if (Public_Function.ShowMessage("آیا مایل به حذف عملیات انتخاب شده میباشید؟", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) != DialogResult.Yes)
        return;
      var row = ((DataRowView)Grid.CurrentRow.DataBoundItem).Row;
      // Only a row with a pardakht_id touches the database; the other three arguments are passed
      // empty.
      if (row.Table.Columns.Contains("pardakht_id") && row["pardakht_id"] != DBNull.Value)
        new DaryaftPardakht().DeleteDaryaftPardakhtRadifExtend(Convert.ToString(row["pardakht_id"]), string.Empty, string.Empty, string.Empty);
      // Every list entry with that Daryaft_Identity is removed.
      if (ListDaryaft_Identity != null && row.Table.Columns.Contains("daryaft_identity") && row["daryaft_identity"] != DBNull.Value)
      {
        int id = Convert.ToInt32(row["daryaft_identity"]);
        ListDaryaft_Identity.RemoveAll(x => x.Daryaft_Identity == id);
      }
      // AcceptChanges removes the deleted row from the table at once, so it leaves the grid.
      row.Delete();
      dt_opr.AcceptChanges();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.Escape)
      {
        Close();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
  }
}
