/*
 * Dialog that only shows the sale number it was given; Escape closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FruitBox
{
  // The transfer form of a sale: shows which sale (Furush_Num) it is for.
  public class Frm_Enteghal : Form
  {
    private Label lbl_furush;
    private int _Furush_Num;

    public Frm_Enteghal()
    {
      InitializeComponent();
    }

    public int Furush_Num
    {
      get { return _Furush_Num; }
      set
      {
        _Furush_Num = value;
        // The label is rewritten on each set; until then it shows 0.
        lbl_furush.Text = "انتقال فروش شماره " + value;
      }
    }

    private void InitializeComponent()
    {
      lbl_furush = new Label();
      lbl_furush.Dock = DockStyle.Fill;
      lbl_furush.Font = new Font("Tahoma", 12F, FontStyle.Bold);
      lbl_furush.Name = "lbl_furush";
      lbl_furush.Text = "انتقال فروش شماره 0";
      lbl_furush.TextAlign = ContentAlignment.MiddleCenter;
      ClientSize = new Size(420, 120);
      Controls.Add(lbl_furush);
      Font = new Font("Tahoma", 10F);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_Enteghal";
      RightToLeft = RightToLeft.Yes;
      StartPosition = FormStartPosition.CenterParent;
      Text = "انتقال";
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
