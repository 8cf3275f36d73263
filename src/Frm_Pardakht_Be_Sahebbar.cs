/*
 * Records payments to one customer (Moshtari_ID, Moshtari_Name) on one day (Tarikh) and exchanges
 * the entered values through the Furush_Pardakht_Be_SahebBar object in Pardakhti. When
 * Pardakhti.furush_ID is -1, cash, card amount and bank account only pass between Pardakhti and
 * the boxes on load and close. Otherwise LoadData reads that day's DaryaftPardakht rows and
 * closing writes them back through Save_Pardakhti. Two grids hold check rows, customer checks in
 * GridEX1 and checkbook leaves in GridEX2, and adding, editing or deleting a check moves its
 * amount against txt_naghd. Every control assignment goes through a property setter that wires its
 * events.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace FruitBox
{
  [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
  public class Frm_Pardakht_Be_Sahebbar : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private Janus.Windows.GridEX.GridEX _GridEX1;
    private CurrencyBox _txt_mablagh;
    private Janus.Windows.GridEX.GridEX _GridEX2;
    private Janus.Windows.EditControls.UIGroupBox _UiGroupBox1;
    private DateBox2 _txt_tarikhGrid;
    private DevComponents.DotNetBar.Validator.Highlighter _Highlighter1;
    private Janus.Windows.EditControls.UIButton _UiButton1;
    private Janus.Windows.Ribbon.RibbonStatusBar _RibbonStatusBar1;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand1;
    private Janus.Windows.Ribbon.LabelCommand _lbl_jamcheck;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand3;
    private Janus.Windows.Ribbon.LabelCommand _lbl_jamkol;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand5;
    private Janus.Windows.Ribbon.LabelCommand _lbl_codem;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand7;
    private Janus.Windows.Ribbon.LabelCommand _lbl_name;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand9;
    private Janus.Windows.Ribbon.LabelCommand _LabelCommand10;
    private System.Windows.Forms.Label _Label2;
    private System.Windows.Forms.Label _Label3;
    private System.Windows.Forms.Label _Label1;
    private CurrencyBox _txt_cart;
    private System.Windows.Forms.Label _Label6;
    private System.Windows.Forms.Label _Label5;
    private System.Windows.Forms.Label _Label4;
    private SelectItem _txt_kart_bankhesab;
    private EditBox _txt_babat_kart;
    private System.Windows.Forms.Label _Label7;
    private EditBox _txt_moshtari;
    private Janus.Windows.EditControls.UIGroupBox _UiGroupBox2;
    private CurrencyBox _txt_naghd;
    private EditBox _EditBox2;
    private System.Windows.Forms.Label _Label8;
    private System.Windows.Forms.Label _Label9;
    private System.Windows.Forms.Label _Label10;
    private System.Windows.Forms.Label _Label11;
    private System.Windows.Forms.Label _Label12;
    private System.Windows.Forms.Label _Label13;
    private System.Windows.Forms.Label _Label14;
    private Janus.Windows.GridEX.GridEX _GridEX3;
    private Janus.Windows.EditControls.UIButton _UiButton2;
    private Janus.Windows.GridEX.GridEX _GridEX4;
    private DateBox2 _DateBox21;
    private System.Windows.Forms.Label _Label15;
    private DateBox2 _txt_tarikh_vurud;

    /// <summary>
    /// Shared by BankHesab_Select and Shobe_Select; the load handler limits its columns to a single
    /// Name column.
    /// </summary>
    private Frm_SelectItem frm_hesabBanki = new Frm_SelectItem();
    /// <summary>
    /// Check picker used by Check_Select; the load handler sets its seven columns.
    /// </summary>
    private Frm_SelectItem frmCheck_Select = new Frm_SelectItem();
    private string _Tarikh;
    private string _Tozih;
    private System.Data.DataTable _Pardakht_Table;
    /// <summary>
    /// Not created here; the caller must assign the list before checks are picked or deleted, since
    /// Check_Select and both delete dialogs use it directly.
    /// </summary>
    private System.Collections.Generic.List<listCheckDaryaft> _ListDaryaft_Identity;
    private System.Int64 _Mablagh_Kol;
    private int _HazineKharid_ID;
    private string _HazineKharid_Name;
    private string _Moshtari_Name;
    private string _Moshtari_ID;
    private string _Pardakht_ID;
    private string _Kart_be_Kart_ID = string.Empty;
    /// <summary>
    /// Backing field of Pardakhti; the form only reads and writes the object it is given.
    /// </summary>
    private Furush_Pardakht_Be_SahebBar _Pardakhti;

    public Frm_Pardakht_Be_Sahebbar()
    {
      // Form events are attached here. Grid, box and button events are attached by the property
      // setters when InitializeComponent assigns each control.
      FormClosing += Frm_Pardakht_Be_Sahebbar_FormClosing;
      KeyDown += Frm_Pardakht_Be_Sahebbar_KeyDown;
      Load += Frm_Pardakht_Be_Sahebbar_Load;
      InitializeComponent();
    }

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
      try
      {
        // components owns the custom boxes created with it in InitializeComponent, so disposing it
        // disposes them too.
        if (disposing && components != null)
          components.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Builds the controls. Each assignment such as GridEX1 = ... runs the property setter below
    /// that attaches its handlers. The four grid layouts come from the resource file, so the column
    /// keys used in code (mablagh, sh_check, del, print, Check_Sarresid_Fa and others) must exist
    /// there.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var GridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      var GridEX1_DesignTimeLayout_Reference_0 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column7.ButtonImage");
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Pardakht_Be_Sahebbar));
      var GridEX2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      var GridEX2_DesignTimeLayout_Reference_0 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column4.ButtonImage");
      var GridEX2_DesignTimeLayout_Reference_1 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column5.ButtonImage");
      var Column1 = new Column();
      var Column2 = new Column();
      var GridEX3_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      var GridEX3_DesignTimeLayout_Reference_0 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column4.ButtonImage");
      var GridEX3_DesignTimeLayout_Reference_1 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column5.ButtonImage");
      var GridEX4_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      var GridEX4_DesignTimeLayout_Reference_0 = new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column7.ButtonImage");
      GridEX1 = new Janus.Windows.GridEX.GridEX();
      GridEX2 = new Janus.Windows.GridEX.GridEX();
      UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
      txt_kart_bankhesab = new SelectItem(components);
      txt_cart = new CurrencyBox(components);
      txt_moshtari = new EditBox(components);
      UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
      txt_naghd = new CurrencyBox(components);
      EditBox2 = new EditBox(components);
      Label8 = new System.Windows.Forms.Label();
      Label9 = new System.Windows.Forms.Label();
      Label10 = new System.Windows.Forms.Label();
      Label11 = new System.Windows.Forms.Label();
      Label12 = new System.Windows.Forms.Label();
      Label13 = new System.Windows.Forms.Label();
      Label14 = new System.Windows.Forms.Label();
      GridEX3 = new Janus.Windows.GridEX.GridEX();
      UiButton2 = new Janus.Windows.EditControls.UIButton();
      GridEX4 = new Janus.Windows.GridEX.GridEX();
      DateBox21 = new DateBox2(components);
      txt_babat_kart = new EditBox(components);
      Label2 = new System.Windows.Forms.Label();
      Label6 = new System.Windows.Forms.Label();
      Label5 = new System.Windows.Forms.Label();
      Label4 = new System.Windows.Forms.Label();
      Label7 = new System.Windows.Forms.Label();
      Label3 = new System.Windows.Forms.Label();
      Label1 = new System.Windows.Forms.Label();
      UiButton1 = new Janus.Windows.EditControls.UIButton();
      txt_tarikhGrid = new DateBox2(components);
      Highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
      RibbonStatusBar1 = new Janus.Windows.Ribbon.RibbonStatusBar();
      LabelCommand1 = new Janus.Windows.Ribbon.LabelCommand();
      lbl_jamcheck = new Janus.Windows.Ribbon.LabelCommand();
      LabelCommand3 = new Janus.Windows.Ribbon.LabelCommand();
      lbl_jamkol = new Janus.Windows.Ribbon.LabelCommand();
      LabelCommand5 = new Janus.Windows.Ribbon.LabelCommand();
      lbl_codem = new Janus.Windows.Ribbon.LabelCommand();
      LabelCommand7 = new Janus.Windows.Ribbon.LabelCommand();
      lbl_name = new Janus.Windows.Ribbon.LabelCommand();
      LabelCommand9 = new Janus.Windows.Ribbon.LabelCommand();
      LabelCommand10 = new Janus.Windows.Ribbon.LabelCommand();
      txt_mablagh = new CurrencyBox(components);
      Label15 = new System.Windows.Forms.Label();
      txt_tarikh_vurud = new DateBox2(components);
      ((System.ComponentModel.ISupportInitialize)GridEX1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)GridEX2).BeginInit();
      ((System.ComponentModel.ISupportInitialize)UiGroupBox1).BeginInit();
      UiGroupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)UiGroupBox2).BeginInit();
      UiGroupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)GridEX3).BeginInit();
      ((System.ComponentModel.ISupportInitialize)GridEX4).BeginInit();
      SuspendLayout();
      // 
      // GridEX1
      // 
      GridEX1.AcceptsEscape = false;
      GridEX1.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
      GridEX1.AlternatingColors = true;
      GridEX1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      GridEX1.AutoEdit = true;
      GridEX1.AutomaticSort = false;
      GridEX1_DesignTimeLayout_Reference_0.Instance = resources.GetObject("GridEX1_DesignTimeLayout_Reference_0.Instance");
      GridEX1_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] { GridEX1_DesignTimeLayout_Reference_0 });
      GridEX1_DesignTimeLayout.LayoutString = resources.GetString("GridEX1_DesignTimeLayout.LayoutString");
      GridEX1.DesignTimeLayout = GridEX1_DesignTimeLayout;
      GridEX1.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
      GridEX1.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
      GridEX1.Font = new System.Drawing.Font("Tahoma", 12F);
      GridEX1.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      GridEX1.GroupByBoxVisible = false;
      Highlighter1.SetHighlightOnFocus(GridEX1, true);
      GridEX1.Location = new System.Drawing.Point(7, 414);
      GridEX1.Name = "GridEX1";
      GridEX1.Size = new System.Drawing.Size(832, 203);
      GridEX1.TabIndex = 5;
      GridEX1.Visible = false;
      GridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // GridEX2
      // 
      GridEX2.AcceptsEscape = false;
      GridEX2.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
      GridEX2.AlternatingColors = true;
      GridEX2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      GridEX2.AutoEdit = true;
      GridEX2.AutomaticSort = false;
      GridEX2_DesignTimeLayout_Reference_0.Instance = resources.GetObject("GridEX2_DesignTimeLayout_Reference_0.Instance");
      GridEX2_DesignTimeLayout_Reference_1.Instance = resources.GetObject("GridEX2_DesignTimeLayout_Reference_1.Instance");
      GridEX2_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] { GridEX2_DesignTimeLayout_Reference_0, GridEX2_DesignTimeLayout_Reference_1 });
      GridEX2_DesignTimeLayout.LayoutString = resources.GetString("GridEX2_DesignTimeLayout.LayoutString");
      GridEX2.DesignTimeLayout = GridEX2_DesignTimeLayout;
      GridEX2.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
      GridEX2.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
      GridEX2.Font = new System.Drawing.Font("Tahoma", 12F);
      GridEX2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      GridEX2.GroupByBoxVisible = false;
      Highlighter1.SetHighlightOnFocus(GridEX2, true);
      GridEX2.Location = new System.Drawing.Point(7, 226);
      GridEX2.Name = "GridEX2";
      GridEX2.Size = new System.Drawing.Size(832, 182);
      GridEX2.TabIndex = 4;
      GridEX2.Visible = false;
      GridEX2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // UiGroupBox1
      // 
      UiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      UiGroupBox1.Controls.Add(txt_moshtari);
      UiGroupBox1.Controls.Add(UiGroupBox2);
      UiGroupBox1.Controls.Add(txt_babat_kart);
      UiGroupBox1.Controls.Add(Label2);
      UiGroupBox1.Controls.Add(Label6);
      UiGroupBox1.Controls.Add(Label5);
      UiGroupBox1.Controls.Add(Label4);
      UiGroupBox1.Controls.Add(Label7);
      UiGroupBox1.Controls.Add(Label3);
      UiGroupBox1.Controls.Add(Label1);
      UiGroupBox1.Controls.Add(GridEX2);
      UiGroupBox1.Controls.Add(UiButton1);
      UiGroupBox1.Controls.Add(GridEX1);
      UiGroupBox1.Controls.Add(txt_tarikhGrid);
      UiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      UiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      UiGroupBox1.Location = new System.Drawing.Point(0, 0);
      UiGroupBox1.Name = "UiGroupBox1";
      UiGroupBox1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.Silver;
      UiGroupBox1.Size = new System.Drawing.Size(948, 203);
      UiGroupBox1.TabIndex = 0;
      UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2010;
      // 
      // txt_kart_bankhesab
      // 
      txt_kart_bankhesab.AcceptEnter = true;
      txt_kart_bankhesab.AddNewForm = null;
      txt_kart_bankhesab.AllowEdit = true;
      txt_kart_bankhesab.AllowNew = true;
      txt_kart_bankhesab.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_kart_bankhesab.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.TextButton;
      txt_kart_bankhesab.ButtonText = "...";
      txt_kart_bankhesab.CanEdit = false;
      txt_kart_bankhesab.DisplayMember = "Name";
      txt_kart_bankhesab.Edit_Frm = null;
      txt_kart_bankhesab.ExtraData = 0L;
      txt_kart_bankhesab.FocusColor = true;
      txt_kart_bankhesab.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      Column1.Caption = "کد";
      Column1.Name = "ID";
      Column1.Size = 15;
      Column2.Caption = "حساب بانکی";
      Column2.Name = "Name";
      Column2.Size = 85;
      txt_kart_bankhesab.Items.AddRange(new Column[] { Column1, Column2 });
      txt_kart_bankhesab.Location = new System.Drawing.Point(306, 96);
      txt_kart_bankhesab.Name = "txt_kart_bankhesab";
      txt_kart_bankhesab.Nullable = true;
      txt_kart_bankhesab.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_kart_bankhesab.RightToLeft = System.Windows.Forms.RightToLeft.No;
      txt_kart_bankhesab.SelectCommand = "SELECT    Bank_Hesab.ID, Bank.Name+' '+ Bank_Hesab.Shobe +' - '+ Bank_Hesab.SahebHesab as name FROM Bank_Hesab INNER JOIN Bank ON Bank_Hesab.Bank_ID = Bank.ID";
      txt_kart_bankhesab.SelectedRow = null;
      txt_kart_bankhesab.ShortcutsEnabled = false;
      txt_kart_bankhesab.Size = new System.Drawing.Size(245, 36);
      txt_kart_bankhesab.TabIndex = 2;
      txt_kart_bankhesab.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      txt_kart_bankhesab.Value = null;
      txt_kart_bankhesab.ValueMember = "ID";
      txt_kart_bankhesab.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // txt_cart
      // 
      txt_cart.AcceptEnter = true;
      txt_cart.AllowEdit = true;
      txt_cart.AllowNew = true;
      txt_cart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_cart.ButtonImage = (System.Drawing.Image)resources.GetObject("txt_cart.ButtonImage");
      txt_cart.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Image;
      txt_cart.FocusColor = true;
      txt_cart.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_cart.Location = new System.Drawing.Point(659, 96);
      txt_cart.Name = "txt_cart";
      txt_cart.Nullable = true;
      txt_cart.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_cart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      txt_cart.ShortcutsEnabled = false;
      txt_cart.Size = new System.Drawing.Size(180, 36);
      txt_cart.TabIndex = 1;
      txt_cart.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      txt_cart.Value = null;
      txt_cart.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // txt_moshtari
      // 
      txt_moshtari.AcceptEnter = true;
      txt_moshtari.AllowEdit = false;
      txt_moshtari.AllowNew = true;
      txt_moshtari.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_moshtari.FocusColor = true;
      txt_moshtari.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_moshtari.Location = new System.Drawing.Point(659, 12);
      txt_moshtari.Name = "txt_moshtari";
      txt_moshtari.Nullable = true;
      txt_moshtari.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_moshtari.ShortcutsEnabled = false;
      txt_moshtari.Size = new System.Drawing.Size(180, 36);
      txt_moshtari.TabIndex = 26;
      txt_moshtari.TabStop = false;
      txt_moshtari.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // UiGroupBox2
      // 
      UiGroupBox2.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
      UiGroupBox2.Controls.Add(txt_tarikh_vurud);
      UiGroupBox2.Controls.Add(Label15);
      UiGroupBox2.Controls.Add(txt_kart_bankhesab);
      UiGroupBox2.Controls.Add(txt_naghd);
      UiGroupBox2.Controls.Add(txt_cart);
      UiGroupBox2.Controls.Add(EditBox2);
      UiGroupBox2.Controls.Add(Label8);
      UiGroupBox2.Controls.Add(Label9);
      UiGroupBox2.Controls.Add(Label10);
      UiGroupBox2.Controls.Add(Label11);
      UiGroupBox2.Controls.Add(Label12);
      UiGroupBox2.Controls.Add(Label13);
      UiGroupBox2.Controls.Add(Label14);
      UiGroupBox2.Controls.Add(GridEX3);
      UiGroupBox2.Controls.Add(UiButton2);
      UiGroupBox2.Controls.Add(GridEX4);
      UiGroupBox2.Controls.Add(DateBox21);
      UiGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      UiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
      UiGroupBox2.Location = new System.Drawing.Point(0, 0);
      UiGroupBox2.Name = "UiGroupBox2";
      UiGroupBox2.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.Silver;
      UiGroupBox2.Size = new System.Drawing.Size(948, 203);
      UiGroupBox2.TabIndex = 27;
      UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2010;
      // 
      // txt_naghd
      // 
      txt_naghd.AcceptEnter = true;
      txt_naghd.AllowEdit = true;
      txt_naghd.AllowNew = true;
      txt_naghd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_naghd.ButtonImage = (System.Drawing.Image)resources.GetObject("txt_naghd.ButtonImage");
      txt_naghd.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Image;
      txt_naghd.FocusColor = true;
      txt_naghd.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_naghd.Location = new System.Drawing.Point(659, 138);
      txt_naghd.Name = "txt_naghd";
      txt_naghd.Nullable = true;
      txt_naghd.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_naghd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      txt_naghd.ShortcutsEnabled = false;
      txt_naghd.Size = new System.Drawing.Size(180, 36);
      txt_naghd.TabIndex = 27;
      txt_naghd.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      txt_naghd.Value = null;
      txt_naghd.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // EditBox2
      // 
      EditBox2.AcceptEnter = true;
      EditBox2.AllowEdit = true;
      EditBox2.AllowNew = true;
      EditBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      EditBox2.FocusColor = true;
      EditBox2.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      EditBox2.Location = new System.Drawing.Point(27, 54);
      EditBox2.Name = "EditBox2";
      EditBox2.Nullable = true;
      EditBox2.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      EditBox2.ShortcutsEnabled = false;
      EditBox2.Size = new System.Drawing.Size(176, 36);
      EditBox2.TabIndex = 3;
      EditBox2.Visible = false;
      EditBox2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // Label8
      // 
      Label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label8.AutoSize = true;
      Label8.BackColor = System.Drawing.Color.Transparent;
      Label8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label8.Location = new System.Drawing.Point(858, 298);
      Label8.Name = "Label8";
      Label8.Size = new System.Drawing.Size(78, 19);
      Label8.TabIndex = 1;
      Label8.Text = "دسته چک";
      Label8.Visible = false;
      // 
      // Label9
      // 
      Label9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label9.AutoSize = true;
      Label9.BackColor = System.Drawing.Color.Transparent;
      Label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label9.Location = new System.Drawing.Point(204, 63);
      Label9.Name = "Label9";
      Label9.Size = new System.Drawing.Size(105, 19);
      Label9.TabIndex = 1;
      Label9.Text = "شماره پیگیری";
      Label9.Visible = false;
      // 
      // Label10
      // 
      Label10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label10.AutoSize = true;
      Label10.BackColor = System.Drawing.Color.Transparent;
      Label10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label10.Location = new System.Drawing.Point(555, 105);
      Label10.Name = "Label10";
      Label10.Size = new System.Drawing.Size(98, 19);
      Label10.TabIndex = 1;
      Label10.Text = "حساب بانکی";
      // 
      // Label11
      // 
      Label11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label11.AutoSize = true;
      Label11.BackColor = System.Drawing.Color.Transparent;
      Label11.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label11.Location = new System.Drawing.Point(842, 105);
      Label11.Name = "Label11";
      Label11.Size = new System.Drawing.Size(96, 19);
      Label11.TabIndex = 1;
      Label11.Text = "کارت به کارت";
      // 
      // Label12
      // 
      Label12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label12.AutoSize = true;
      Label12.BackColor = System.Drawing.Color.Transparent;
      Label12.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label12.Location = new System.Drawing.Point(841, 17);
      Label12.Name = "Label12";
      Label12.Size = new System.Drawing.Size(61, 19);
      Label12.TabIndex = 1;
      Label12.Text = "مشتری";
      // 
      // Label13
      // 
      Label13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label13.AutoSize = true;
      Label13.BackColor = System.Drawing.Color.Transparent;
      Label13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label13.Location = new System.Drawing.Point(845, 147);
      Label13.Name = "Label13";
      Label13.Size = new System.Drawing.Size(64, 19);
      Label13.TabIndex = 1;
      Label13.Text = "مبلغ نقد";
      // 
      // Label14
      // 
      Label14.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label14.AutoSize = true;
      Label14.BackColor = System.Drawing.Color.Transparent;
      Label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label14.Location = new System.Drawing.Point(844, 485);
      Label14.Name = "Label14";
      Label14.Size = new System.Drawing.Size(92, 19);
      Label14.TabIndex = 1;
      Label14.Text = "چک مشتری";
      Label14.Visible = false;
      // 
      // GridEX3
      // 
      GridEX3.AcceptsEscape = false;
      GridEX3.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
      GridEX3.AlternatingColors = true;
      GridEX3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      GridEX3.AutoEdit = true;
      GridEX3.AutomaticSort = false;
      GridEX3_DesignTimeLayout_Reference_0.Instance = resources.GetObject("GridEX3_DesignTimeLayout_Reference_0.Instance");
      GridEX3_DesignTimeLayout_Reference_1.Instance = resources.GetObject("GridEX3_DesignTimeLayout_Reference_1.Instance");
      GridEX3_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] { GridEX3_DesignTimeLayout_Reference_0, GridEX3_DesignTimeLayout_Reference_1 });
      GridEX3_DesignTimeLayout.LayoutString = resources.GetString("GridEX3_DesignTimeLayout.LayoutString");
      GridEX3.DesignTimeLayout = GridEX3_DesignTimeLayout;
      GridEX3.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
      GridEX3.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
      GridEX3.Font = new System.Drawing.Font("Tahoma", 12F);
      GridEX3.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      GridEX3.GroupByBoxVisible = false;
      Highlighter1.SetHighlightOnFocus(GridEX3, true);
      GridEX3.Location = new System.Drawing.Point(7, 226);
      GridEX3.Name = "GridEX3";
      GridEX3.Size = new System.Drawing.Size(832, 182);
      GridEX3.TabIndex = 4;
      GridEX3.Visible = false;
      GridEX3.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // UiButton2
      // 
      UiButton2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      UiButton2.Image = FruitBox.My.Resources.Resources.check_print;
      UiButton2.ImageSize = new System.Drawing.Size(32, 32);
      UiButton2.Location = new System.Drawing.Point(827, 341);
      UiButton2.Name = "UiButton2";
      UiButton2.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.Custom;
      UiButton2.OfficeCustomColor = System.Drawing.Color.SteelBlue;
      UiButton2.Size = new System.Drawing.Size(97, 41);
      UiButton2.TabIndex = 25;
      UiButton2.Text = "چاپ چک";
      UiButton2.Visible = false;
      UiButton2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
      // 
      // GridEX4
      // 
      GridEX4.AcceptsEscape = false;
      GridEX4.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
      GridEX4.AlternatingColors = true;
      GridEX4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      GridEX4.AutoEdit = true;
      GridEX4.AutomaticSort = false;
      GridEX4_DesignTimeLayout_Reference_0.Instance = resources.GetObject("GridEX4_DesignTimeLayout_Reference_0.Instance");
      GridEX4_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] { GridEX4_DesignTimeLayout_Reference_0 });
      GridEX4_DesignTimeLayout.LayoutString = resources.GetString("GridEX4_DesignTimeLayout.LayoutString");
      GridEX4.DesignTimeLayout = GridEX4_DesignTimeLayout;
      GridEX4.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
      GridEX4.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
      GridEX4.Font = new System.Drawing.Font("Tahoma", 12F);
      GridEX4.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      GridEX4.GroupByBoxVisible = false;
      Highlighter1.SetHighlightOnFocus(GridEX4, true);
      GridEX4.Location = new System.Drawing.Point(7, 414);
      GridEX4.Name = "GridEX4";
      GridEX4.Size = new System.Drawing.Size(832, 203);
      GridEX4.TabIndex = 5;
      GridEX4.Visible = false;
      GridEX4.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // DateBox21
      // 
      DateBox21.AcceptEnter = false;
      DateBox21.AllowEdit = true;
      DateBox21.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
      DateBox21.ButtonEnable = false;
      DateBox21.ButtonEnabled = false;
      DateBox21.FocusDatePart = 1;
      DateBox21.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      DateBox21.Location = new System.Drawing.Point(827, 310);
      DateBox21.Mask = "0000/00/00";
      DateBox21.Name = "DateBox21";
      DateBox21.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      DateBox21.Size = new System.Drawing.Size(100, 25);
      DateBox21.TabIndex = 24;
      DateBox21.TabStop = false;
      DateBox21.Text = "1393/05/28";
      DateBox21.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      DateBox21.Visible = false;
      DateBox21.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // txt_babat_kart
      // 
      txt_babat_kart.AcceptEnter = true;
      txt_babat_kart.AllowEdit = true;
      txt_babat_kart.AllowNew = true;
      txt_babat_kart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_babat_kart.FocusColor = true;
      txt_babat_kart.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_babat_kart.Location = new System.Drawing.Point(27, 54);
      txt_babat_kart.Name = "txt_babat_kart";
      txt_babat_kart.Nullable = true;
      txt_babat_kart.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_babat_kart.ShortcutsEnabled = false;
      txt_babat_kart.Size = new System.Drawing.Size(176, 36);
      txt_babat_kart.TabIndex = 3;
      txt_babat_kart.Visible = false;
      txt_babat_kart.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // Label2
      // 
      Label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label2.AutoSize = true;
      Label2.BackColor = System.Drawing.Color.Transparent;
      Label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label2.Location = new System.Drawing.Point(858, 298);
      Label2.Name = "Label2";
      Label2.Size = new System.Drawing.Size(78, 19);
      Label2.TabIndex = 1;
      Label2.Text = "دسته چک";
      Label2.Visible = false;
      // 
      // Label6
      // 
      Label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label6.AutoSize = true;
      Label6.BackColor = System.Drawing.Color.Transparent;
      Label6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label6.Location = new System.Drawing.Point(204, 63);
      Label6.Name = "Label6";
      Label6.Size = new System.Drawing.Size(105, 19);
      Label6.TabIndex = 1;
      Label6.Text = "شماره پیگیری";
      Label6.Visible = false;
      // 
      // Label5
      // 
      Label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label5.AutoSize = true;
      Label5.BackColor = System.Drawing.Color.Transparent;
      Label5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label5.Location = new System.Drawing.Point(557, 105);
      Label5.Name = "Label5";
      Label5.Size = new System.Drawing.Size(98, 19);
      Label5.TabIndex = 1;
      Label5.Text = "حساب بانکی";
      // 
      // Label4
      // 
      Label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label4.AutoSize = true;
      Label4.BackColor = System.Drawing.Color.Transparent;
      Label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label4.Location = new System.Drawing.Point(842, 105);
      Label4.Name = "Label4";
      Label4.Size = new System.Drawing.Size(96, 19);
      Label4.TabIndex = 1;
      Label4.Text = "کارت به کارت";
      // 
      // Label7
      // 
      Label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label7.AutoSize = true;
      Label7.BackColor = System.Drawing.Color.Transparent;
      Label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label7.Location = new System.Drawing.Point(841, 17);
      Label7.Name = "Label7";
      Label7.Size = new System.Drawing.Size(61, 19);
      Label7.TabIndex = 1;
      Label7.Text = "مشتری";
      // 
      // Label3
      // 
      Label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label3.AutoSize = true;
      Label3.BackColor = System.Drawing.Color.Transparent;
      Label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label3.Location = new System.Drawing.Point(841, 64);
      Label3.Name = "Label3";
      Label3.Size = new System.Drawing.Size(64, 19);
      Label3.TabIndex = 1;
      Label3.Text = "مبلغ نقد";
      // 
      // Label1
      // 
      Label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label1.AutoSize = true;
      Label1.BackColor = System.Drawing.Color.Transparent;
      Label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label1.Location = new System.Drawing.Point(844, 485);
      Label1.Name = "Label1";
      Label1.Size = new System.Drawing.Size(92, 19);
      Label1.TabIndex = 1;
      Label1.Text = "چک مشتری";
      Label1.Visible = false;
      // 
      // UiButton1
      // 
      UiButton1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      UiButton1.Image = FruitBox.My.Resources.Resources.check_print;
      UiButton1.ImageSize = new System.Drawing.Size(32, 32);
      UiButton1.Location = new System.Drawing.Point(827, 341);
      UiButton1.Name = "UiButton1";
      UiButton1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.Custom;
      UiButton1.OfficeCustomColor = System.Drawing.Color.SteelBlue;
      UiButton1.Size = new System.Drawing.Size(97, 41);
      UiButton1.TabIndex = 25;
      UiButton1.Text = "چاپ چک";
      UiButton1.Visible = false;
      UiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
      // 
      // txt_tarikhGrid
      // 
      txt_tarikhGrid.AcceptEnter = false;
      txt_tarikhGrid.AllowEdit = true;
      txt_tarikhGrid.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
      txt_tarikhGrid.ButtonEnable = false;
      txt_tarikhGrid.ButtonEnabled = false;
      txt_tarikhGrid.FocusDatePart = 1;
      txt_tarikhGrid.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_tarikhGrid.Location = new System.Drawing.Point(827, 310);
      txt_tarikhGrid.Mask = "0000/00/00";
      txt_tarikhGrid.Name = "txt_tarikhGrid";
      txt_tarikhGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      txt_tarikhGrid.Size = new System.Drawing.Size(100, 25);
      txt_tarikhGrid.TabIndex = 24;
      txt_tarikhGrid.TabStop = false;
      txt_tarikhGrid.Text = "1393/05/28";
      txt_tarikhGrid.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      txt_tarikhGrid.Visible = false;
      txt_tarikhGrid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // Highlighter1
      // 
      Highlighter1.ContainerControl = UiGroupBox1;
      // 
      // RibbonStatusBar1
      // 
      RibbonStatusBar1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      RibbonStatusBar1.LeftPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] { LabelCommand1, lbl_jamcheck, LabelCommand3, lbl_jamkol, LabelCommand5 });
      RibbonStatusBar1.Location = new System.Drawing.Point(0, 180);
      RibbonStatusBar1.Name = "RibbonStatusBar1";
      RibbonStatusBar1.RightPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] { lbl_codem, LabelCommand7, lbl_name, LabelCommand9, LabelCommand10 });
      RibbonStatusBar1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      RibbonStatusBar1.Size = new System.Drawing.Size(948, 23);
      RibbonStatusBar1.SuperTipComponent.AutoPopDelay = 2000;
      RibbonStatusBar1.SuperTipComponent.ImageList = null;
      RibbonStatusBar1.TabIndex = 26;
      RibbonStatusBar1.Text = "RibbonStatusBar1";
      RibbonStatusBar1.Visible = false;
      RibbonStatusBar1.VisualStyle = Janus.Windows.Ribbon.VisualStyle.Office2010;
      // 
      // LabelCommand1
      // 
      LabelCommand1.Key = "LabelCommand1";
      LabelCommand1.Name = "LabelCommand1";
      // 
      // lbl_jamcheck
      // 
      lbl_jamcheck.Key = "LabelCommand2";
      lbl_jamcheck.Name = "lbl_jamcheck";
      // 
      // LabelCommand3
      // 
      LabelCommand3.Key = "LabelCommand3";
      LabelCommand3.Name = "LabelCommand3";
      LabelCommand3.Text = "جمع چک ها";
      // 
      // lbl_jamkol
      // 
      lbl_jamkol.Key = "LabelCommand4";
      lbl_jamkol.Name = "lbl_jamkol";
      // 
      // LabelCommand5
      // 
      LabelCommand5.Key = "LabelCommand5";
      LabelCommand5.Name = "LabelCommand5";
      LabelCommand5.Text = "جمع کل پرداختی";
      // 
      // lbl_codem
      // 
      lbl_codem.Key = "LabelCommand1";
      lbl_codem.Name = "lbl_codem";
      // 
      // LabelCommand7
      // 
      LabelCommand7.Key = "LabelCommand2";
      LabelCommand7.Name = "LabelCommand7";
      LabelCommand7.Text = "کد مشتری";
      // 
      // lbl_name
      // 
      lbl_name.Key = "LabelCommand3";
      lbl_name.Name = "lbl_name";
      // 
      // LabelCommand9
      // 
      LabelCommand9.Key = "LabelCommand4";
      LabelCommand9.Name = "LabelCommand9";
      LabelCommand9.Text = "نام مشتری";
      // 
      // LabelCommand10
      // 
      LabelCommand10.Image = (System.Drawing.Image)resources.GetObject("LabelCommand10.Image");
      LabelCommand10.Key = "LabelCommand5";
      LabelCommand10.Name = "LabelCommand10";
      // 
      // txt_mablagh
      // 
      txt_mablagh.AcceptEnter = false;
      txt_mablagh.AllowEdit = true;
      txt_mablagh.AllowNew = true;
      txt_mablagh.FocusColor = false;
      txt_mablagh.Location = new System.Drawing.Point(455, 186);
      txt_mablagh.Name = "txt_mablagh";
      txt_mablagh.Nullable = true;
      txt_mablagh.NullToolTipText = "این قسمت نمیتواند خالی باشد";
      txt_mablagh.ShortcutsEnabled = false;
      txt_mablagh.Size = new System.Drawing.Size(100, 21);
      txt_mablagh.TabIndex = 2;
      txt_mablagh.TabStop = false;
      txt_mablagh.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      txt_mablagh.Value = null;
      txt_mablagh.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // Label15
      // 
      Label15.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      Label15.AutoSize = true;
      Label15.BackColor = System.Drawing.Color.Transparent;
      Label15.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      Label15.Location = new System.Drawing.Point(841, 63);
      Label15.Name = "Label15";
      Label15.Size = new System.Drawing.Size(39, 19);
      Label15.TabIndex = 28;
      Label15.Text = "تاریخ";
      // 
      // txt_tarikh_vurud
      // 
      txt_tarikh_vurud.AcceptEnter = true;
      txt_tarikh_vurud.AllowEdit = true;
      txt_tarikh_vurud.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      txt_tarikh_vurud.ButtonEnable = false;
      txt_tarikh_vurud.FocusDatePart = 2;
      txt_tarikh_vurud.Font = new System.Drawing.Font("Mitra", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)178);
      txt_tarikh_vurud.Location = new System.Drawing.Point(659, 54);
      txt_tarikh_vurud.Mask = "0000/00/00";
      txt_tarikh_vurud.Name = "txt_tarikh_vurud";
      txt_tarikh_vurud.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      txt_tarikh_vurud.Size = new System.Drawing.Size(180, 36);
      txt_tarikh_vurud.TabIndex = 29;
      txt_tarikh_vurud.Text = "1392/07/08";
      txt_tarikh_vurud.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
      // 
      // Frm_Pardakht_Be_Sahebbar
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(948, 203);
      Controls.Add(RibbonStatusBar1);
      Controls.Add(UiGroupBox1);
      Controls.Add(txt_mablagh);
      Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)178);
      KeyPreview = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_Pardakht_Be_Sahebbar";
      RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "پرداخت به صاحب بار";
      ((System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
      ((System.ComponentModel.ISupportInitialize)GridEX2).EndInit();
      ((System.ComponentModel.ISupportInitialize)UiGroupBox1).EndInit();
      UiGroupBox1.ResumeLayout(false);
      UiGroupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)UiGroupBox2).EndInit();
      UiGroupBox2.ResumeLayout(false);
      UiGroupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)GridEX3).EndInit();
      ((System.ComponentModel.ISupportInitialize)GridEX4).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Must be set before Show. Load, LoadData and FormClosing read it, and FormClosing writes the
    /// cash, card amount and bank account back into it.
    /// </summary>
    public Furush_Pardakht_Be_SahebBar Pardakhti
    {
      get
      {
        return _Pardakhti;
      }

      set
      {
        _Pardakhti = value;
      }
    }

    private DaryaftPardakht dp = new DaryaftPardakht();
    private Sanad sanad = new Sanad();
    private bool prevent = false;
    /// <summary>
    /// Set by txt_tarikhGrid's OnRight event and cleared by the next Right key in GridEX2_KeyDown,
    /// which then lets that key through unchanged.
    /// </summary>
    private bool prevent_right = false;
    private bool prevent_left = false;
    /// <summary>
    /// Appended verbatim to the query in Check_Select, so it must be empty or begin with its own
    /// AND clause.
    /// </summary>
    private string notin = string.Empty;
    private System.Data.DataTable _dt;

    /// <summary>
    /// Table whose row matching a deleted check's ID is removed by DeletePardakhtRedif; it must be
    /// assigned before a saved check row is deleted.
    /// </summary>
    public System.Data.DataTable dt
    {
      get
      {
        return _dt;
      }

      set
      {
        _dt = value;
      }
    }

    /// <summary>
    /// Validates one GridEX2 row by position and stops at the first problem, marking that cell
    /// through GridRaiseSoftError. Order: amount, check number, due date present, due date a valid
    /// Shamsi date, bank account. For example, a row with amount and number but no date fails on
    /// the third test and its bank account is never looked at.
    /// </summary>
    private bool ValidateCurrentGridRow(int row)
    {
      // -1 means no current row, which fails at once.
      if (row == -1)
        return false;
      // ToString() of DBNull is an empty string, so both DBNull and an empty value count as
      // missing.
      if (GridEX2.GetRow(row).Cells["mablagh"].Value.ToString() == string.Empty)
      {
        Public_Function.GridRaiseSoftError(GridEX2, GridEX2.GetRow(row), "Mablagh", "مبلغ چک را وارد کنید");
        return false;
      }

      if (GridEX2.GetRow(row).Cells["Sh_Check"].Value.ToString() == string.Empty)
      {
        Public_Function.GridRaiseSoftError(GridEX2, GridEX2.GetRow(row), "Sh_Check", "شماره چک را وارد کنید");
        return false;
      }

      if (GridEX2.GetRow(row).Cells["Check_Sarresid_Fa"].Value.ToString() == string.Empty)
      {
        Public_Function.GridRaiseSoftError(GridEX2, GridEX2.GetRow(row), "Check_Sarresid_Fa", "تاریخ چک را وارد کنید");
        return false;
      }

      if (!Public_Function.IsValidShamsiDate(Conversions.ToString(GridEX2.GetRow(row).Cells["Check_Sarresid_Fa"].Value)))
      {
        Public_Function.GridRaiseSoftError(GridEX2, GridEX2.GetRow(row), "Check_Sarresid_Fa", "تاریخ چک معتبر نمیباشد");
        return false;
      }

      // Tests the hidden ID but reports on BankHesab_Name, the column the user edits.
      if (GridEX2.GetRow(row).Cells["BankHesab_Id"].Value == DBNull.Value)
      {
        Public_Function.GridRaiseSoftError(GridEX2, GridEX2.GetRow(row), "BankHesab_Name", "حساب بانکی را مشخص فرمائید");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Commits pending edits in both grids and drops GridEX2 rows that have neither a checkbook
    /// leaf nor a bank account. It then applies the field checks of ValidateCurrentGridRow to every
    /// remaining row and finally requires a bank account when the card box has text. Returns false
    /// at the first failure and true otherwise.
    /// </summary>
    private bool ValidateGrid()
    {
      GridEX1.UpdateData();
      GridEX2.UpdateData();
      var dt = (System.Data.DataTable)GridEX2.DataSource;
      // A grid with no bound table has nothing to check.
      if (dt == null)
        return true;

      // The index walks rows in place, so after each Delete the row now at that index must be
      // looked at.
      var i = 0;
      while (i <= dt.Rows.Count - 1)
      {
        if (dt.Rows[i].RowState == DataRowState.Deleted)
        {
          i = i + 1;
          continue;
        }

        // i is moved back so the next step lands on the same index. Example: rows [A, B] with A
        // added this session and empty. Deleting A removes it, B moves to index 0 and is checked
        // next. A row loaded from the database stays in place marked Deleted, and the first test
        // skips it on the next pass.
        if (dt.Rows[i]["CheckBarg_ID"] == DBNull.Value && dt.Rows[i]["BankHesab_ID"] == DBNull.Value)
        {
          dt.Rows[i].Delete();
          i = i - 1;
        }

        i = i + 1;
      }

      // Turns the Deleted marks into removals so GetRows below no longer returns those rows; it
      // also marks every remaining row Unchanged.
      dt.AcceptChanges();
      foreach (var row in GridEX2.GetRows())
      {
        if (row.Cells["mablagh"].Value.ToString() == string.Empty)
        {
          Public_Function.GridRaiseSoftError(GridEX2, row, "Mablagh", "مبلغ چک را وارد کنید");
          return false;
        }

        if (row.Cells["Sh_Check"].Value.ToString() == string.Empty)
        {
          Public_Function.GridRaiseSoftError(GridEX2, row, "Sh_Check", "شماره چک را وارد کنید");
          return false;
        }

        if (row.Cells["Check_Sarresid_Fa"].Value.ToString() == string.Empty)
        {
          Public_Function.GridRaiseSoftError(GridEX2, row, "Check_Sarresid_Fa", "تاریخ چک را وارد کنید");
          return false;
        }

        if (!Public_Function.IsValidShamsiDate(Conversions.ToString(row.Cells["Check_Sarresid_Fa"].Value)))
        {
          Public_Function.GridRaiseSoftError(GridEX2, row, "Check_Sarresid_Fa", "تاریخ چک معتبر نمیباشد");
          return false;
        }

        if (row.Cells["BankHesab_Id"].Value == DBNull.Value)
        {
          Public_Function.GridRaiseSoftError(GridEX2, row, "BankHesab_Name", "حساب بانکی را مشخص فرمائید");
          return false;
        }
      }

      // Here any text in the card box asks for a bank account, while Save_Pardakhti asks only for
      // a nonzero amount.
      if (!(txt_cart.Text == string.Empty))
      {
        if (txt_kart_bankhesab.Value == null)
        {
          Public_Function.ShowTip(txt_kart_bankhesab, "لطفا حساب بانکی را انتخاب فرمایید");
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns true when some DaryaftPardakht row uses id as its pardakhtcheck_id with a date later
    /// than Tarikh, which goes through ShamsiToMiladi before the comparison.
    /// </summary>
    private bool Check_SayerAmaliyat(System.Int64 id, string Tarikh)
    {
      int r_count = Convert.ToInt32(Public_Function.ExecuteScalar("select count(id) from daryaftpardakht where pardakhtcheck_id=" + id + " and tarikh>" + Public_Function.GetValue(Public_Function.ShamsiToMiladi(Tarikh))));
      if (r_count == 0)
        return false;
      return true;
    }

    /// <summary>
    /// Adds cash, card amount and the Mablagh sums of both grids' tables into a long. The box
    /// values are added through double and truncated by the cast, and the grid sums are rounded.
    /// Example: cash 1000, card 500.6 and sums 200 and 300 give 1000, then 1500, 1700 and 2000. An
    /// empty box adds nothing.
    /// </summary>
    public System.Int64 Sum_Mablagh()
    {
      System.Int64 Mablagh = default;
      if (txt_naghd.Value != null)
        Mablagh = (System.Int64)(Mablagh + Conversions.ToDouble(txt_naghd.Value));
      if (txt_cart.Value != null)
        Mablagh = (System.Int64)(Mablagh + Conversions.ToDouble(txt_cart.Value));
      // GetSum here is Public_Function's sum over a table column, not the form's GetSum method.
      Mablagh = (long)Math.Round(Mablagh + Conversions.ToDouble(Public_Function.GetSum((System.Data.DataTable)GridEX1.DataSource, "Mablagh")));
      Mablagh = (long)Math.Round(Mablagh + Conversions.ToDouble(Public_Function.GetSum((System.Data.DataTable)GridEX2.DataSource, "Mablagh")));
      return Mablagh;
    }

    /// <summary>
    /// IDs of the saved cash and card rows for this day and customer; null until LoadData finds
    /// them. Save_Pardakhti and the box buttons use them to delete or pass on the saved row.
    /// </summary>
    private int? Pardakht_Naghd_ID;
    private int? Pardakht_Kart_ID;
    /// <summary>
    /// Passed unchanged to Frm_SelectDasteCheck as its Notin_Pardakht.
    /// </summary>
    private string Notin_Pardakht = string.Empty;

    /// <summary>
    /// For furush_ID -1, restores the three values held in Pardakhti. Otherwise it reads that day's
    /// DaryaftPardakht rows for the customer whose dpType has type 2 and spreads them over the
    /// boxes by dptype_id: 13 gives Pardakht_Naghd_ID, 10 fills the cash box, and 29 gives
    /// Pardakht_Kart_ID, the card amount and the bank account.
    /// </summary>
    private void LoadData()
    {
      if (Conversions.ToDouble(Pardakhti.furush_ID) == -1d)
      {
        txt_naghd.Text = Pardakhti.Mablagh_Naghd;
        txt_cart.Text = Pardakhti.Mablagh_Kart_Be_Kart;
        txt_kart_bankhesab.SetValue(Pardakhti.BankHesab_Name, Pardakhti.BankHesab_ID);
      }
      else
      {
        // The query is joined from five pieces with no separator. The date passes through
        // ShamsiToMiladi and GetValue, and Moshtari_ID is inserted as given.
        string[] field = new string[5];
        System.Data.DataTable r = new System.Data.DataTable();
        field[0] = "SELECT  DaryaftPardakht.*,dptype.[type],  Bank.Name+' '+ Bank_Hesab.Shobe+' - '+ Bank_Hesab.SahebHesab as bankname  FROM    Bank_Hesab LEFT OUTER JOIN  Bank ON Bank_Hesab.Bank_ID = Bank.ID RIGHT OUTER JOIN  DaryaftPardakht INNER JOIN  dpType ON DaryaftPardakht.dpType_ID = dpType.ID ON Bank_Hesab.ID = DaryaftPardakht.BankHesab_ID  WHERE  (DaryaftPardakht.Tarikh = ";
        field[1] = Public_Function.GetValue(Public_Function.ShamsiToMiladi(Tarikh));
        field[2] = ")  AND (DaryaftPardakht.Moshtari_ID = ";
        field[3] = Moshtari_ID;
        field[4] = ")  AND [type]=2";
        r = Public_Function.FillData(string.Join(string.Empty, field));
        // Rows are handled in query order, so when two rows share a dptype_id the later one wins.
        foreach (System.Data.DataRow row in r.Rows)
        {
          if (Conversions.ToString(row["dptype_id"]) == "13")
            Pardakht_Naghd_ID = (int?)row["id"];
          if (Conversions.ToString(row["dptype_id"]) == "10")
            txt_naghd.Text = Conversions.ToString(row["mablagh"]);
          if (Conversions.ToString(row["dptype_id"]) == "29")
          {
            Pardakht_Kart_ID = (int?)row["id"];
            txt_cart.Text = Conversions.ToString(row["mablagh"]);
            txt_kart_bankhesab.SetValue(Conversions.ToString(row["bankname"]), row["bankhesab_id"]);
          }
        }
      }
    }

    /// <summary>
    /// Writes the cash and card payments as two separate batches. Returns false only when a nonzero
    /// card amount has no bank account, before anything is written. For each box, an empty or zero
    /// value deletes the saved row when its ID is known; any other value appends the row-builder
    /// SQL from daryaft to the batch.
    /// </summary>
    private bool Save_Pardakhti()
    {
      // Checked first, so a missing bank account stops both writes.
      if (txt_cart.Value != null && Conversions.ToDouble(txt_cart.Value) != 0d && txt_kart_bankhesab.Value == null)
      {
        txt_kart_bankhesab.ShowTip("حساب بانکی را وارد نمایید");
        return false;
      }

      // The row-builder strings use these SQL variables, so every batch must begin with the
      // declarations.
      string str = "declare @id bigint;declare @sanad_id int;declare @codehesab_id int;declare @sanadbed_id int;declare @sanadbes_id int;declare @pardakht_id int;declare @keraye_pardakht_id int;declare @hazine_pardakht_id int;declare @codehesab_id2 int;";
      if (txt_naghd.Value == null || Conversions.ToDouble(txt_naghd.Value) == 0d)
      {
        if (Pardakht_Naghd_ID.HasValue)
        {
          // The delete runs at once through daryaft and is not part of the batch in str.
          daryaft.DeleteDaryaftPardakhtRadifExtend(Conversions.ToString(Pardakht_Naghd_ID.Value), string.Empty, string.Empty, string.Empty);
        }
      }
      else
      {
        // A null Pardakht_Naghd_ID turns into an empty string through ToString().
        str = str + daryaft.AddRowStrNaghd_Pardakht_Moshtari(Tarikh, Moshtari_ID, Conversions.ToString(txt_naghd.Value), "پرداخت نقد", Pardakht_Naghd_ID.ToString());
      }

      // Runs even when str holds only the declarations.
      Public_Function.ExecuteNonQuery(str);
      // Declared again because the card batch runs on its own and SQL variables do not outlive
      // their batch.
      str = "declare @id bigint;declare @sanad_id int;declare @codehesab_id int;declare @sanadbed_id int;declare @sanadbes_id int;declare @pardakht_id int;declare @keraye_pardakht_id int;declare @hazine_pardakht_id int;declare @codehesab_id2 int;";
      if (txt_cart.Value == null || Conversions.ToDouble(txt_cart.Value) == 0d)
      {
        if (Pardakht_Kart_ID.HasValue)
        {
          daryaft.DeleteDaryaftPardakhtRadifExtend(Conversions.ToString(Pardakht_Kart_ID.Value), string.Empty, string.Empty, string.Empty);
        }
      }
      else
      {
        str = str + daryaft.AddRowStrKart_Pardakht_Moshtari(Tarikh, Moshtari_ID, Conversions.ToString(txt_kart_bankhesab.Value), Conversions.ToString(txt_cart.Value), "پرداخت کارت", Pardakht_Kart_ID.ToString());
      }

      Public_Function.ExecuteNonQuery(str);
      return true;
    }

    /// <summary>
    /// Copies the three values into Pardakhti first, so the caller gets them even if saving fails.
    /// Nothing is saved when furush_ID is -1. Otherwise a false result from Save_Pardakhti cancels
    /// the close, so the user can still enter the missing bank account.
    /// </summary>
    private void Frm_Pardakht_Be_Sahebbar_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      Pardakhti.Mablagh_Naghd = txt_naghd.Text;
      Pardakhti.Mablagh_Kart_Be_Kart = txt_cart.Text;
      Pardakhti.BankHesab_ID = Conversions.ToString(txt_kart_bankhesab.Value);
      Pardakhti.BankHesab_Name = txt_kart_bankhesab.Text;
      if (Conversions.ToDouble(Pardakhti.furush_ID) != -1d && !Save_Pardakhti())
        e.Cancel = true;
    }

    /// <summary>
    /// KeyPreview is on, so these keys reach the form before the focused control. Escape closes
    /// through FormClosing, and F4 prints the current GridEX2 check.
    /// </summary>
    private void Frm_Pardakht_Be_Sahebbar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Escape)
        Close();
      if (e.KeyCode == System.Windows.Forms.Keys.F4)
        Check_Print();
    }

    /// <summary>
    /// Needs Moshtari_Name and Pardakhti set before Show, and for a saved payment also Tarikh and
    /// Moshtari_ID. Sets up both pickers, fills the boxes, totals the grids and leaves GridEX2 on
    /// its new row in edit mode.
    /// </summary>
    private void Frm_Pardakht_Be_Sahebbar_Load(object sender, System.EventArgs e)
    {
      txt_moshtari.Text = Moshtari_Name;
      Text = Text + " " + Moshtari_Name;
      ItemCollection coll;
      var tmp_coll = new ItemCollection();
      coll = new ItemCollection();
      tmp_coll.Add(new Column("Name", "عنوان", 100));
      frm_hesabBanki.items = tmp_coll;
      coll.Add(new Column("Sh_Check", "شماره چک ", 15));
      coll.Add(new Column("Mablagh", "مبلغ", 15));
      coll.Add(new Column("Bank_Name", "بانک", 10));
      coll.Add(new Column("Check_Shobe", "شعبه", 15));
      coll.Add(new Column("Check_ShomareHesab", "شماره حساب", 15));
      coll.Add(new Column("Moshtari_Name", "پرداخت کننده", 20));
      coll.Add(new Column("Check_Sarresid_Fa", "سررسید", 10));
      frmCheck_Select.items = coll;
      // LoadData comes before GetSum so the boxes are filled before the total is shown.
      LoadData();
      GetSum();
      GridEX2.MoveToNewRecord();
      GridEX2.Col = 0;
      GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
    }

    /// <summary>
    /// Returns true, boxed as object, when an entry has both the given Operation_id and
    /// PardakhtCheck_ID; otherwise false.
    /// </summary>
    private object Contains_In_List(int Operation_ID, int PardakhtCheck_ID)
    {
      foreach (listCheckDaryaft item in ListDaryaft_Identity)
      {
        if (item.Operation_id == Operation_ID && item.PardakhtCheck_ID == PardakhtCheck_ID)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Offers customer checks for the current GridEX1 row. Checks already in GridEX1 and anything
    /// notin adds are excluded. Only dptype_id 2, -99 or 42 with check_Status 1, dated today or
    /// earlier, are listed, oldest due date first. A check larger than the cash box is refused;
    /// otherwise its values fill the row, which is committed before a new row starts.
    /// </summary>
    public void Check_Select()
    {
      var DTforcheck = (System.Data.DataTable)GridEX1.DataSource;
      string pardakhtcheck_id = string.Empty;
      foreach (System.Data.DataRow row in DTforcheck.Rows)
        pardakhtcheck_id = Conversions.ToString(pardakhtcheck_id + row["PardakhtCheck_ID"] + ",");
      pardakhtcheck_id = Public_Function.RemoveLast(pardakhtcheck_id);
      // An empty grid adds no clause, so no check is excluded this way.
      if (!(pardakhtcheck_id == string.Empty))
        pardakhtcheck_id = " AND DaryaftPardakht.ID NOT IN(" + pardakhtcheck_id + ")";
      // Today's date comes from DateTime.Now.ToShortDateString and goes through GetValue before
      // joining the query.
      var mydt = Public_Function.FillData("SELECT     DaryaftPardakht.ID, DaryaftPardakht.Tarikh, DaryaftPardakht.Moshtari_ID, DaryaftPardakht.Mablagh, DaryaftPardakht.Tozih, DaryaftPardakht.Tarikh_Fa,  DaryaftPardakht.Sh_Check, DaryaftPardakht.CheckBank_ID, DaryaftPardakht.Check_Shobe, DaryaftPardakht.Check_Sarresid_Fa, Moshtari.Name+' ' + Moshtari.Family AS Moshtari_Name,DaryaftPardakht.Check_ShomareHesab,  Bank.Name AS Bank_Name  FROM         DaryaftPardakht INNER JOIN  Bank ON DaryaftPardakht.CheckBank_ID = Bank.ID INNER JOIN  Moshtari ON DaryaftPardakht.Moshtari_ID = Moshtari.ID  where DaryaftPardakht.dptype_ID in(2,-99,42) And check_Status=1 and DaryaftPardakht.Tarikh<=" + Public_Function.GetValue(DateTime.Now.ToShortDateString()) + pardakhtcheck_id + notin + " order by DaryaftPardakht.Check_Sarresid");
      // Added empty so the picked row always has a daryaft_identity to copy into the grid.
      mydt.Columns.Add(new System.Data.DataColumn("daryaft_identity", typeof(int)));
      if (frmCheck_Select.ShowDialog(mydt, null, "پرداخت چک - انتخاب چک") == System.Windows.Forms.DialogResult.OK)
      {
        // Late-bound comparison with the cash box value. For example, a 5000 check against 3000
        // cash shows a message and fills nothing.
        if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(frmCheck_Select.SelectedRow["Mablagh"], txt_naghd.Value, false))
        {
          Public_Function.ShowMessage("مبلغ چک بیشتر از مبلغ کل میباشد", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, null);
          return;
        }

        prevent = true;
        // Values are written only while the sh_check cell is in edit mode; otherwise the pick is
        // dropped.
        if (GridEX1.Col == GridEX1.RootTable.Columns["sh_check"].Position && GridEX1.EditTextBox != null)
        {
          GridEX1.EditTextBox.Text = Conversions.ToString(frmCheck_Select.SelectedRow["sh_check"]);
          GridEX1.GetRow().Cells["Mablagh"].Value = frmCheck_Select.SelectedRow["Mablagh"];
          GridEX1.GetRow().Cells["CheckBank_ID"].Value = frmCheck_Select.SelectedRow["CheckBank_ID"];
          GridEX1.GetRow().Cells["Bank_Name"].Value = frmCheck_Select.SelectedRow["Bank_Name"];
          GridEX1.GetRow().Cells["Check_Sarresid_Fa"].Value = frmCheck_Select.SelectedRow["Check_Sarresid_Fa"];
          GridEX1.GetRow().Cells["Check_Shobe"].Value = frmCheck_Select.SelectedRow["Check_Shobe"];
          GridEX1.GetRow().Cells["PardakhtCheck_ID"].Value = frmCheck_Select.SelectedRow["ID"];
          GridEX1.GetRow().Cells["daryaft_identity"].Value = frmCheck_Select.SelectedRow["daryaft_identity"];
          // For a picked ID of 0, the pick is recorded in ListDaryaft_Identity with Operation_id
          // 12, keyed by daryaft_identity when it has one and by PardakhtCheck_ID otherwise.
          if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(frmCheck_Select.SelectedRow["ID"], 0, false))
          {
            if (!(frmCheck_Select.SelectedRow["daryaft_identity"] == DBNull.Value))
              ListDaryaft_Identity.Add(new listCheckDaryaft() { Operation_id = 12, Daryaft_Identity = Conversions.ToInteger(frmCheck_Select.SelectedRow["daryaft_identity"]) });
            else
              ListDaryaft_Identity.Add(new listCheckDaryaft() { Operation_id = 12, PardakhtCheck_ID = Conversions.ToInteger(frmCheck_Select.SelectedRow["PardakhtCheck_ID"]) });
          }

          // UpdateData commits the row into the bound table before the grid moves to a fresh
          // record.
          GridEX1.UpdateData();
          GridEX1.MoveToNewRecord();
          GridEX1.Col = 0;
          GridEX1.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
      }
    }

    /// <summary>
    /// Picks a bank account through frm_hesabBanki, with Frm_Bank_Hesab passed to the dialog as its
    /// form argument. The result is written only while GridEX2's BankHesab_Name cell is in edit
    /// mode; the name goes into the editor, the ID into BankHesab_ID, and the cursor moves one
    /// column on.
    /// </summary>
    private void BankHesab_Select()
    {
      string selectcommand = "SELECT        Bank_Hesab.ID, Bank.Name + ' - ' + Bank_Hesab.Shobe AS Name  FROM            Bank_Hesab INNER JOIN  Bank ON Bank_Hesab.Bank_ID = Bank.ID";
      if (frm_hesabBanki.ShowDialog(selectcommand, FruitBox.My.MyProject.Forms.Frm_Bank_Hesab, 0) == System.Windows.Forms.DialogResult.OK)
      {
        if (GridEX2.Col == GridEX2.RootTable.Columns["BankHesab_Name"].Position && GridEX2.EditTextBox != null)
        {
          GridEX2.EditTextBox.Text = Conversions.ToString(frm_hesabBanki.SelectedRow["Name"]);
          GridEX2.GetRow().Cells["BankHesab_ID"].Value = frm_hesabBanki.SelectedRow["ID"];
          GridEX2.Col += 1;
          GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
      }
    }

    /// <summary>
    /// Offers every distinct non-null branch name already stored in daryaftpardakht. The choice is
    /// written only while GridEX1's Check_Shobe cell is in edit mode, and the cursor moves one
    /// column on.
    /// </summary>
    private void Shobe_Select()
    {
      var mydt = Public_Function.FillData("select distinct Check_shobe as name  from daryaftpardakht where Check_Shobe is not null");
      if (frm_hesabBanki.ShowDialog(mydt, null, "انتخاب شعبه") == System.Windows.Forms.DialogResult.OK)
      {
        if (GridEX1.Col == GridEX1.RootTable.Columns["Check_Shobe"].Position && GridEX1.EditTextBox != null)
        {
          GridEX1.EditTextBox.Text = Conversions.ToString(frm_hesabBanki.SelectedRow["Name"]);
          GridEX1.Col += 1;
        }
      }
    }

    /// <summary>
    /// Totals the Mablagh cells of every row in both grids, skipping DBNull, with late-bound
    /// addition into a long. Example: 1000 and 2500 in GridEX1 plus 500 in GridEX2 give 4000.
    /// </summary>
    private void GetSum()
    {
      long jam = 0L;
      for (int i = 0; i <= GridEX1.RowCount - 1; i++)
      {
        if (!(GridEX1.GetRow(i).Cells["Mablagh"].Value == DBNull.Value))
          jam = Conversions.ToLong(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(jam, GridEX1.GetRow(i).Cells["Mablagh"].Value));
      }

      for (int i = 0; i <= GridEX2.RowCount - 1; i++)
      {
        if (!(GridEX2.GetRow(i).Cells["Mablagh"].Value == DBNull.Value))
          jam = Conversions.ToLong(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(jam, GridEX2.GetRow(i).Cells["Mablagh"].Value));
      }

      // Formatted with no decimals and with digit grouping, so 4000 becomes 4,000 under a
      // comma-grouping culture, before ToFarsi converts it for the label.
      lbl_jamcheck.Text = Public_Function.ToFarsi(Strings.FormatNumber(jam, 0, Microsoft.VisualBasic.TriState.False, Microsoft.VisualBasic.TriState.False, Microsoft.VisualBasic.TriState.True));
    }

    /// <summary>
    /// Once a check number is set, refreshes the total and takes the row's amount off the cash box
    /// with late-bound subtraction. Example: cash text '10000' and amount 4000 leave '6000'.
    /// </summary>
    private void GridEX1_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
    {
      if (e.Column.Key.ToLower() == "sh_check")
      {
        GetSum();
        if (GridEX1.CurrentRow.Cells["mablagh"].Value != null)
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(txt_naghd.Text, GridEX1.CurrentRow.Cells["mablagh"].Value));
      }
    }

    /// <summary>
    /// List.Remove uses listCheckDaryaft's Equals to find an entry with Operation_id 18 and this
    /// Daryaft_Identity.
    /// </summary>
    private void Delete_Listdaryaft(int value)
    {
      ListDaryaft_Identity.Remove(new listCheckDaryaft() { Operation_id = 18, Daryaft_Identity = value });
    }

    /// <summary>
    /// Deletes a saved check row from the database and from dt; a row whose ID is DBNull is left
    /// alone. If the row paid with another check, that check's status is then reset from the rows
    /// that still use it.
    /// </summary>
    private void DeletePardakhtRedif(Janus.Windows.GridEX.GridEXRow row)
    {
      long id = 0L;
      var rowview = (System.Data.DataRowView)row.DataRow;
      // Only rows already saved have an ID to delete.
      if (!(((System.Data.DataRowView)row.DataRow)["ID"] == DBNull.Value))
      {
        string q_n = ((System.Data.DataRowView)row.DataRow)["PardakhtCheck_ID"].ToString();
        string q = string.Empty;
        id = Conversions.ToLong(((System.Data.DataRowView)row.DataRow)["ID"]);
        var sanad = Public_Function.FillDataRow("select sanadbed_id,sanadbes_id from daryaftpardakht where id in(" + Conversions.ToString(id) + ")");
        // One batch clears the voucher references, deletes the DaryaftPardakht row, and only then
        // deletes the vouchers it pointed to. The voucher IDs were read beforehand, because the
        // update clears them.
        q = q + "update daryaftpardakht set sanadbed_id=null,sanadbes_id=null where id in(" + Conversions.ToString(id) + ");";
        q = q + "delete from daryaftpardakht where id in(" + Conversions.ToString(id) + ");";
        // A voucher side that is DBNull adds no delete.
        if (sanad["sanadbed_id"] != DBNull.Value)
          q = Conversions.ToString(q + "delete from sanad where id in(" + sanad["sanadbed_id"] + ");");
        if (sanad["sanadbes_id"] != DBNull.Value)
          q = Conversions.ToString(q + "delete from sanad where id in(" + sanad["sanadbes_id"] + ");");
        Public_Function.ExecuteNonQuery(q);
        // PardakhtCheck_ID is empty when the row did not pay with an earlier check.
        if (!(q_n == string.Empty))
        {
          // The check takes the status of the latest row still using it, or 1 when none is left.
          // Example: if the last remaining user of check 15 has check_status 3, check 15 gets 3.
          q = "declare @st int;";
          q += "select top 1  @st=check_status from daryaftpardakht where pardakhtcheck_id=" + q_n + " order by id desc;";
          q += "if @st is null set @st=1;";
          q += "update daryaftpardakht set check_status=@st where id=" + q_n + ";";
          Public_Function.ExecuteNonQuery(q);
        }

        // The deleted row is also taken out of dt so it is not used again.
        foreach (System.Data.DataRow item in dt.Rows)
        {
          if (item["ID"] == DBNull.Value)
            continue;
          // Compared late-bound, so an Int32 and an Int64 with the same value match.
          if (Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(item["ID"], Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateIndexGet(row.DataRow, new object[] { "ID" }, null), false)))
          {
            item.Delete();
            // AcceptChanges removes the row from dt at once, and the loop stops because the
            // collection has changed.
            dt.AcceptChanges();
            break;
          }
        }
      }
    }

    private void GetCheckUsageInPardakhtForPardakht(Janus.Windows.GridEX.GridEXRow row, System.Data.DataTable dt2)
    {
    }

    /// <summary>
    /// Before a checkbook-leaf row is deleted, looks for other type 2 operations on the same
    /// CheckBarg_ID with a larger ID than this row. If any exist, they are listed in
    /// Frm_DeleteDaryaftPardakht and false is returned with nothing deleted. Otherwise the row is
    /// deleted through DeletePardakhtRedif and true is returned.
    /// </summary>
    private bool GetDasteCheckUsage(Janus.Windows.GridEX.GridEXRow row)
    {
      string check_index;
      var dt = new System.Data.DataTable();
      check_index = string.Empty;
      string id = string.Empty;
      if (!(((System.Data.DataRowView)row.DataRow)["CheckBarg_ID"] == DBNull.Value))
        check_index = Conversions.ToString(((System.Data.DataRowView)row.DataRow)["CheckBarg_ID"]);
      else
      {
        // -1 stands in for a missing leaf or ID so the IN(...) lists still have a value.
        check_index = "-1";
      }

      string q_id = string.Empty;
      if (!(((System.Data.DataRowView)row.DataRow)["ID"] == DBNull.Value))
      {
        // Example: row ID 40 on leaf 12 gives 'CheckBarg_ID in(12) AND DaryaftPardakht.ID Not
        // IN(40) AND DaryaftPardakht.ID>40'. An unsaved row gets 'Not IN(-1)' and no lower bound.
        q_id = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(" AND DaryaftPardakht.ID>", ((System.Data.DataRowView)row.DataRow)["ID"]));
        id = Conversions.ToString(((System.Data.DataRowView)row.DataRow)["ID"]);
      }
      else
      {
        id = "-1";
      }

      var field = new string[] { "SELECT     Moshtari.Name + ' ' + Moshtari.Family AS Moshtari_Name,DaryaftPardakht.Sh_Check, DaryaftPardakht.Tarikh_Fa AS tarikh, dpType.Name AS opr_name, NULL AS pardakht_identity,   DaryaftPardakht.ID AS 'pardakht_id', Bank.Name + ' ' + Bank_Hesab.Shobe AS bankhesab,  NULL AS daryaft_identity,  NULL AS daryaft_id ,DaryaftPardakht.Parent_id AS  Parent_identity  FROM         Bank_Hesab RIGHT OUTER JOIN   DaryaftPardakht INNER JOIN   dpType ON DaryaftPardakht.dpType_ID = dpType.ID ON Bank_Hesab.ID = DaryaftPardakht.BankHesab_ID LEFT OUTER JOIN   Moshtari ON DaryaftPardakht.Moshtari_ID = Moshtari.ID LEFT OUTER JOIN   Bank ON Bank_Hesab.Bank_ID = Bank.ID   where dpType.type=2 and DaryaftPardakht.CheckBarg_ID in(", null, null, null, null, null };
      field[1] = check_index;
      field[2] = ") AND DaryaftPardakht.ID Not IN(";
      field[3] = id;
      field[4] = ")";
      field[5] = q_id;
      dt = Public_Function.FillData(string.Join(string.Empty, field));
      // Any later operation blocks the deletion; the dialog only lists them.
      if (dt.Rows.Count > 0)
      {
        using (var frm_usage = new Frm_DeleteDaryaftPardakht())
        {
          // The dialog gets the same list instance, so any change it makes is seen here.
          frm_usage.ListDaryaft_Identity = ListDaryaft_Identity;
          frm_usage.dt_opr = dt;
          frm_usage.ShowDialog();
        }

        return false;
      }
      else
      {
        DeletePardakhtRedif(row);
        return true;
      }
    }

    /// <summary>
    /// Same search as GetDasteCheckUsage, keyed by pardakhtcheck_id. If later operations exist they
    /// are listed and nothing is deleted. Otherwise, after a Yes, the row is deleted from the
    /// database, its amount goes back to the parent cash row and the cash box, and it is removed
    /// from GridEX1.
    /// </summary>
    private void GetCheckUsagePardakht(Janus.Windows.GridEX.GridEXRow row)
    {
      var dt = new System.Data.DataTable();
      string query;
      string id = string.Empty;
      query = string.Empty;
      if (!(((System.Data.DataRowView)row.DataRow)["pardakhtcheck_id"] == DBNull.Value))
        id = Conversions.ToString(((System.Data.DataRowView)row.DataRow)["pardakhtcheck_id"]);
      else
      {
        id = "-1";
      }

      string q_id = string.Empty;
      if (!(((System.Data.DataRowView)row.DataRow)["ID"] == DBNull.Value))
      {
        q_id = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(" AND DaryaftPardakht.ID>", ((System.Data.DataRowView)row.DataRow)["ID"]));
        query = Conversions.ToString(((System.Data.DataRowView)row.DataRow)["ID"]);
      }
      else
      {
        query = "-1";
      }

      var field = new string[] { "SELECT     Moshtari.Name + ' ' + Moshtari.Family AS Moshtari_Name,DaryaftPardakht.Sh_Check, DaryaftPardakht.Tarikh_Fa AS tarikh, dpType.Name AS opr_name, NULL AS pardakht_identity,   DaryaftPardakht.ID AS 'pardakht_id', Bank.Name + ' ' + Bank_Hesab.Shobe AS bankhesab,  NULL AS daryaft_identity,  NULL AS daryaft_id ,DaryaftPardakht.Parent_id AS  Parent_identity  FROM         Bank_Hesab RIGHT OUTER JOIN   DaryaftPardakht INNER JOIN   dpType ON DaryaftPardakht.dpType_ID = dpType.ID ON Bank_Hesab.ID = DaryaftPardakht.BankHesab_ID LEFT OUTER JOIN   Moshtari ON DaryaftPardakht.Moshtari_ID = Moshtari.ID LEFT OUTER JOIN   Bank ON Bank_Hesab.Bank_ID = Bank.ID   where dpType.type=2 and DaryaftPardakht.pardakhtcheck_id in(", null, null, null, null, null };
      field[1] = id;
      field[2] = ") AND DaryaftPardakht.ID Not IN(";
      field[3] = query;
      field[4] = ")";
      field[5] = q_id;
      dt = Public_Function.FillData(string.Join(string.Empty, field));
      GetCheckUsageInPardakhtForPardakht(row, dt);
      // Any later use blocks deletion without asking; the question is shown only when nothing
      // depends on the row.
      if (dt.Rows.Count > 0)
      {
        using (var frm_usage = new Frm_DeleteDaryaftPardakht())
        {
          frm_usage.ListDaryaft_Identity = ListDaryaft_Identity;
          frm_usage.dt_opr = dt;
          frm_usage.ShowDialog();
        }
      }
      else if (Public_Function.ShowMessage("آیا مایل به حذف ردیف مورد نظر میباشید؟", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, null) == System.Windows.Forms.DialogResult.Yes)
      {
        DeletePardakhtRedif(row);
        // Grid cleanup runs only for a record row, since DeletePardakhtRedif has already ignored
        // rows with no ID.
        if (GridEX1.CurrentRow.RowType == Janus.Windows.GridEX.RowType.Record)
        {
          if (!(GridEX1.GetRow().Cells["daryaft_identity"].Value == DBNull.Value))
            Delete_Listdaryaft(Conversions.ToInteger(GridEX1.GetRow().Cells["daryaft_identity"].Value));
          // Both refunds read the amount from the row, so they must run before the row is deleted.
          Update_MablaghNaghd(GridEX1.CurrentRow);
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX1.CurrentRow.Cells["mablagh"].Value));
          GridEX1.CurrentRow.Delete();
          ((System.Data.DataTable)GridEX1.DataSource).AcceptChanges();
          GetSum();
          GridEX1.MoveToNewRecord();
          GridEX1.Col = 0;
          GridEX1.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
      }
    }

    /// <summary>
    /// Routes a button click by column position. The del button deletes a saved record through
    /// GetCheckUsagePardakht, or cancels a new row and refreshes the total.
    /// </summary>
    private void GridEX1_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
    {
      int ca = e.Column.Position;
      if (ca == GridEX1.RootTable.Columns["sh_check"].Position)
      {
        Check_Select();
      }
      else if (ca == GridEX1.RootTable.Columns["Bank_Name"].Position)
      {
        BankHesab_Select();
      }
      else if (ca == GridEX1.RootTable.Columns["check_shobe"].Position)
      {
        Shobe_Select();
      }
      else if (ca == GridEX1.RootTable.Columns["del"].Position)
      {
        if (GridEX1.CurrentRow.RowType == Janus.Windows.GridEX.RowType.Record)
          GetCheckUsagePardakht(GridEX1.CurrentRow);
        // Checked after the record branch. A completed delete leaves the grid on its new row,
        // which this test then cancels as well.
        if (GridEX1.CurrentRow.RowType == Janus.Windows.GridEX.RowType.NewRecord)
        {
          GridEX1.CancelCurrentEdit();
          GetSum();
        }
      }
    }

    /// <summary>
    /// Opens Frm_SelectDasteCheck with the current leaf preselected and every leaf already in
    /// GridEX2 excluded through Notin_Me. If it returns a ShomareBarg, the number, leaf ID and bank
    /// account are copied into the row and the cursor moves on; null means nothing was chosen.
    /// </summary>
    private void Daste_Check_Select()
    {
      var frm = new Frm_SelectDasteCheck();
      if (!(GridEX2.CurrentRow.Cells["CheckBarg_ID"].Value == DBNull.Value))
        frm.ID = (int?)GridEX2.CurrentRow.Cells["CheckBarg_ID"].Value;
      string notin_me = string.Empty;
      foreach (Janus.Windows.GridEX.GridEXRow row in GridEX2.GetRows())
      {
        // Example: leaves 4 and 8 build '4,8,', and RemoveLast then handles the trailing comma.
        if (!(row.Cells["Checkbarg_id"].Value == DBNull.Value))
          notin_me = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(notin_me, Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(row.Cells["Checkbarg_id"].Value, ",")));
      }

      notin_me = Public_Function.RemoveLast(notin_me);
      frm.Notin_Me = notin_me;
      frm.Notin_Pardakht = Notin_Pardakht;
      FruitBox.My.MyProject.Forms.Form_Main.Dialog_ShowForm(frm);
      if (!(frm.ShomareBarg == null))
      {
        GridEX2.CurrentRow.Cells["Sh_Check"].Value = frm.ShomareBarg;
        GridEX2.CurrentRow.Cells["CheckBarg_ID"].Value = frm.ID;
        GridEX2.CurrentRow.Cells["BankHesab_Name"].Value = frm.BankHesab_Name;
        GridEX2.CurrentRow.Cells["BankHesab_ID"].Value = frm.BankHesab_ID;
        GridEX2.Col += 1;
      }
    }

    /// <summary>
    /// Builds and deletes the cash and card payment rows for Save_Pardakhti and the two box
    /// buttons.
    /// </summary>
    private DaryaftPardakht daryaft = new DaryaftPardakht();

    /// <summary>
    /// Adds the row's amount back to the cash row that shares its parent_id and has dptype_id 10,
    /// then writes the new total into that row's sanadbed_id voucher as bed, all in one batch.
    /// Example: a cash row of 6000 and a removed 4000 check become 10000, and the voucher's bed
    /// becomes 10000.
    /// </summary>
    private void Update_MablaghNaghd(Janus.Windows.GridEX.GridEXRow row)
    {
      // A row with no parent_id has no cash row to refund.
      if (((System.Data.DataRowView)row.DataRow)["parent_id"] == DBNull.Value)
        return;
      string query = "declare @id int;declare @sanadbed_id int;declare @mablagh bigint;";
      query = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(query, Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(" select @id=id,@sanadbed_id=sanadbed_id from daryaftpardakht  where parent_id=", ((System.Data.DataRowView)row.DataRow)["parent_id"]), " and dptype_id=10;")));
      query = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(query, Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(" update daryaftpardakht set mablagh=mablagh+", row.Cells["mablagh"].Value), " where id=@id;")));
      // The total is read back after the update so the voucher gets the stored sum, not just the
      // difference.
      query = query + "select @mablagh=mablagh from daryaftpardakht where id=@id;";
      query = query + " update sanad set bed=@mablagh where id=@sanadbed_id;";
      Public_Function.ExecuteNonQuery(query);
    }

    /// <summary>
    /// Same update, with the parent ID and the amount given as strings and inserted into the SQL
    /// unchanged.
    /// </summary>
    private void Update_MablaghNaghd(string Parent_id, string Mablagh)
    {
      string query = "declare @id int;declare @sanadbed_id int;declare @mablagh bigint;";
      query = query + " select @id=id,@sanadbed_id=sanadbed_id from daryaftpardakht  where parent_id=" + Parent_id + " and dptype_id=10;";
      query = query + " update daryaftpardakht set mablagh=mablagh+" + Mablagh + " where id=@id;";
      query = query + "select @mablagh=mablagh from daryaftpardakht where id=@id;";
      query = query + " update sanad set bed=@mablagh where id=@sanadbed_id;";
      Public_Function.ExecuteNonQuery(query);
    }

    /// <summary>
    /// Deletes the current GridEX2 row from DaryaftPardakht together with its two vouchers. The
    /// voucher IDs are read into SQL variables first so they survive clearing the references.
    /// </summary>
    private void Del_CheckBarg()
    {
      // Requires a saved row; a DBNull ID cannot be converted.
      int i = Conversions.ToInteger(((System.Data.DataRowView)GridEX2.CurrentRow.DataRow)["ID"]);
      string query = "declare @sanadbed_id int,@sanadbes_id int;select @sanadbed_id=sanadbed_id,@sanadbes_id=sanadbes_id from daryaftpardakht where id=" + Conversions.ToString(i) + ";";
      query = query + "update daryaftpardakht set sanadbed_id=null,sanadbes_id=null where id=" + Conversions.ToString(i);
      query = query + "delete from sanad where id=@sanadbed_id;";
      query = query + "delete from sanad where id=@sanadbes_id;";
      query = query + "delete from daryaftpardakht where id=" + Conversions.ToString(i);
      Public_Function.ExecuteNonQuery(query);
    }

    /// <summary>
    /// An unsaved record row gives its amount back to the cash box and is dropped. A saved row,
    /// after a Yes, goes through GetDasteCheckUsage; only when that succeeds are the leaf and
    /// vouchers removed, the parent cash row and the cash box refunded, and the row dropped from
    /// the grid. A new row is cancelled, and any amount in it goes back to cash.
    /// </summary>
    private void Del_DasteCheck()
    {
      if (GridEX2.CurrentRow.RowType == Janus.Windows.GridEX.RowType.Record)
      {
        // A record row with no ID was never saved, so only the grid and the cash box change.
        if (((System.Data.DataRowView)GridEX2.CurrentRow.DataRow)["ID"] == DBNull.Value)
        {
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh"].Value));
          GridEX2.CurrentRow.Delete();
          ((System.Data.DataTable)GridEX2.DataSource).AcceptChanges();
          GetSum();
          GridEX2.MoveToNewRecord();
          GridEX2.Col = 0;
          GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
        else if (Public_Function.ShowMessage("آیا مایل به حذف پرداخت چک میباشید؟", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, null) == System.Windows.Forms.DialogResult.Yes)
        {
          // True only when no later operation used this leaf and the database row was deleted.
          if (GetDasteCheckUsage(GridEX2.CurrentRow))
          {
            Del_CheckBarg();
            Update_MablaghNaghd(GridEX2.CurrentRow);
            txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh"].Value));
            GridEX2.CurrentRow.Delete();
            ((System.Data.DataTable)GridEX2.DataSource).AcceptChanges();
            GetSum();
            GridEX2.MoveToNewRecord();
            GridEX2.Col = 0;
            GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
          }
        }
      }

      // Checked again after the record branch. A deletion above leaves the grid on its new row, so
      // that row is cancelled here too.
      if (GridEX2.CurrentRow.RowType == Janus.Windows.GridEX.RowType.NewRecord)
      {
        // A DBNull amount passes this null test and is added as well.
        if (!(GridEX2.CurrentRow.Cells["mablagh"].Value == null))
        {
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh"].Value));
        }

        GridEX2.CancelCurrentEdit();
        GetSum();
        GridEX2.MoveToNewRecord();
        GridEX2.Col = GridEX2.RootTable.Columns["sh_check"].Position;
        GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
      }
    }

    /// <summary>
    /// Prints the current GridEX2 check once ValidateCurrentGridRow accepts it. After the print
    /// dialog closes, the text from its EditBox1 is stored in the row's tozih.
    /// </summary>
    private void Check_Print()
    {
      System.Data.DataTable dt2;
      Frm_Check_Print frm;
      // Nothing to print without a current row.
      if (GridEX2.CurrentRow == null)
        return;
      if (!ValidateCurrentGridRow(GridEX2.CurrentRow.Position))
      {
        return;
      }

      frm = new Frm_Check_Print();
      // Clone copies only the schema, so after ImportRow dt2 holds exactly this one row.
      dt2 = ((System.Data.DataTable)GridEX2.DataSource).Clone();
      dt2.ImportRow(((System.Data.DataRowView)GridEX2.CurrentRow.DataRow).Row);
      // The displayed amount and due date overwrite the imported values, so edits not yet
      // committed are printed too.
      dt2.Rows[0]["mablagh"] = GridEX2.CurrentRow.Cells["mablagh"].Value;
      dt2.Rows[0]["Check_Sarresid_Fa"] = GridEX2.CurrentRow.Cells["Check_Sarresid_Fa"].Value;
      frm.dt = dt2;
      frm.Tozih = dt2.Rows[0]["tozih"].ToString();
      frm.Moshtari_Name = Moshtari_Name;
      // Dialog_ShowForm is expected to return only after the print form closes, since its text box
      // is read right after.
      FruitBox.My.MyProject.Forms.Form_Main.Dialog_ShowForm(frm);
      GridEX2.CurrentRow.BeginEdit();
      GridEX2.CurrentRow.Cells["tozih"].Value = frm.EditBox1.Text;
      GridEX2.CurrentRow.EndEdit();
    }

    /// <summary>
    /// Attached to RecordAdded of both grids. It removes the first row without a check number from
    /// each grid, so a record added without sh_check is dropped.
    /// </summary>
    private void gridex3_RecordAdded(object sender, System.EventArgs e)
    {
      foreach (Janus.Windows.GridEX.GridEXRow row in GridEX2.GetRows())
      {
        if (row.Cells["sh_check"].Value == DBNull.Value)
        {
          row.Delete();
          break;
        }
      }

      foreach (Janus.Windows.GridEX.GridEXRow row in GridEX1.GetRows())
      {
        if (row.Cells["sh_check"].Value == DBNull.Value)
        {
          row.Delete();
          break;
        }
      }
    }

    /// <summary>
    /// Keeps the cash box in step with a GridEX2 amount, with mablagh2 holding the amount last
    /// taken from cash for this row. Example: cash 10000 and a first amount 3000 give mablagh2 3000
    /// and cash 7000. Changing it to 5000 returns 3000 (10000) and then takes 5000 (5000). Changing
    /// it to 9000 instead clears the cell, returns 3000 and empties mablagh2.
    /// </summary>
    private void GridEX2_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
    {
      // An empty amount moves nothing.
      if (GridEX2.CurrentRow.Cells["mablagh"].Value == DBNull.Value)
        return;
      // Edits to other columns never touch the cash box.
      if (e.Column.Position == GridEX2.RootTable.Columns["mablagh"].Position)
      {
        if (GridEX2.CurrentRow.Cells["mablagh2"].Value != null)
        {
          // The new amount is compared with cash before the old amount is returned.
          if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(GridEX2.CurrentRow.Cells["mablagh"].Value, txt_naghd.Value, false))
          {
            GridEX2.CurrentRow.Cells["Mablagh"].Value = DBNull.Value;
            GridEX2.Col = GridEX2.RootTable.Columns["mablagh"].Position;
            txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh2"].Value));
            GridEX2.CurrentRow.Cells["mablagh2"].Value = null;
            return;
          }

          // Returns the amount taken earlier; the subtraction below then takes the new one.
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh2"].Value));
          GridEX2.CurrentRow.Cells["mablagh2"].Value = GridEX2.CurrentRow.Cells["mablagh"].Value;
        }
        else if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(GridEX2.CurrentRow.Cells["mablagh"].Value, txt_naghd.Value, false))
        {
          // A first amount larger than cash is cleared and nothing is taken.
          GridEX2.CurrentRow.Cells["Mablagh"].Value = DBNull.Value;
          GridEX2.Col = GridEX2.RootTable.Columns["mablagh"].Position;
          return;
        }
        else
        {
          // Records the first amount so a later edit can return it.
          GridEX2.CurrentRow.Cells["mablagh2"].Value = GridEX2.CurrentRow.Cells["mablagh"].Value;
        }

        // Reached by every accepted amount, first entry or change.
        if (GridEX2.CurrentRow.Cells["mablagh"].Value != null)
          txt_naghd.Text = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.SubtractObject(txt_naghd.Text, GridEX2.CurrentRow.Cells["mablagh"].Value));
      }
    }

    /// <summary>
    /// Routes a button click by column position: Sh_Check opens the leaf picker, del deletes the
    /// row, and print prints the check.
    /// </summary>
    private void GridEX2_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
    {
      int ca = e.Column.Position;
      if (ca == GridEX2.RootTable.Columns["Sh_Check"].Position)
      {
        Daste_Check_Select();
      }
      else if (ca == GridEX2.RootTable.Columns["del"].Position)
      {
        Del_DasteCheck();
      }
      else if (ca == GridEX2.RootTable.Columns["print"].Position)
      {
        Check_Print();
      }
    }

    /// <summary>
    /// Attached to GridEX2 in its setter. Takes the value back from the shared editors: the date
    /// box's text for the due date, and the currency box's Value for the amount.
    /// </summary>
    private void GridEX1_EndCustomEdit(object sender, Janus.Windows.GridEX.EndCustomEditEventArgs e)
    {
      string col = e.Column.Key.ToLower();
      if (col == "check_sarresid_fa")
      {
        e.Value = ((DateBox2)e.EditControl).Text;
      }
      else if (col == "mablagh")
      {
        // A null Value leaves e.Value untouched.
        if (((CurrencyBox)e.EditControl).Value != null)
          e.Value = ((CurrencyBox)e.EditControl).Value;
      }
    }

    /// <summary>
    /// Lends the grid one of two shared hidden controls, txt_tarikhGrid for the due date and
    /// txt_mablagh for the amount, after loading the cell's value or an empty one into it.
    /// </summary>
    private void GridEX1_InitCustomEdit(object sender, Janus.Windows.GridEX.InitCustomEditEventArgs e)
    {
      string col = e.Column.Key.ToLower();
      if (col == "check_sarresid_fa")
      {
        e.EditControl = txt_tarikhGrid;
        if (e.Value != null)
        {
          txt_tarikhGrid.SetDate(e.Value.ToString());
        }
        else
        {
          txt_tarikhGrid.SetDate("");
        }
      }
      else if (col == "mablagh")
      {
        e.EditControl = txt_mablagh;
        if (e.Value != null)
        {
          txt_mablagh.Text = e.Value.ToString();
        }
        else
        {
          txt_mablagh.Text = string.Empty;
        }

        // Selects the loaded amount so typing replaces it.
        txt_mablagh.SelectAll();
      }
    }

    /// <summary>
    /// Tab jumps to GridEX2's new row. Unless editing is off, a record row is put into edit mode
    /// before the key is handled. Delete clears the editor, and in Bank_Name also CheckBank_ID. Up
    /// and Down move one row; past the first row focus goes to GridEX2, past the last to txt_naghd.
    /// Enter on an empty sh_check opens Check_Select.
    /// </summary>
    private void GridEX1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Tab does not return, so the checks below still run for it.
      if (e.KeyCode == System.Windows.Forms.Keys.Tab)
      {
        GridEX2.Focus();
        GridEX2.MoveToNewRecord();
        GridEX2.Col = 0;
        GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
      }

      if (GridEX1.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
        return;
      // Puts the row into edit mode so the Delete and Enter branches find an EditTextBox.
      if (GridEX1.EditTextBox is null)
      {
        if (GridEX1.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
          GridEX1.GetRow().BeginEdit();
      }

      if (e.KeyCode == System.Windows.Forms.Keys.Delete)
      {
        if (GridEX1.EditTextBox != null)
          GridEX1.EditTextBox.Text = string.Empty;
        if (GridEX1.Col == GridEX1.RootTable.Columns["Bank_Name"].Position)
          GridEX1.CurrentRow.Cells["CheckBank_ID"].Value = DBNull.Value;
      }

      // Switches on KeyData, so Up or Down with a modifier key is not caught here.
      switch (e.KeyData)
      {
        case System.Windows.Forms.Keys.Up:
          {
            if (GridEX1.Row > 0)
            {
              GridEX1.Row -= 1;
              e.SuppressKeyPress = true;
              return;
            }
            else
            {
              GridEX2.Focus();
              GridEX2.Col = 0;
              GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
            }

            break;
          }

        case System.Windows.Forms.Keys.Down:
          {
            if (GridEX1.Row < GridEX1.RowCount - 1)
            {
              GridEX1.Row += 1;
              e.SuppressKeyPress = true;
              return;
            }
            else
            {
              txt_naghd.Focus();
            }

            break;
          }
      }

      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        int clm = GridEX1.Col;
        if (clm == GridEX1.RootTable.Columns["sh_check"].Position)
        {
          // After BeginEdit, EditTextBox is expected to exist for the test that follows.
          if (GridEX1.EditTextBox is null)
            GridEX1.GetRow().BeginEdit();
          if (GridEX1.EditTextBox.Text == string.Empty)
            Check_Select();
        }
      }
    }

    /// <summary>
    /// Moves GridEX1 down one row, back to the first column, when it is not on the last row; on the
    /// last row it does nothing.
    /// </summary>
    private void MoveToNewRecord()
    {
      if (GridEX1.Row < GridEX1.RowCount - 1)
      {
        GridEX1.Col = 0;
        GridEX1.Row += 1;
        GridEX1.Focus();
      }
    }

    /// <summary>
    /// Works like GridEX1_KeyDown but steps through columns. On the due-date column, Up and Down go
    /// to txt_tarikhGrid to change the date part, not the row. Left moves to the next column and
    /// Right to the previous one in this right-to-left form; both are blocked on the due-date
    /// column. Enter opens the leaf picker on an empty Sh_Check, starts a new row after the due
    /// date, and otherwise moves one column on.
    /// </summary>
    private void GridEX2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Tab)
      {
        GridEX1.Focus();
        GridEX1.MoveToNewRecord();
        GridEX1.Col = 0;
        GridEX1.EditMode = Janus.Windows.GridEX.EditMode.InCell;
      }

      if (GridEX2.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
        return;
      if (GridEX2.EditTextBox is null)
      {
        if (GridEX2.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
          GridEX2.GetRow().BeginEdit();
      }

      if (e.KeyCode == System.Windows.Forms.Keys.Delete)
      {
        if (GridEX2.EditTextBox != null)
          GridEX2.EditTextBox.Text = string.Empty;
      }

      switch (e.KeyData)
      {
        case System.Windows.Forms.Keys.Up:
          {
            // Sends the key to the date editor so it changes the focused date part.
            if (GridEX2.Col == GridEX2.RootTable.Columns["check_sarresid_fa"].Position)
            {
              txt_tarikhGrid.Me_KeyDown(txt_tarikhGrid, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Up));
              e.SuppressKeyPress = true;
              return;
            }

            // On the first row, Up falls through and leaves the grid where it is.
            if (GridEX2.Row > 0)
            {
              GridEX2.Row -= 1;
              GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
              e.SuppressKeyPress = true;
              return;
            }

            break;
          }

        case System.Windows.Forms.Keys.Down:
          {
            if (GridEX2.Col == GridEX2.RootTable.Columns["check_sarresid_fa"].Position)
            {
              txt_tarikhGrid.Me_KeyDown(txt_tarikhGrid, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Down));
              e.SuppressKeyPress = true;
              return;
            }

            if (GridEX2.Row < GridEX2.RowCount - 1)
            {
              GridEX2.Row += 1;
              GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
              e.SuppressKeyPress = true;
              return;
            }
            else
            {
              GridEX1.Focus();
              GridEX1.Col = 0;
              GridEX1.EditMode = Janus.Windows.GridEX.EditMode.InCell;
            }

            break;
          }

        case System.Windows.Forms.Keys.Left:
          {
            if (prevent_left == true)
            {
              prevent_left = false;
              GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
              return;
            }

            if (GridEX2.Col == GridEX2.RootTable.Columns["check_sarresid_fa"].Position)
            {
              e.SuppressKeyPress = true;
              return;
            }

            // Left moves forward because the form's columns run right to left.
            GridEX2.Col += 1;
            e.SuppressKeyPress = true;
            GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
            return;
          }

        case System.Windows.Forms.Keys.Right:
          {
            // Lets one Right key through after the date box has raised OnRight, then resets the
            // flag.
            if (prevent_right == true)
            {
              prevent_right = false;
              return;
            }

            if (GridEX2.Col == GridEX2.RootTable.Columns["check_sarresid_fa"].Position)
            {
              e.SuppressKeyPress = true;
              return;
            }

            // On the first column, Right is left to the grid.
            if (GridEX2.Col > 0)
            {
              GridEX2.Col -= 1;
              e.SuppressKeyPress = true;
              GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
              return;
            }

            break;
          }
      }

      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        int clm = GridEX2.Col;
        if (clm == GridEX2.RootTable.Columns["Sh_Check"].Position)
        {
          if (GridEX2.EditTextBox is null)
            GridEX2.GetRow().BeginEdit();
          if (GridEX2.EditTextBox.Text == string.Empty)
            Daste_Check_Select();
        }
        else if (clm == GridEX2.RootTable.Columns["Check_Sarresid_Fa"].Position)
        {
          // UpdateData commits the row into the table before the new record starts, so the
          // RecordAdded handlers see it.
          GridEX2.UpdateData();
          GridEX2.MoveToNewRecord();
          GridEX2.Col = 0;
          GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
        else
        {
          GridEX2.Col += 1;
          GridEX2.EditMode = Janus.Windows.GridEX.EditMode.InCell;
        }
      }
    }

    /// <summary>
    /// Blocks all typing in sh_check, which only the picker fills, and lets only digits and '.'
    /// through elsewhere. Backspace also arrives as a KeyPress character and fails the digit test;
    /// Delete is not a KeyPress character and is handled in KeyDown.
    /// </summary>
    private void GridEX2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (GridEX2.Col == GridEX2.RootTable.Columns["sh_check"].Position)
      {
        e.Handled = true;
      }
      else if (!(char.IsDigit(e.KeyChar) || Conversions.ToString(e.KeyChar) == "."))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Same rule as GridEX2_KeyPress, except that Check_Shobe accepts any character.
    /// </summary>
    private void GridEX1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (GridEX1.Col == GridEX1.RootTable.Columns["sh_check"].Position)
      {
        e.Handled = true;
      }
      else if (GridEX1.Col == GridEX1.RootTable.Columns["Check_Shobe"].Position)
      {
      }
      else if (!(char.IsDigit(e.KeyChar) || Conversions.ToString(e.KeyChar) == "."))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Opens the report designer on a blank report fed with a reshaped copy of GridEX1's table,
    /// then saves the layout as &lt;bank ID&gt;.mrt in the checkprint folder. Account data comes
    /// from bank_hesab row 1 and its bank. Internal columns are removed, the rest renamed to report
    /// field names, and six text columns added.
    /// </summary>
    private void design_print()
    {
      // Account 1 supplies every row's phone, address, account number and holder, and its bank's
      // ID names the layout file.
      var R_Hesab = Public_Function.FillDataRow("select * from bank_hesab where id=" + Conversions.ToString(1));
      var Bank = Public_Function.FillDataRow("select * from bank where id=" + R_Hesab["bank_ID"]);
      var r = new Stimulsoft.Report.StiReport();
      var dt_check = (System.Data.DataTable)GridEX1.DataSource;
      // Working on a copy leaves the grid's table unchanged. Every removed name must exist, or
      // DataColumnCollection.Remove throws.
      System.Data.DataTable dt_check2 = dt_check.Copy();
      dt_check2.Columns["sh_check"].ColumnName = "شماره_چک";
      dt_check2.Columns.Remove("ID");
      dt_check2.Columns.Remove("dptype_id");
      dt_check2.Columns.Remove("Tarikh");
      dt_check2.Columns.Remove("sanadbed_id");
      dt_check2.Columns.Remove("sanadbes_id");
      dt_check2.Columns.Remove("moshtari_id");
      dt_check2.Columns.Remove("sandug_id");
      dt_check2.Columns.Remove("bankhesab_id");
      dt_check2.Columns.Remove("tarikh_fa");
      dt_check2.Columns.Remove("checkbank_id");
      dt_check2.Columns.Remove("Parent_ID");
      dt_check2.Columns.Remove("dp_name");
      dt_check2.Columns.Remove("check_status");
      dt_check2.Columns.Remove("sh_fish");
      dt_check2.Columns.Remove("fishvariz");
      dt_check2.Columns.Remove("fishvariz_fa");
      dt_check2.Columns.Remove("hazine_ID");
      dt_check2.Columns.Remove("Hazine_Name");
      dt_check2.Columns.Remove("pardakhtcheck_ID");
      dt_check2.Columns.Remove("Tozih");
      dt_check2.Columns.Remove("check_sarresid");
      dt_check2.Columns.Remove("moshtari_name");
      dt_check2.Columns.Remove("checkbarg_id");
      dt_check2.Columns.Remove("daryaft_identity");
      dt_check2.Columns.Remove("is_child");
      dt_check2.Columns.Remove("identity");
      dt_check2.Columns.Remove("parent_identity");
      dt_check2.Columns.Remove("moshtari_id2");
      dt_check2.Columns.Remove("moshtari_name2");
      dt_check2.Columns["mablagh"].ColumnName = "مبلغ";
      dt_check2.Columns["check_shomarehesab"].ColumnName = "شماره_حساب_چک";
      dt_check2.Columns["check_sarresid_fa"].ColumnName = "تاریخ_چک";

      // Added under working names; the loop below fills them for every row.
      var colmnn = new System.Data.DataColumn("shobe", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("huruf", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("تلفن", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("آدرس", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("شماره_حساب", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("صاحب_حساب", typeof(string));
      dt_check2.Columns.Add(colmnn);
      foreach (System.Data.DataRow row2 in dt_check2.Rows)
      {
        // Joins bank name and branch with a slash, for example 'A' and 'B' give 'A/B'.
        row2["shobe"] = Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(row2["checkbank_name"], "/"), row2["check_shobe"]);
        // The amount is read under its new name, since the column was renamed above.
        row2["huruf"] = huruf.ConvertToHuruf(Conversions.ToString(row2["مبلغ"]), huruf.ConvertType.هیچکدام);
        row2["تلفن"] = R_Hesab["tel"].ToString();
        row2["آدرس"] = R_Hesab["address"].ToString();
        row2["شماره_حساب"] = R_Hesab["sh_hesab"].ToString();
        row2["صاحب_حساب"] = R_Hesab["sahebhesab"].ToString();
      }

      // Renamed only after the loop, which still uses the working names shobe and huruf.
      dt_check2.Columns["shobe"].ColumnName = "بانک_چک";
      dt_check2.Columns["huruf"].ColumnName = "مبلغ_به_حروف";
      dt_check2.Columns.Remove("checkbank_name");
      dt_check2.Columns.Remove("check_shobe");
      dt_check2.Columns.Remove("bankhesab_name");
      // The data band below refers to the table by this name.
      dt_check2.TableName = "data";
      r.RegData(dt_check2);
      var db = new Stimulsoft.Report.Components.StiDataBand();
      db.DataSourceName = "data";
      // The band spans the whole height of the first page.
      db.Height = r.Pages[0].Height;
      r.Pages[0].Components.Add(db);
      // These are static designer options, so they stay in effect for later designer sessions in
      // the process.
      Stimulsoft.Report.StiOptions.Designer.DontAskSaveReport = true;
      Stimulsoft.Report.StiOptions.Designer.DontSaveDesignerConfig = true;
      Stimulsoft.Report.StiOptions.Designer.DesignerTitleText = "نرم افزار میادین میوه و تره بار";
      Stimulsoft.Report.StiOptions.Designer.AllowSaveStandaloneReport = false;
      Stimulsoft.Report.StiOptions.Designer.CodeTabVisible = false;
      Stimulsoft.Report.StiOptions.Designer.HtmlPreviewReportVisible = false;
      r.Design();
      // Save is invoked through reflection with the file path as its only argument.
      r.GetType().InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.OptionalParamBinding | System.Reflection.BindingFlags.IgnoreReturn, null, r, new object[] { System.Windows.Forms.Application.StartupPath + @"\reports\bank\checkprint\" + Bank["ID"] + ".mrt" }, null);
    }

    /// <summary>
    /// Looks up each GridEX2 row's bank account and bank. If a bank has no layout file, it offers
    /// to design one and returns in either case. Otherwise it loads the layout of the last row's
    /// bank, fills it with the same reshaped GridEX1 table as design_print, using the last row's
    /// account details, and either shows it or, when Design is true, opens the designer and saves
    /// it back.
    /// </summary>
    private void ShowReport(bool Design)
    {
      System.Data.DataRow R_Hesab = null, Bank = null;
      string bankhesab_id;
      var r = new Stimulsoft.Report.StiReport();
      // Starts at 1 and is replaced by each row's bankhesab_id, so only the last row's value
      // remains.
      bankhesab_id = Conversions.ToString(1);
      var DTadr = (System.Data.DataTable)GridEX2.DataSource;
      foreach (System.Data.DataRow row in DTadr.Rows)
      {
        bankhesab_id = Conversions.ToString(row["bankhesab_id"]);
        R_Hesab = Public_Function.FillDataRow("select * from bank_hesab where id=" + bankhesab_id);
        Bank = Public_Function.FillDataRow("select * from bank where id=" + R_Hesab["bank_ID"]);
        // The first bank with no layout file stops the loop and the method.
        if (!System.IO.File.Exists(Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(System.Windows.Forms.Application.StartupPath + @"\reports\bank\checkprint\", Bank["ID"]), ".mrt"))))
        {
          if (Public_Function.ShowMessage(Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject("برگ واگذاری به بانک " + Bank["Name"], "  طراحی نگردیده است"), System.Environment.NewLine), "آیا مایل به طراحی برگ میباشید؟")), MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information, null) == System.Windows.Forms.DialogResult.Yes)
          {
            design_print();
            return;
          }

          return;
        }
      }

      // Loads the layout of the bank from the last row the loop visited.
      r.GetType().InvokeMember("Load", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.OptionalParamBinding | System.Reflection.BindingFlags.IgnoreReturn, null, r, new object[] { System.Windows.Forms.Application.StartupPath + @"\reports\bank\checkprint\" + Bank["ID"] + ".mrt" }, null);
      // Same reshaping as design_print, except that checkbank_id is kept in the data here.
      var dt_check = (System.Data.DataTable)GridEX1.DataSource;
      System.Data.DataTable dt_check2 = dt_check.Copy();
      dt_check2.Columns["sh_check"].ColumnName = "شماره_چک";
      dt_check2.Columns.Remove("ID");
      dt_check2.Columns.Remove("dptype_id");
      dt_check2.Columns.Remove("Tarikh");
      dt_check2.Columns.Remove("sanadbed_id");
      dt_check2.Columns.Remove("sanadbes_id");
      dt_check2.Columns.Remove("moshtari_id");
      dt_check2.Columns.Remove("sandug_id");
      dt_check2.Columns.Remove("bankhesab_id");
      dt_check2.Columns.Remove("tarikh_fa");
      dt_check2.Columns.Remove("Parent_ID");
      dt_check2.Columns.Remove("dp_name");
      dt_check2.Columns.Remove("check_status");
      dt_check2.Columns.Remove("sh_fish");
      dt_check2.Columns.Remove("fishvariz");
      dt_check2.Columns.Remove("fishvariz_fa");
      dt_check2.Columns.Remove("hazine_ID");
      dt_check2.Columns.Remove("Hazine_Name");
      dt_check2.Columns.Remove("pardakhtcheck_ID");
      dt_check2.Columns.Remove("Tozih");
      dt_check2.Columns.Remove("check_sarresid");
      dt_check2.Columns.Remove("moshtari_name");
      dt_check2.Columns.Remove("checkbarg_id");
      dt_check2.Columns.Remove("daryaft_identity");
      dt_check2.Columns.Remove("is_child");
      dt_check2.Columns.Remove("identity");
      dt_check2.Columns.Remove("parent_identity");
      dt_check2.Columns.Remove("moshtari_id2");
      dt_check2.Columns.Remove("moshtari_name2");
      dt_check2.Columns["mablagh"].ColumnName = "مبلغ";
      dt_check2.Columns["check_shomarehesab"].ColumnName = "شماره_حساب_چک";
      dt_check2.Columns["check_sarresid_fa"].ColumnName = "تاریخ_چک";

      var colmnn = new System.Data.DataColumn("shobe", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("huruf", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("تلفن", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("آدرس", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("شماره_حساب", typeof(string));
      dt_check2.Columns.Add(colmnn);
      colmnn = new System.Data.DataColumn("صاحب_حساب", typeof(string));
      dt_check2.Columns.Add(colmnn);
      foreach (System.Data.DataRow row2 in dt_check2.Rows)
      {
        row2["shobe"] = Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(row2["checkbank_name"], "/"), row2["check_shobe"]);
        row2["huruf"] = huruf.ConvertToHuruf(Conversions.ToString(row2["مبلغ"]), huruf.ConvertType.هیچکدام);
        row2["تلفن"] = R_Hesab["tel"].ToString();
        row2["آدرس"] = R_Hesab["address"].ToString();
        row2["شماره_حساب"] = R_Hesab["sh_hesab"].ToString();
        row2["صاحب_حساب"] = R_Hesab["sahebhesab"].ToString();
      }

      dt_check2.Columns["shobe"].ColumnName = "بانک_چک";
      dt_check2.Columns["huruf"].ColumnName = "مبلغ_به_حروف";
      dt_check2.Columns.Remove("checkbank_name");
      dt_check2.Columns.Remove("check_shobe");
      dt_check2.Columns.Remove("bankhesab_name");
      dt_check2.TableName = "data";
      r.RegData(dt_check2);
      // Without Design, the filled report is only shown and the layout file is not saved.
      if (!Design)
        r.Show();
      else
      {
        Stimulsoft.Report.StiOptions.Designer.DontAskSaveReport = true;
        Stimulsoft.Report.StiOptions.Designer.DontSaveDesignerConfig = true;
        Stimulsoft.Report.StiOptions.Designer.DesignerTitleText = "نرم افزار میادین میوه و تره بار";
        Stimulsoft.Report.StiOptions.Designer.AllowSaveStandaloneReport = false;
        Stimulsoft.Report.StiOptions.Designer.CodeTabVisible = false;
        Stimulsoft.Report.StiOptions.Designer.HtmlPreviewReportVisible = false;
        r.Design();
        r.GetType().InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.OptionalParamBinding | System.Reflection.BindingFlags.IgnoreReturn, null, r, new object[] { System.Windows.Forms.Application.StartupPath + @"\reports\bank\checkprint\" + Bank["ID"] + ".mrt" }, null);
      }
    }

    /// <summary>
    /// Shows the report without opening the designer.
    /// </summary>
    private void UiButton1_Click(object sender, System.EventArgs e)
    {
      ShowReport(false);
    }

    /// <summary>
    /// Removes the first GridEX2 row that has neither a bank account nor a checkbook leaf.
    /// </summary>
    private void GridEX2_RecordAdded(object sender, System.EventArgs e)
    {
      foreach (Janus.Windows.GridEX.GridEXRow row in GridEX2.GetRows())
      {
        if (row.Cells["bankhesab_id"].Value == DBNull.Value && row.Cells["checkbarg_id"].Value == DBNull.Value)
        {
          row.Delete();
          break;
        }
      }
    }

    /// <summary>
    /// Lets the next Right key in GridEX2 pass through once; see GridEX2_KeyDown.
    /// </summary>
    private void txt_tarikhGrid_OnRight()
    {
      prevent_right = true;
    }

    /// <summary>
    /// Attached to RecordAdded of both grids, so the total follows every added row.
    /// </summary>
    private void GridEX1_RecordAdded(object sender, System.EventArgs e)
    {
      GetSum();
    }

    private void txt_naghd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Down)
        txt_cart.Focus();
      if (e.KeyCode == System.Windows.Forms.Keys.Up)
      {
        GridEX1.Focus();
        GridEX1.Col = 0;
        GridEX1.EditMode = Janus.Windows.GridEX.EditMode.InCell;
      }
    }

    private void txt_cart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    /// <summary>
    /// After a Yes, deletes the saved card row at once when its ID is known, then empties the card
    /// box and the bank account.
    /// </summary>
    private void txt_cart_ButtonClick(object sender, System.EventArgs e)
    {
      if (Public_Function.ShowMessage("آیا مایل به حذف کارت به کارت میباشید؟", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, null) == System.Windows.Forms.DialogResult.Yes)
      {
        // Clearing the ID stops Save_Pardakhti from deleting the same row again when the form
        // closes.
        if (Pardakht_Kart_ID.HasValue)
        {
          daryaft.DeleteDaryaftPardakhtRadifExtend(Conversions.ToString(Pardakht_Kart_ID.Value), string.Empty, string.Empty, string.Empty);
          Pardakht_Kart_ID = null;
          txt_cart.SetNew();
          txt_kart_bankhesab.SetNew();
        }
        else
        {
          txt_cart.SetNew();
          txt_kart_bankhesab.SetNew();
        }
      }
    }

    /// <summary>
    /// Unlike the card button, asks for no confirmation. It deletes the saved cash row at once when
    /// its ID is known and empties the box.
    /// </summary>
    private void txt_naghd_ButtonClick(object sender, System.EventArgs e)
    {
      if (Pardakht_Naghd_ID.HasValue)
      {
        daryaft.DeleteDaryaftPardakhtRadifExtend(Conversions.ToString(Pardakht_Naghd_ID.Value), string.Empty, string.Empty, string.Empty);
        Pardakht_Naghd_ID = null;
        txt_naghd.SetNew();
      }
      else
      {
        txt_naghd.SetNew();
      }
    }

    private void UiGroupBox2_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Each assignment takes the handlers off the old grid and puts them on the new one, so
    /// InitializeComponent's assignment is what wires GridEX1. The delegates are new each time, and
    /// removal still works because delegates compare equal by target and method.
    /// </summary>
    internal virtual Janus.Windows.GridEX.GridEX GridEX1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _GridEX1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var KeyDownEventHandler = new System.Windows.Forms.KeyEventHandler(GridEX1_KeyDown);
        var KeyPressEventHandler = new System.Windows.Forms.KeyPressEventHandler(GridEX1_KeyPress);
        var CellEditedEventHandler = new Janus.Windows.GridEX.ColumnActionEventHandler(GridEX1_CellEdited);
        var RecordAddedEventHandler = new System.EventHandler(GridEX1_RecordAdded);
        var ColumnButtonClickEventHandler = new Janus.Windows.GridEX.ColumnActionEventHandler(GridEX1_ColumnButtonClick);
        // Two RecordAdded handlers run in the order attached: first the total, then
        // gridex3_RecordAdded.
        var RecordAddedEventHandler1 = new System.EventHandler(gridex3_RecordAdded);
        if (_GridEX1 != null)
        {
          _GridEX1.KeyDown -= KeyDownEventHandler;
          _GridEX1.KeyPress -= KeyPressEventHandler;
          _GridEX1.CellEdited -= CellEditedEventHandler;
          _GridEX1.RecordAdded -= RecordAddedEventHandler;
          _GridEX1.ColumnButtonClick -= ColumnButtonClickEventHandler;
          _GridEX1.RecordAdded -= RecordAddedEventHandler1;
        }

        // The field is replaced between detaching and attaching, so the handlers never stay on two
        // grids at once.
        _GridEX1 = value;
        if (_GridEX1 != null)
        {
          _GridEX1.KeyDown += KeyDownEventHandler;
          _GridEX1.KeyPress += KeyPressEventHandler;
          _GridEX1.CellEdited += CellEditedEventHandler;
          _GridEX1.RecordAdded += RecordAddedEventHandler;
          _GridEX1.ColumnButtonClick += ColumnButtonClickEventHandler;
          _GridEX1.RecordAdded += RecordAddedEventHandler1;
        }
      }
    }

    /// <summary>
    /// The amount editor that InitCustomEdit lends to the grid; it must stay out of the tab order.
    /// </summary>
    internal virtual CurrencyBox txt_mablagh
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_mablagh;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _txt_mablagh = value;
      }
    }

    /// <summary>
    /// Wires GridEX2, including the custom-edit handlers named after GridEX1. Three RecordAdded
    /// handlers run in the order attached: total, removal of an empty row, then
    /// gridex3_RecordAdded.
    /// </summary>
    internal virtual Janus.Windows.GridEX.GridEX GridEX2
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _GridEX2;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var RecordAddedEventHandler = new System.EventHandler(GridEX1_RecordAdded);
        var KeyDownEventHandler = new System.Windows.Forms.KeyEventHandler(GridEX2_KeyDown);
        var RecordAddedEventHandler1 = new System.EventHandler(GridEX2_RecordAdded);
        var ColumnButtonClickEventHandler = new Janus.Windows.GridEX.ColumnActionEventHandler(GridEX2_ColumnButtonClick);
        var CellEditedEventHandler = new Janus.Windows.GridEX.ColumnActionEventHandler(GridEX2_CellEdited);
        var InitCustomEditEventHandler = new Janus.Windows.GridEX.InitCustomEditEventHandler(GridEX1_InitCustomEdit);
        var EndCustomEditEventHandler = new Janus.Windows.GridEX.EndCustomEditEventHandler(GridEX1_EndCustomEdit);
        var KeyPressEventHandler = new System.Windows.Forms.KeyPressEventHandler(GridEX2_KeyPress);
        var RecordAddedEventHandler2 = new System.EventHandler(gridex3_RecordAdded);
        if (_GridEX2 != null)
        {
          _GridEX2.RecordAdded -= RecordAddedEventHandler;
          _GridEX2.KeyDown -= KeyDownEventHandler;
          _GridEX2.RecordAdded -= RecordAddedEventHandler1;
          _GridEX2.ColumnButtonClick -= ColumnButtonClickEventHandler;
          _GridEX2.CellEdited -= CellEditedEventHandler;
          _GridEX2.InitCustomEdit -= InitCustomEditEventHandler;
          _GridEX2.EndCustomEdit -= EndCustomEditEventHandler;
          _GridEX2.KeyPress -= KeyPressEventHandler;
          _GridEX2.RecordAdded -= RecordAddedEventHandler2;
        }

        _GridEX2 = value;
        if (_GridEX2 != null)
        {
          _GridEX2.RecordAdded += RecordAddedEventHandler;
          _GridEX2.KeyDown += KeyDownEventHandler;
          _GridEX2.RecordAdded += RecordAddedEventHandler1;
          _GridEX2.ColumnButtonClick += ColumnButtonClickEventHandler;
          _GridEX2.CellEdited += CellEditedEventHandler;
          _GridEX2.InitCustomEdit += InitCustomEditEventHandler;
          _GridEX2.EndCustomEdit += EndCustomEditEventHandler;
          _GridEX2.KeyPress += KeyPressEventHandler;
          _GridEX2.RecordAdded += RecordAddedEventHandler2;
        }
      }
    }

    internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _UiGroupBox1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _UiGroupBox1 = value;
      }
    }

    /// <summary>
    /// Wires OnRight so the date box can let the next Right key through in GridEX2_KeyDown.
    /// </summary>
    internal virtual DateBox2 txt_tarikhGrid
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_tarikhGrid;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var OnRightEventHandler = new DateBox2.OnRightEventHandler(txt_tarikhGrid_OnRight);
        if (_txt_tarikhGrid != null)
          _txt_tarikhGrid.OnRight -= OnRightEventHandler;
        _txt_tarikhGrid = value;
        if (_txt_tarikhGrid != null)
          _txt_tarikhGrid.OnRight += OnRightEventHandler;
      }
    }

    internal virtual DevComponents.DotNetBar.Validator.Highlighter Highlighter1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Highlighter1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Highlighter1 = value;
      }
    }

    /// <summary>
    /// Wires the print button to ShowReport(false).
    /// </summary>
    internal virtual Janus.Windows.EditControls.UIButton UiButton1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _UiButton1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var ClickEventHandler = new System.EventHandler(UiButton1_Click);
        if (_UiButton1 != null)
          _UiButton1.Click -= ClickEventHandler;
        _UiButton1 = value;
        if (_UiButton1 != null)
          _UiButton1.Click += ClickEventHandler;
      }
    }

    internal virtual Janus.Windows.Ribbon.RibbonStatusBar RibbonStatusBar1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _RibbonStatusBar1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _RibbonStatusBar1 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand1 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand lbl_jamcheck
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _lbl_jamcheck;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _lbl_jamcheck = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand3
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand3;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand3 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand lbl_jamkol
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _lbl_jamkol;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _lbl_jamkol = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand5
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand5;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand5 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand lbl_codem
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _lbl_codem;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _lbl_codem = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand7
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand7;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand7 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand lbl_name
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _lbl_name;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _lbl_name = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand9
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand9;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand9 = value;
      }
    }

    internal virtual Janus.Windows.Ribbon.LabelCommand LabelCommand10
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _LabelCommand10;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _LabelCommand10 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label2
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label2;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label2 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label3
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label3;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label3 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label1
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label1;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label1 = value;
      }
    }

    /// <summary>
    /// Wires the card box's button, which deletes the card payment, and its Validating event.
    /// </summary>
    internal virtual CurrencyBox txt_cart
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_cart;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var ButtonClickEventHandler = new System.EventHandler(txt_cart_ButtonClick);
        var ValidatingEventHandler = new System.ComponentModel.CancelEventHandler(txt_cart_Validating);
        if (_txt_cart != null)
        {
          _txt_cart.ButtonClick -= ButtonClickEventHandler;
          _txt_cart.Validating -= ValidatingEventHandler;
        }

        _txt_cart = value;
        if (_txt_cart != null)
        {
          _txt_cart.ButtonClick += ButtonClickEventHandler;
          _txt_cart.Validating += ValidatingEventHandler;
        }
      }
    }

    internal virtual System.Windows.Forms.Label Label6
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label6;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label6 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label5
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label5;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label5 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label4
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label4;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label4 = value;
      }
    }

    internal virtual SelectItem txt_kart_bankhesab
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_kart_bankhesab;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _txt_kart_bankhesab = value;
      }
    }

    internal virtual EditBox txt_babat_kart
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_babat_kart;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _txt_babat_kart = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label7
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label7;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label7 = value;
      }
    }

    internal virtual EditBox txt_moshtari
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_moshtari;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _txt_moshtari = value;
      }
    }

    internal virtual Janus.Windows.EditControls.UIGroupBox UiGroupBox2
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _UiGroupBox2;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var ClickEventHandler = new System.EventHandler(UiGroupBox2_Click);
        if (_UiGroupBox2 != null)
          _UiGroupBox2.Click -= ClickEventHandler;
        _UiGroupBox2 = value;
        if (_UiGroupBox2 != null)
          _UiGroupBox2.Click += ClickEventHandler;
      }
    }

    internal virtual CurrencyBox txt_naghd
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_naghd;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        var ButtonClickEventHandler = new System.EventHandler(txt_naghd_ButtonClick);
        if (_txt_naghd != null)
          _txt_naghd.ButtonClick -= ButtonClickEventHandler;
        _txt_naghd = value;
        if (_txt_naghd != null)
          _txt_naghd.ButtonClick += ButtonClickEventHandler;
      }
    }

    internal virtual EditBox EditBox2
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _EditBox2;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _EditBox2 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label8
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label8;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label8 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label9
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label9;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label9 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label10
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label10;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label10 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label11
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label11;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label11 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label12
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label12;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label12 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label13
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label13;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label13 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label14
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label14;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label14 = value;
      }
    }

    internal virtual Janus.Windows.GridEX.GridEX GridEX3
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _GridEX3;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _GridEX3 = value;
      }
    }

    internal virtual Janus.Windows.EditControls.UIButton UiButton2
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _UiButton2;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _UiButton2 = value;
      }
    }

    internal virtual Janus.Windows.GridEX.GridEX GridEX4
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _GridEX4;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _GridEX4 = value;
      }
    }

    internal virtual DateBox2 DateBox21
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _DateBox21;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _DateBox21 = value;
      }
    }

    internal virtual System.Windows.Forms.Label Label15
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Label15;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Label15 = value;
      }
    }

    internal virtual DateBox2 txt_tarikh_vurud
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _txt_tarikh_vurud;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _txt_tarikh_vurud = value;
      }
    }

    /// <summary>
    /// Payment date; LoadData and Save_Pardakhti pass it through ShamsiToMiladi or hand it to the
    /// row builders.
    /// </summary>
    public string Tarikh
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Tarikh;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Tarikh = value;
      }
    }

    public string Tozih
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Tozih;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Tozih = value;
      }
    }

    public System.Data.DataTable Pardakht_Table
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Pardakht_Table;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Pardakht_Table = value;
      }
    }

    /// <summary>
    /// Not created here. Check_Select adds entries to it, and both delete dialogs get the same
    /// instance.
    /// </summary>
    public System.Collections.Generic.List<listCheckDaryaft> ListDaryaft_Identity
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _ListDaryaft_Identity;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _ListDaryaft_Identity = value;
      }
    }

    public long Mablagh_Kol
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Mablagh_Kol;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Mablagh_Kol = value;
      }
    }

    public int HazineKharid_ID
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _HazineKharid_ID;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _HazineKharid_ID = value;
      }
    }

    public string HazineKharid_Name
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _HazineKharid_Name;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _HazineKharid_Name = value;
      }
    }

    /// <summary>
    /// Shown in the caption, in txt_moshtari and on the print dialog.
    /// </summary>
    public string Moshtari_Name
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Moshtari_Name;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Moshtari_Name = value;
      }
    }

    /// <summary>
    /// Inserted as text into LoadData's query and passed to the cash and card row builders.
    /// </summary>
    public string Moshtari_ID
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Moshtari_ID;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Moshtari_ID = value;
      }
    }

    public string Pardakht_ID
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Pardakht_ID;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Pardakht_ID = value;
      }
    }

    public string Kart_be_Kart_ID
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return _Kart_be_Kart_ID;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      set
      {
        _Kart_be_Kart_ID = value;
      }
    }
  }
}
