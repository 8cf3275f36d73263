/*
 * The caller fills Dt_Kharid before showing the form. Load binds it and hooks double clicks. Enter
 * in the grid or a double click runs Choose, which stores the current GridEX row in Selected_Row
 * and closes with OK. Escape reaches the form through KeyPreview and cancels.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FruitBox
{
  // Chooses the purchase row (of Dt_Kharid) that a derived goods comes from: Enter or a double click, with OK.
  public class Frm_Select_Kala_To_Kala : Form
  {
    private System.ComponentModel.IContainer components;
    public Janus.Windows.GridEX.GridEX GridEX1;
    public DataTable Dt_Kharid;
    public Janus.Windows.GridEX.GridEXRow Selected_Row;

    public Frm_Select_Kala_To_Kala()
    {
      Load += Frm_Select_Kala_To_Kala_Load;
      KeyDown += Frm_Select_Kala_To_Kala_KeyDown;
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var GridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      GridEX1 = new Janus.Windows.GridEX.GridEX();
      ((System.ComponentModel.ISupportInitialize)GridEX1).BeginInit();
      SuspendLayout();
      // 
      // GridEX1
      // 
      GridEX1.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
      GridEX1.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
      GridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
      GridEX1.AlternatingColors = true;
      GridEX1_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns>" +
        "<Column0 Key=\"kala_name\" Caption=\"کالا\" DataMember=\"kala_name\" />" +
        "<Column1 Key=\"tedad\" Caption=\"تعداد\" DataMember=\"tedad\" />" +
        "<Column2 Key=\"vazn_ba_zarf\" Caption=\"وزن با ظرف\" DataMember=\"vazn_ba_zarf\" />" +
        "<Column3 Key=\"Kala_ID\" DataMember=\"Kala_ID\" Visible=\"False\" />" +
        "</Columns></RootTable></GridEXLayoutData>";
      GridEX1.DesignTimeLayout = GridEX1_DesignTimeLayout;
      GridEX1.Dock = DockStyle.Fill;
      GridEX1.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
      GridEX1.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
      GridEX1.Font = new System.Drawing.Font("Tahoma", 12F);
      GridEX1.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      GridEX1.GroupByBoxVisible = false;
      GridEX1.Name = "GridEX1";
      GridEX1.TabIndex = 0;
      GridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      GridEX1.KeyDown += GridEX1_KeyDown;
      // 
      // Frm_Select_Kala_To_Kala
      // 
      ClientSize = new System.Drawing.Size(480, 320);
      Controls.Add(GridEX1);
      Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      KeyPreview = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_Select_Kala_To_Kala";
      RightToLeft = RightToLeft.Yes;
      StartPosition = FormStartPosition.CenterParent;
      Text = "انتخاب کالای مادر";
      ((System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
      ResumeLayout(false);
    }

    private void Frm_Select_Kala_To_Kala_Load(object sender, EventArgs e)
    {
      GridEX1.DataSource = Dt_Kharid;
      GridEX1.DoubleClick += GridEX1_DoubleClick;
      // The grid's child controls are hooked as well, so a double click on them also reaches
      // Choose.
      foreach (Control c in GridEX1.Controls)
        c.DoubleClick += GridEX1_DoubleClick;
      GridEX1.Focus();
    }

    private void GridEX1_DoubleClick(object sender, EventArgs e)
    {
      Choose();
    }

    private void Frm_Select_Kala_To_Kala_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
        DialogResult = DialogResult.Cancel;
    }

    private void GridEX1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Suppressed so the Enter key goes no further than choosing.
        e.SuppressKeyPress = true;
        Choose();
      }
    }

    private void Choose()
    {
      // Only a data record row is accepted. Any other row type, or no current row, leaves the
      // dialog open.
      if (GridEX1.CurrentRow == null || GridEX1.CurrentRow.RowType != Janus.Windows.GridEX.RowType.Record)
        return;
      Selected_Row = GridEX1.CurrentRow;
      DialogResult = DialogResult.OK;
    }
  }
}
