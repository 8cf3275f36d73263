/*
 * Records a sale against a list of purchase rows. GridEX1 holds the editable sale lines in a table
 * the load handler builds. GridEX2 shows dt_rizbar read-only with a total row. Choosing goods
 * opens Frm_SelectItem through the column button or Enter; it replaces the line's kala_id, hands
 * back the old goods' amounts and subtracts them again under the new goods. Editing tedad or
 * vazn_ba_zarf subtracts only that amount. Every path ends in SyncTedad so GridEX2's totals follow
 * dt_rizbar, and ID must be set before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace FruitBox
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class Frm_Frush_Sardkhane : Form
    {
        private System.ComponentModel.IContainer components;
        internal GridEX GridEX1;
        internal GridEX GridEX2;
        /// <summary>
        /// One selection dialog reused for every goods pick; it lives as long as the form.
        /// </summary>
        private Frm_SelectItem frm = new Frm_SelectItem();
        /// <summary>
        /// Purchase rows bound to GridEX2. Auto rows are inserted into this table, and row_index on
        /// a sale line stores a position in it, so inserting rows shifts those positions.
        /// </summary>
        private DataTable dt_rizbar;
        /// <summary>
        /// Goods links for this ID, read by Add_Auto_Kala through child_kala_id and Parent_kala_id.
        /// </summary>
        private DataTable dt_kala_to_kala;
        /// <summary>
        /// Read only by the load handler, which also appends it to the caption, so it must be
        /// assigned before the form is shown; if it is not set, -1 is used.
        /// </summary>
        public int ID = -1;

        public Frm_Frush_Sardkhane()
        {
            // Hooked before InitializeComponent, but it only fires when the form loads, after
            // every control exists.
            Load += Frm_Frush_Sardkhane_Load;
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
<Column2 Key=""vazn_ba_zarf"" Caption=""وزن با ظرف"" DataMember=""vazn_ba_zarf"" />
<Column3 Key=""kala_id"" DataMember=""kala_id"" Visible=""False"" />
<Column4 Key=""row_index"" DataMember=""row_index"" Visible=""False"" />
<Column5 Key=""tafazol_tedad"" DataMember=""tafazol_tedad"" Visible=""False"" />
<Column6 Key=""tafazol_vazn"" DataMember=""tafazol_vazn"" Visible=""False"" />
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
            // Frm_Frush_Sardkhane
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 520);
            Controls.Add(GridEX1);
            Controls.Add(GridEX2);
            Font = new System.Drawing.Font("Tahoma", 10F);
            Name = "Frm_Frush_Sardkhane";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterParent;
            Text = "فروش سردخانه";
            ((System.ComponentModel.ISupportInitialize)GridEX1).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridEX2).EndInit();
            ResumeLayout(false);
        }

        private void Frm_Frush_Sardkhane_Load(object sender, EventArgs e)
        {
            Text = Text + " " + ID;
            // Both tables are read on each load; dt_kala_to_kala depends on ID, so changing ID
            // after load has no effect on it.
            dt_rizbar = Frm_Saderat.Load_Rizbar();
            dt_kala_to_kala = Frm_Saderat.Load_Kala_To_Kala(ID);
            // The sale table is built in code with the same keys as the GridEX1 layout. Typed
            // columns make DBNull the empty value that the handlers below test for.
            var dt = new DataTable("sardkhane");
            dt.Columns.Add("Kala_Name", typeof(string));
            foreach (string c in new[] { "tedad", "vazn_ba_zarf" }) dt.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "kala_id", "row_index" }) dt.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "tafazol_tedad", "tafazol_vazn" }) dt.Columns.Add(c, typeof(decimal));
            GridEX1.DataSource = dt;
            GridEX2.DataSource = dt_rizbar;
            // Runs after both data sources are set, because it reads GridEX2.
            SyncTedad();
            // Leaves the cursor on the new-record row in the goods column, ready to type.
            GridEX1.MoveToNewRecord();
            GridEX1.Col = 0;
        }

        /// <summary>
        /// Refreshes GridEX2's totals from dt_rizbar; each edit path calls it last.
        /// </summary>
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

        // Clearing the line's amounts through the bookkeeping hands them back to the purchase rows.
        private void Give_Back()
        {
            GridEXRow row = GridEX1.GetRow();
            row.Cells["tedad"].Value = DBNull.Value;
            row.Cells["vazn_ba_zarf"].Value = DBNull.Value;
            Subtract_from_kharid_tedad();
            Subtract_from_kharid_vazn();
            row.Cells["row_index"].Value = DBNull.Value;
        }

        private void Kala_select()
        {
            // Returns unless the goods cell is being edited, because the chosen name is written
            // through EditTextBox. A cancelled dialog changes nothing.
            if (GridEX1.EditTextBox == null || frm.ShowDialog("SELECT Kala.ID, Kala.Name FROM Kala", null, 0) != DialogResult.OK) return;
            GridEXRow row = GridEX1.GetRow();
            // Old goods and amounts are read before any cell changes, because Give_Back clears
            // them.
            object old = row.Cells["kala_id"].Value, tedad = row.Cells["tedad"].Value, vazn = row.Cells["vazn_ba_zarf"].Value;
            GridEX1.EditTextBox.Text = Convert.ToString(frm.SelectedRow["Name"]);
            // Choosing the same goods again only moves to the next column. For example, a line
            // with kala_id 5 and tedad 10 keeps its 10 and nothing is given back or taken twice.
            if (old != DBNull.Value && Convert.ToInt64(old) == Convert.ToInt64(frm.SelectedRow["ID"]))
            {
                GridEX1.Col += 1;
                return;
            }
            if (old != DBNull.Value) Give_Back();
            row.Cells["kala_id"].Value = frm.SelectedRow["ID"];
            // Differences belonged to the previous goods and start empty for the new one.
            row.Cells["tafazol_tedad"].Value = DBNull.Value;
            row.Cells["tafazol_vazn"].Value = DBNull.Value;
            if (!Is_In_Kharid(Convert.ToInt64(frm.SelectedRow["ID"])))
                Add_Auto_Kala(frm.SelectedRow["ID"], frm.SelectedRow["Name"]);
            // Restores the amounts typed before the switch and subtracts them again under the new
            // goods. For example, tedad 10 moving from goods A to B is given back to A and then
            // taken under B.
            if (tedad != DBNull.Value || vazn != DBNull.Value)
            {
                row.Cells["tedad"].Value = tedad;
                row.Cells["vazn_ba_zarf"].Value = vazn;
                Subtract_from_kharid_tedad();
                Subtract_from_kharid_vazn();
            }
            SyncTedad();
            GridEX1.Col += 1;
        }

        private void GridEX1_CellEdited(object sender, ColumnActionEventArgs e)
        {
            string key = e.Column.Key.ToLower();
            // Only the two amount columns move stock; edits to other columns are ignored.
            if (key != "tedad" && key != "vazn_ba_zarf") return;
            // Runs first so a derived goods already has its auto row and row_index when the amount
            // is subtracted.
            Add_Auto_Kala(GridEX1.GetRow().Cells["kala_id"].Value, GridEX1.GetRow().Cells["Kala_Name"].Value);
            if (key == "tedad") Subtract_from_kharid_tedad();
            else Subtract_from_kharid_vazn();
            SyncTedad();
        }

        private void GridEX1_ColumnButtonClick(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key.ToLower() == "kala_name") Kala_select();
        }

        private void GridEX1_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles only Enter in the goods column; every other key goes to the grid as usual.
            if (e.KeyCode != Keys.Return || GridEX1.CurrentRow == null || GridEX1.Col != GridEX1.RootTable.Columns["Kala_Name"].Position) return;
            // Marked handled so the grid's NextCell Enter behaviour does not leave the column
            // before a goods is picked.
            e.Handled = true;
            // Forces in-cell editing so Kala_select finds an EditTextBox and does not return
            // early.
            if (GridEX1.EditTextBox == null) GridEX1.EditMode = EditMode.InCell;
            Kala_select();
        }
    }
}
