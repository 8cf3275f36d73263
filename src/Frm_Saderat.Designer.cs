using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace FruitBox
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class Frm_Saderat : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        internal GridEX GridEX1;
        internal GridEX GridEX2;
        private Frm_SelectItem frm = new Frm_SelectItem();
        private DataTable dt_rizbar;
        private DataTable dt_kala_to_kala;
        public int ID = -1;

        public Frm_Saderat()
        {
            Load += Frm_Saderat_Load;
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
            ((System.ComponentModel.ISupportInitialize)GridEX1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridEX2).BeginInit();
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
<Column2 Key=""zarf"" Caption=""وزن ظرف"" DataMember=""zarf"" />
<Column3 Key=""vazn_ba_zarf"" Caption=""وزن با ظرف"" DataMember=""vazn_ba_zarf"" />
<Column4 Key=""vazn_kol"" Caption=""وزن خالص"" DataMember=""vazn_kol"" />
<Column5 Key=""del"" Caption=""حذف"" DataMember="""" Button=""True"" />
<Column6 Key=""kala_ID"" DataMember=""kala_ID"" Visible=""False"" />
<Column7 Key=""prekala_id"" DataMember=""prekala_id"" Visible=""False"" />
<Column8 Key=""row_index"" DataMember=""row_index"" Visible=""False"" />
<Column9 Key=""tafazol_tedad"" DataMember=""tafazol_tedad"" Visible=""False"" />
<Column10 Key=""tafazol_vazn"" DataMember=""tafazol_vazn"" Visible=""False"" />
</Columns></RootTable></GridEXLayoutData>";
            GridEX1.DesignTimeLayout = GridEX1_DesignTimeLayout;
            GridEX1.Dock = DockStyle.Fill;
            GridEX1.EnterKeyBehavior = EnterKeyBehavior.NextCell;
            GridEX1.FocusStyle = FocusStyle.Solid;
            GridEX1.GridLineStyle = GridLineStyle.Solid;
            GridEX1.GroupByBoxVisible = false;
            GridEX1.Name = "GridEX1";
            GridEX1.TabIndex = 0;
            GridEX1.TotalRow = InheritableBoolean.True;
            GridEX1.VisualStyle = VisualStyle.Office2010;
            GridEX1.CellEdited += GridEX1_CellEdited;
            GridEX1.ColumnButtonClick += GridEX1_ColumnButtonClick;
            GridEX1.KeyDown += GridEX1_KeyDown;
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
            GridEX2.Size = new System.Drawing.Size(380, 500);
            GridEX2.TabIndex = 1;
            GridEX2.TabStop = false;
            GridEX2.TotalRow = InheritableBoolean.True;
            GridEX2.VisualStyle = VisualStyle.Office2010;
            // 
            // Frm_Saderat
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 520);
            Controls.Add(GridEX1);
            Controls.Add(GridEX2);
            Font = new System.Drawing.Font("Tahoma", 10F);
            Name = "Frm_Saderat";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterParent;
            Text = "صادرات";
            ((System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridEX2).EndInit();
            ResumeLayout(false);
        }

        // Purchase rows (Kharid) of every goods; auto is set only on the rows a sheet adds for derived goods.
        internal static DataTable Load_Rizbar()
        {
            var dt = new DataTable("rizbar");
            dt.Columns.Add("kala_id", typeof(int));
            dt.Columns.Add("kala_name", typeof(string));
            dt.Columns.Add("tedad", typeof(decimal));
            dt.Columns.Add("vazn", typeof(decimal));
            dt.Columns.Add("auto", typeof(bool));
            foreach (DataRow r in Public_Function.FillData("SELECT Kharid.Kala_ID, Kala.Name, Kharid.Tedad, Kharid.Vazn FROM Kharid INNER JOIN Kala ON Kala.ID = Kharid.Kala_ID ORDER BY Kharid.ID").Rows)
                dt.Rows.Add(r[0], r[1], r[2], r[3], DBNull.Value);
            dt.AcceptChanges();
            return dt;
        }

        // The sale's links of derived goods to the purchased goods they come from.
        internal static DataTable Load_Kala_To_Kala(int furush_id)
        {
            var dt = new DataTable("kala_to_kala");
            dt.Columns.Add("Furush_ID", typeof(int));
            dt.Columns.Add("child_kala_id", typeof(int));
            dt.Columns.Add("Parent_kala_id", typeof(int));
            foreach (DataRow r in Public_Function.FillData("SELECT Furush_ID, child_kala_id, Parent_kala_id FROM kala_to_kala WHERE Furush_ID = @p0", furush_id).Rows)
                dt.Rows.Add(r[0], r[1], r[2]);
            dt.AcceptChanges();
            return dt;
        }

        internal static T? NullOr<T>(object value) where T : struct
        {
            return value == null || value == DBNull.Value ? (T?)null : (T)Convert.ChangeType(value, typeof(T));
        }

        private void Frm_Saderat_Load(object sender, EventArgs e)
        {
            Text = Text + " " + ID;
            dt_rizbar = Load_Rizbar();
            dt_kala_to_kala = Load_Kala_To_Kala(ID);
            var dt = new DataTable("saderat");
            dt.Columns.Add("Kala_Name", typeof(string));
            foreach (string c in new[] { "tedad", "zarf", "vazn_ba_zarf", "vazn_kol" }) dt.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "kala_ID", "prekala_id", "row_index" }) dt.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "tafazol_tedad", "tafazol_vazn" }) dt.Columns.Add(c, typeof(decimal));
            GridEX1.DataSource = dt;
            GridEX2.DataSource = dt_rizbar;
            SyncTedad();
            GridEX1.MoveToNewRecord();
            GridEX1.Col = 0;
        }

        private int Get_Parent_Kala_Index_IN_Kharid(long kala_id)
        {
            DataRow[] links = dt_kala_to_kala.Select("child_kala_id=" + kala_id);
            if (links.Length == 0) return -1;
            DataRow[] parent = dt_rizbar.Select("kala_id=" + links[0]["Parent_kala_id"]);
            return parent.Length == 0 ? -1 : dt_rizbar.Rows.IndexOf(parent[0]);
        }

        private void SyncTedad()
        {
            Show_Totals(GridEX2, dt_rizbar);
        }

        // The purchase rows' grid shows their count and weight totals.
        internal static void Show_Totals(GridEX grid, DataTable dt)
        {
            grid.GetTotalRow().Cells["tedad"].Text = Public_Function.GetSum(dt, "tedad").ToString("0.############");
            grid.GetTotalRow().Cells["vazn"].Text = Public_Function.GetSum(dt, "vazn").ToString("0.############");
            grid.Refresh();
        }

        private void GridEX1_CellEdited(object sender, ColumnActionEventArgs e)
        {
            switch (e.Column.Key.ToLower())
            {
                case "tedad":
                    Add_Auto_Kala();
                    Subtract_from_kharid_tedad();
                    SyncTedad();
                    Calc();
                    GetSum("tedad");
                    break;
                case "vazn_ba_zarf":
                    Add_Auto_Kala();
                    Subtract_from_kharid_vazn();
                    SyncTedad();
                    Calc();
                    GetSum("vazn_ba_zarf");
                    break;
                case "zarf":
                    Calc();
                    GetSum("zarf");
                    break;
            }
        }

        private void GridEX1_ColumnButtonClick(object sender, ColumnActionEventArgs e)
        {
            string key = e.Column.Key.ToLower();
            if (key == "kala_name") Kala_select();
            else if (key == "del") Del_Row();
        }

        private void GridEX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || GridEX1.CurrentRow == null || GridEX1.Col != GridEX1.RootTable.Columns["Kala_Name"].Position) return;
            e.Handled = true;
            if (GridEX1.EditTextBox == null) GridEX1.EditMode = EditMode.InCell;
            Kala_select();
        }

        // Removing a line (a saved one or the new one being typed) hands its amounts back to the purchase rows first.
        private void Del_Row()
        {
            GridEXRow line = GridEX1.CurrentRow;
            if (line == null || line.RowType == RowType.TotalRow) return;
            var row = (DataRowView)line.DataRow;
            if (row != null)
            {
                int? row_index = NullOr<int>(row["row_index"]);
                RollBackTedadVazn(NullOr<int>(row["kala_ID"]), ref row_index, NullOr<decimal>(row["tafazol_tedad"]), NullOr<decimal>(row["tafazol_vazn"]));
            }
            if (line.RowType == RowType.NewRecord) GridEX1.CancelCurrentEdit();
            else
            {
                line.Delete();
                ((DataTable)GridEX1.DataSource).AcceptChanges();
            }
            foreach (string key in new[] { "tedad", "zarf", "vazn_ba_zarf", "vazn_kol" }) GetSum(key);
        }
    }
}
