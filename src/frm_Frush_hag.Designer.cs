using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace FruitBox
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class frm_Frush_hag : Form
    {
        private System.ComponentModel.IContainer components;
        internal GridEX GridEX1;
        internal GridEX GridEX2;
        internal CurrencyBox txt_pardakhti;
        internal Panel Panel1;
        internal Button ButtonItem20;
        internal Button ButtonItem21;
        internal FolderBrowserDialog FolderBrowserDialog1;
        private Frm_SelectItem frm = new Frm_SelectItem();
        private DataTable dt_rizbar;
        private DataTable dt_kala_to_kala;
        private bool prevent_enter;
        public int Num = -1;

        public frm_Frush_hag()
        {
            Load += frm_Frush_hag_Load;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var GridEX1_DesignTimeLayout = new GridEXLayout();
            var GridEX2_DesignTimeLayout = new GridEXLayout();
            GridEX1 = new GridEX();
            GridEX2 = new GridEX();
            txt_pardakhti = new CurrencyBox(components);
            Panel1 = new Panel();
            ButtonItem20 = new Button();
            ButtonItem21 = new Button();
            FolderBrowserDialog1 = new FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)GridEX1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridEX2).BeginInit();
            Panel1.SuspendLayout();
            SuspendLayout();
            // 
            // GridEX1
            // 
            GridEX1.AcceptsEscape = false;
            GridEX1.AllowAddNew = InheritableBoolean.True;
            GridEX1.AlternatingColors = true;
            GridEX1.AutoEdit = true;
            GridEX1.AutomaticSort = false;
            GridEX1_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Columns>
<Column0 Key=""Kala_Name"" Caption=""کالا"" DataMember=""Kala_Name"" Button=""True"" />
<Column1 Key=""tedad"" Caption=""تعداد"" DataMember=""tedad"" />
<Column2 Key=""vazn_ba_zarf"" Caption=""وزن با ظرف"" DataMember=""vazn_ba_zarf"" />
<Column3 Key=""Tarikh_fa"" Caption=""تاریخ"" DataMember=""Tarikh_fa"" />
<Column4 Key=""pardakhti"" Caption=""پرداختی"" DataMember=""pardakhti"" EditType=""Custom"" />
<Column5 Key=""del"" Caption=""حذف"" DataMember="""" Button=""True"" />
<Column6 Key=""kala_id"" DataMember=""kala_id"" Visible=""False"" />
<Column7 Key=""row_index"" DataMember=""row_index"" Visible=""False"" />
<Column8 Key=""tafazol_tedad"" DataMember=""tafazol_tedad"" Visible=""False"" />
<Column9 Key=""tafazol_vazn"" DataMember=""tafazol_vazn"" Visible=""False"" />
</Columns></RootTable></GridEXLayoutData>";
            GridEX1.DesignTimeLayout = GridEX1_DesignTimeLayout;
            GridEX1.Dock = DockStyle.Fill;
            GridEX1.EnterKeyBehavior = EnterKeyBehavior.NextCell;
            GridEX1.FocusStyle = FocusStyle.Solid;
            GridEX1.GridLineStyle = GridLineStyle.Solid;
            GridEX1.GroupByBoxVisible = false;
            GridEX1.Name = "GridEX1";
            GridEX1.TabIndex = 0;
            GridEX1.VisualStyle = VisualStyle.Office2010;
            GridEX1.CellEdited += GridEX1_CellEdited;
            GridEX1.ColumnButtonClick += GridEX1_ColumnButtonClick;
            GridEX1.KeyDown += GridEX1_KeyDown;
            GridEX1.InitCustomEdit += GridEX1_InitCustomEdit;
            GridEX1.EndCustomEdit += GridEX1_EndCustomEdit;
            // 
            // GridEX2 (the purchase rows)
            // 
            GridEX2.AllowAddNew = InheritableBoolean.False;
            GridEX2.AllowDelete = InheritableBoolean.False;
            GridEX2.AllowEdit = InheritableBoolean.False;
            GridEX2.AutomaticSort = false;
            GridEX2_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Columns>
<Column0 Key=""kala_name"" Caption=""کالای خرید"" DataMember=""kala_name"" />
<Column1 Key=""tedad"" Caption=""تعداد"" DataMember=""tedad"" />
<Column2 Key=""vazn"" Caption=""وزن"" DataMember=""vazn"" />
<Column3 Key=""kala_id"" DataMember=""kala_id"" Visible=""False"" />
<Column4 Key=""auto"" DataMember=""auto"" Visible=""False"" />
</Columns></RootTable></GridEXLayoutData>";
            GridEX2.DesignTimeLayout = GridEX2_DesignTimeLayout;
            GridEX2.Dock = DockStyle.Left;
            GridEX2.GroupByBoxVisible = false;
            GridEX2.Name = "GridEX2";
            GridEX2.Size = new System.Drawing.Size(380, 460);
            GridEX2.TabIndex = 1;
            GridEX2.TabStop = false;
            GridEX2.TotalRow = InheritableBoolean.True;
            GridEX2.VisualStyle = VisualStyle.Office2010;
            // 
            // txt_pardakhti (the payment cell's editor)
            // 
            txt_pardakhti.AcceptEnter = false;
            txt_pardakhti.AllowEdit = true;
            txt_pardakhti.Name = "txt_pardakhti";
            txt_pardakhti.Nullable = true;
            txt_pardakhti.Size = new System.Drawing.Size(100, 21);
            txt_pardakhti.TabStop = false;
            txt_pardakhti.TextAlignment = TextAlignment.Near;
            txt_pardakhti.Visible = false;
            txt_pardakhti.KeyDown += txt_pardakhti_KeyDown;
            // 
            // Panel1, ButtonItem20 (transfer), ButtonItem21 (Excel)
            // 
            Panel1.Controls.Add(ButtonItem20);
            Panel1.Controls.Add(ButtonItem21);
            Panel1.Dock = DockStyle.Top;
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(1000, 44);
            ButtonItem20.Location = new System.Drawing.Point(850, 6);
            ButtonItem20.Name = "ButtonItem20";
            ButtonItem20.Size = new System.Drawing.Size(140, 32);
            ButtonItem20.Text = "انتقال";
            ButtonItem20.Click += ButtonItem20_Click;
            ButtonItem21.Location = new System.Drawing.Point(700, 6);
            ButtonItem21.Name = "ButtonItem21";
            ButtonItem21.Size = new System.Drawing.Size(140, 32);
            ButtonItem21.Text = "خروجی اکسل";
            ButtonItem21.Click += ButtonItem21_Click;
            // 
            // frm_Frush_hag
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 520);
            Controls.Add(GridEX1);
            Controls.Add(GridEX2);
            Controls.Add(Panel1);
            Controls.Add(txt_pardakhti);
            Font = new System.Drawing.Font("Tahoma", 10F);
            Name = "frm_Frush_hag";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterParent;
            Text = "فروش حق العمل";
            ((System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridEX2).EndInit();
            Panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void frm_Frush_hag_Load(object sender, EventArgs e)
        {
            Text = Text + " " + Num;
            dt_rizbar = Frm_Saderat.Load_Rizbar();
            dt_kala_to_kala = Frm_Saderat.Load_Kala_To_Kala(Num);
            var dt = new DataTable("hag");
            dt.Columns.Add("Kala_Name", typeof(string));
            foreach (string c in new[] { "tedad", "vazn_ba_zarf" }) dt.Columns.Add(c, typeof(decimal));
            dt.Columns.Add("Tarikh_fa", typeof(string));
            dt.Columns.Add("pardakhti", typeof(decimal));
            foreach (string c in new[] { "kala_id", "row_index" }) dt.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "tafazol_tedad", "tafazol_vazn" }) dt.Columns.Add(c, typeof(decimal));
            GridEX1.DataSource = dt;
            GridEX2.DataSource = dt_rizbar;
            SyncTedad();
            GridEX1.MoveToNewRecord();
            GridEX1.Col = 0;
        }

        private void SyncTedad()
        {
            Frm_Saderat.Show_Totals(GridEX2, dt_rizbar);
        }

        // A derived goods (linked to its parent for this sale) gets an empty auto purchase row right after the
        // parent's, which its lines' amounts move onto; Re_Index points its saved lines at the parent's row, and the
        // line being typed (not in the table yet) is pointed here.
        private void Add_Auto_Kala(object kala_id, object kala_name)
        {
            if (kala_id == DBNull.Value || Is_In_Kharid(Convert.ToInt64(kala_id))) return;
            DataRow[] links = dt_kala_to_kala.Select("child_kala_id=" + kala_id);
            DataRow[] parent = links.Length == 0 ? new DataRow[0] : dt_rizbar.Select("kala_id=" + links[0]["Parent_kala_id"]);
            if (parent.Length == 0) return;
            if (!Is_In_Kharid_auto(Convert.ToInt64(kala_id)))
            {
                DataRow auto = dt_rizbar.NewRow();
                auto["kala_id"] = kala_id;
                auto["kala_name"] = kala_name;
                auto["tedad"] = 0;
                auto["vazn"] = 0;
                auto["auto"] = true;
                dt_rizbar.Rows.InsertAt(auto, dt_rizbar.Rows.IndexOf(parent[0]) + 1);
            }
            Re_Index();
            GridEX1.GetRow().Cells["row_index"].Value = dt_rizbar.Rows.IndexOf(parent[0]);
        }

        // Hands the current line's amounts back to the purchase rows (RollBackTedadVazn).
        private void Roll_Back_Row()
        {
            GridEXRow row = GridEX1.GetRow();
            int? row_index = Frm_Saderat.NullOr<int>(row.Cells["row_index"].Value);
            RollBackTedadVazn(Frm_Saderat.NullOr<int>(row.Cells["kala_id"].Value), ref row_index,
                Frm_Saderat.NullOr<decimal>(row.Cells["tafazol_tedad"].Value), Frm_Saderat.NullOr<decimal>(row.Cells["tafazol_vazn"].Value));
            row.Cells["row_index"].Value = DBNull.Value;
        }

        private void Kala_select()
        {
            if (GridEX1.EditTextBox == null || frm.ShowDialog("SELECT Kala.ID, Kala.Name FROM Kala", null, 0) != DialogResult.OK) return;
            GridEXRow row = GridEX1.GetRow();
            object old = row.Cells["kala_id"].Value;
            GridEX1.EditTextBox.Text = Convert.ToString(frm.SelectedRow["Name"]);
            if (old != DBNull.Value && Convert.ToInt64(old) == Convert.ToInt64(frm.SelectedRow["ID"]))
            {
                GridEX1.Col += 1;
                return;
            }
            if (old != DBNull.Value) Roll_Back_Row();
            row.Cells["kala_id"].Value = frm.SelectedRow["ID"];
            row.Cells["tafazol_tedad"].Value = DBNull.Value;
            row.Cells["tafazol_vazn"].Value = DBNull.Value;
            if (!Is_In_Kharid(Convert.ToInt64(frm.SelectedRow["ID"])))
                Add_Auto_Kala(frm.SelectedRow["ID"], frm.SelectedRow["Name"]);
            Subtract_from_kharid_tedad();
            Subtract_from_kharid_vazn();
            SyncTedad();
            GridEX1.Col += 1;
        }

        private void GridEX1_CellEdited(object sender, ColumnActionEventArgs e)
        {
            string key = e.Column.Key.ToLower();
            if (key != "tedad" && key != "vazn_ba_zarf") return;
            Add_Auto_Kala(GridEX1.GetRow().Cells["kala_id"].Value, GridEX1.GetRow().Cells["Kala_Name"].Value);
            if (key == "tedad") Subtract_from_kharid_tedad();
            else Subtract_from_kharid_vazn();
            SyncTedad();
        }

        private void GridEX1_ColumnButtonClick(object sender, ColumnActionEventArgs e)
        {
            string key = e.Column.Key.ToLower();
            if (key == "kala_name") Kala_select();
            else if (key == "del" && GridEX1.CurrentRow != null && GridEX1.CurrentRow.RowType != RowType.TotalRow)
            {
                if (GridEX1.CurrentRow.DataRow != null) Roll_Back_Row();
                if (GridEX1.CurrentRow.RowType == RowType.NewRecord) GridEX1.CancelCurrentEdit();
                else
                {
                    GridEX1.CurrentRow.Delete();
                    ((DataTable)GridEX1.DataSource).AcceptChanges();
                }
            }
        }

        private void GridEX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || GridEX1.CurrentRow == null || GridEX1.Col != GridEX1.RootTable.Columns["Kala_Name"].Position) return;
            e.Handled = true;
            if (GridEX1.EditTextBox == null) GridEX1.EditMode = EditMode.InCell;
            Kala_select();
        }

        private void GridEX1_InitCustomEdit(object sender, InitCustomEditEventArgs e)
        {
            if (e.Column.Key.ToLower() != "pardakhti") return;
            e.EditControl = txt_pardakhti;
            txt_pardakhti.Text = e.Value == null ? string.Empty : e.Value.ToString();
            txt_pardakhti.SelectAll();
        }

        private void GridEX1_EndCustomEdit(object sender, EndCustomEditEventArgs e)
        {
            if (e.Column.Key.ToLower() == "pardakhti")
                e.Value = txt_pardakhti.Value.HasValue ? (object)txt_pardakhti.Value.Value : DBNull.Value;
        }
    }
}
