/*
 * Dialog the caller fills by setting dt, Moshtari_Name and Tozih before showing it. Load adds
 * caption and value label pairs to a two-column table, then the editable description row; the
 * caller reads EditBox1.Text after OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FruitBox
{
  // The check of dt's first row: payee, number, date, amount and amount in words; its description stays editable in EditBox1.
  public class Frm_Check_Print : Form
  {
    private TableLayoutPanel Table;
    private Button btn_ok;
    public EditBox EditBox1;

    public DataTable dt { get; set; }
    public string Tozih { get; set; }
    public string Moshtari_Name { get; set; }

    public Frm_Check_Print()
    {
      InitializeComponent();
      Load += Frm_Check_Print_Load;
    }

    private void InitializeComponent()
    {
      Table = new TableLayoutPanel();
      btn_ok = new Button();
      EditBox1 = new EditBox();
      Table.ColumnCount = 2;
      Table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
      Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      Table.Dock = DockStyle.Fill;
      Table.Padding = new Padding(8);
      EditBox1.AcceptEnter = true;
      EditBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      EditBox1.Name = "EditBox1";
      btn_ok.DialogResult = DialogResult.OK;
      btn_ok.Dock = DockStyle.Bottom;
      btn_ok.Height = 32;
      btn_ok.Text = "تایید";
      AcceptButton = btn_ok;
      ClientSize = new Size(520, 290);
      Controls.Add(Table);
      Controls.Add(btn_ok);
      Font = new Font("Tahoma", 10F);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_Check_Print";
      RightToLeft = RightToLeft.Yes;
      StartPosition = FormStartPosition.CenterParent;
      Text = "چاپ چک";
    }

    private void Frm_Check_Print_Load(object sender, EventArgs e)
    {
      // A missing table or one with no rows leaves every field empty.
      DataRow r = dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
      string mablagh = Field(r, "mablagh");
      decimal m;
      AddRow("در وجه", Moshtari_Name);
      AddRow("شماره چک", Field(r, "Sh_Check"));
      AddRow("تاریخ", Field(r, "Check_Sarresid_Fa"));
      AddRow("حساب بانکی", Field(r, "BankHesab_Name"));
      // A parsable amount is grouped: "1250000" shows as 1,250,000 with the current culture's
      // separator; other text is shown as given.
      AddRow("مبلغ", decimal.TryParse(mablagh, out m) ? m.ToString("#,0") : mablagh);
      // The amount in words is skipped when the amount is empty.
      AddRow("به حروف", mablagh == string.Empty ? string.Empty : huruf.ConvertToHuruf(mablagh, huruf.ConvertType.هیچکدام));
      EditBox1.Text = Tozih;
      // The description row is added last, so its editor sits below all fields.
      Table.Controls.Add(new Label { Text = "شرح", AutoSize = true, Anchor = AnchorStyles.Right });
      Table.Controls.Add(EditBox1);
      EditBox1.Height = 30;
      ActiveControl = EditBox1;
    }

    private static string Field(DataRow r, string column)
    {
      // A missing row or column gives an empty string, and so does DBNull.
      return r == null || !r.Table.Columns.Contains(column) ? string.Empty : Convert.ToString(r[column]);
    }

    private void AddRow(string caption, string value)
    {
      Table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Right });
      // A maximum width of 380 with height 0 wraps long values inside the value column.
      Table.Controls.Add(new Label { Text = value, AutoSize = true, Anchor = AnchorStyles.Right, Font = new Font(Font, FontStyle.Bold), MaximumSize = new Size(380, 0) });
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
