// A small working stand-in for the commercial Janus GridEX control, written from this project's callers; not the library itself.
// It shows a DataTable through a virtual-mode DataGridView whose columns come from the layout string.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// The totals strip here shows only the values that code writes into the total row. Unlike
    /// Janus GridEX, it computes nothing from column aggregate settings.
    /// </summary>
    public class GridEX : UserControl, ISupportInitialize
    {
        internal readonly Grid dgv;
        readonly Panel strip = new Panel { Dock = DockStyle.Bottom, Height = 26, Visible = false };
        readonly GridEXRow total;
        readonly Dictionary<(DataRow, string), object> unbound = new Dictionary<(DataRow, string), object>();
        internal DataView view;
        object ds;
        DataRowView pending;
        GridEXLayout layout;
        GridEXColumn edited;
        Control custom, customParent;
        GridEXColumn customCol;
        GridEXRow customRow;
        Rectangle customBounds;
        bool init, queued, customVisible, alternating;
        int own, defer, lastRow = -1, customIndex;
        InheritableBoolean allowEdit, addNew, totalRow;
        TextBox hooked;

        public event ColumnActionEventHandler CellEdited, ColumnButtonClick;
        public event EventHandler RecordAdded;
        public event InitCustomEditEventHandler InitCustomEdit;
        public event EndCustomEditEventHandler EndCustomEdit;

        public GridEX()
        {
            total = new GridEXRow(this, -1, RowType.TotalRow, null);
            dgv = new Grid(this)
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.CellSelect,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, RowHeadersWidth = 24,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window
            };
            Controls.Add(dgv);
            Controls.Add(strip);
            dgv.CellValueNeeded += (s, e) => { var r = GetRow(e.RowIndex); var v = r == null ? null : GetValue(r, Cols[e.ColumnIndex], Cols[e.ColumnIndex].Key); e.Value = v == null || v is DBNull ? null : Convert.ToString(v); };
            dgv.CellValuePushed += OnPushed;
            dgv.CellBeginEdit += OnBeginEdit;
            dgv.CellEndEdit += (s, e) => { KeepFocus(); RaiseEdited(); };
            dgv.CurrentCellChanged += OnCurrentChanged;
            dgv.DataError += (s, e) => e.ThrowException = false;
            dgv.EditingControlShowing += (s, e) =>
            {
                if (!(e.Control is TextBox t) || t == hooked) return;
                hooked = t;
                t.KeyPress += (o, a) => { if (dgv.EditingControl == o) OnKeyPress(a); };
            };
            dgv.KeyPress += (s, e) =>
            {
                // The key that opened a custom editor is typed into it.
                var tb = custom as TextBoxBase ?? custom?.Controls.OfType<TextBoxBase>().FirstOrDefault();
                if (tb != null && !char.IsControl(e.KeyChar)) { tb.SelectedText = e.KeyChar.ToString(); e.Handled = true; }
                else if (!dgv.IsCurrentCellInEditMode) OnKeyPress(e);
            };
            dgv.CellPainting += PaintButton;
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && AutoEdit) BeginCellEdit(); };
            dgv.MouseUp += (s, e) =>
            {
                var h = dgv.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Left && h.Type == DataGridViewHitTestType.Cell && Cols[h.ColumnIndex].Button
                    && ButtonRect(dgv.GetCellDisplayRectangle(h.ColumnIndex, h.RowIndex, false)).Contains(e.Location))
                    ClickButton(h.ColumnIndex, h.RowIndex);
            };
            dgv.Scroll += (s, e) => strip.Invalidate();
            dgv.ColumnWidthChanged += (s, e) => strip.Invalidate();
            dgv.SizeChanged += (s, e) => strip.Invalidate();
            strip.Paint += PaintTotals;
        }

        List<GridEXColumn> Cols => RootTable.Columns.L;
        public GridEXTable RootTable { get; } = new GridEXTable();
        public object DataSource { get => ds; set { ds = value; Bind(); } }
        public GridEXLayout DesignTimeLayout { get => layout; set { layout = value; Bind(); } }
        public void BeginInit() => init = true;
        public void EndInit() { init = false; Bind(); }

        public InheritableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; dgv.ReadOnly = value == InheritableBoolean.False; } }
        public InheritableBoolean AllowAddNew { get => addNew; set { addNew = value; Sync(); } }
        public InheritableBoolean AllowDelete { get; set; }
        public InheritableBoolean TotalRow { get => totalRow; set { totalRow = value; strip.Visible = value == InheritableBoolean.True; } }
        public bool AcceptsEscape { get; set; } = true;
        public bool AutoEdit { get; set; }
        /// <summary>
        /// AutomaticSort is only stored here, and every column is built NotSortable. In Janus,
        /// header clicks sort the grid when this is true.
        /// </summary>
        public bool AutomaticSort { get; set; }
        /// <summary>
        /// GroupByBoxVisible is only stored here, and no group-by box is ever shown, unlike Janus.
        /// </summary>
        public bool GroupByBoxVisible { get; set; }
        public EnterKeyBehavior EnterKeyBehavior { get; set; } = EnterKeyBehavior.NextCell;
        public FocusStyle FocusStyle { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public GridLineStyle GridLineStyle
        {
            get => dgv.CellBorderStyle == DataGridViewCellBorderStyle.None ? GridLineStyle.None : GridLineStyle.Solid;
            set => dgv.CellBorderStyle = value == GridLineStyle.None ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Single;
        }
        public bool AlternatingColors
        {
            get => alternating;
            set { alternating = value; dgv.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(235, 241, 250) : Color.Empty; }
        }

        string built;

        void Bind()
        {
            if (init) return;
            EndCustom(false, false);
            if (view != null) view.ListChanged -= OnList;
            view = ds as DataView ?? (ds is DataTable t ? new DataView(t) : null);
            pending = null;
            unbound.Clear();
            if (view != null) view.ListChanged += OnList;
            dgv.Rows.Clear();
            // Columns are built once per layout: a new DataSource keeps them and the DataMembers set since.
            if (string.IsNullOrEmpty(layout?.LayoutString) || layout.LayoutString != built)
            {
                built = layout?.LayoutString;
                Cols.Clear();
                dgv.Columns.Clear();
                var names = new Dictionary<string, GridEXColumn>();
                if (!string.IsNullOrEmpty(layout?.LayoutString))
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(layout.LayoutString);
                    foreach (var x in doc.SelectSingleNode("//RootTable/Columns").ChildNodes.OfType<XmlElement>())
                    {
                        string A(string n) => x.HasAttribute(n) ? x.GetAttribute(n) : null;
                        // Only the Key, Caption, DataMember, Visible, Button and EditType
                        // attributes are read from the layout. Other layout settings such as
                        // column widths are ignored, unlike Janus, which restores them from the
                        // layout.
                        var c = new GridEXColumn { Key = A("Key"), Caption = A("Caption") ?? A("Key"), DataMember = A("DataMember") ?? A("Key"), Visible = A("Visible") != "False", Button = A("Button") == "True", EditType = A("EditType") == "Custom" ? EditType.Custom : EditType.TextBox };
                        names[x.Name] = c;
                        Cols.Add(c);
                    }
                    foreach (var r in layout.LayoutReferences)
                        foreach (var part in (r.Path ?? "").Split('.'))
                            if (names.TryGetValue(part, out var c) && r.Instance is Image img) c.ButtonImage = img;
                }
                else if (view != null)
                    foreach (DataColumn dc in view.Table.Columns) Cols.Add(new GridEXColumn { Key = dc.ColumnName, Caption = dc.ColumnName, DataMember = dc.ColumnName });
                for (int i = 0; i < Cols.Count; i++)
                {
                    var c = Cols[i];
                    c.Grid = this;
                    c.Position = i;
                    c.C = new DataGridViewTextBoxColumn { Name = c.Key, HeaderText = c.Caption, Visible = c.Visible, SortMode = DataGridViewColumnSortMode.NotSortable, ValueType = typeof(string) };
                    dgv.Columns.Add(c.C);
                }
            }
            lastRow = -1;
            Sync();
        }

        void OnList(object s, ListChangedEventArgs e)
        {
            dgv.Invalidate();
            if (!IsHandleCreated) Sync();
            else if (!queued) { queued = true; BeginInvoke((Action)Sync); }
        }

        internal void Sync()
        {
            queued = false;
            int n = dgv.ColumnCount == 0 ? 0 : RowCount;
            if (dgv.RowCount != n) dgv.RowCount = n;
            dgv.Invalidate();
            strip.Invalidate();
        }

        internal DataRowView Pending => pending != null && pending.IsNew ? pending : (pending = null);
        internal DataRowView EnsurePending() { if (Pending == null && view != null) pending = view.AddNew(); return pending; }
        int DataCount => view == null ? 0 : view.Count - (Pending != null ? 1 : 0);
        public int RowCount => DataCount + (addNew == InheritableBoolean.True ? 1 : 0);

        public GridEXRow GetRow(int position)
        {
            int n = DataCount;
            if (position >= 0 && position < n) return new GridEXRow(this, position, RowType.Record, view[position]);
            return position == n && addNew == InheritableBoolean.True ? new GridEXRow(this, n, RowType.NewRecord, null) : null;
        }
        public GridEXRow GetRow() => GetRow(Row);
        public GridEXRow CurrentRow => GetRow(Row);
        public GridEXRow[] GetRows() => Enumerable.Range(0, DataCount).Select(GetRow).ToArray();
        public GridEXRow GetTotalRow() => total;
        public TextBox EditTextBox => dgv.IsCurrentCellInEditMode ? dgv.EditingControl as TextBox : null;

        public int Row { get => dgv.CurrentCellAddress.Y; set => MoveTo(value, Col); }
        public int Col { get => dgv.CurrentCellAddress.X; set => MoveTo(Row, value); }

        public EditMode EditMode
        {
            get => custom != null || dgv.IsCurrentCellInEditMode ? EditMode.InCell : EditMode.EditOff;
            set
            {
                if (value == EditMode.EditOff) Commit();
                else if (defer > 0) BeginInvoke((Action)BeginCellEdit);
                else BeginCellEdit();
            }
        }

        void MoveTo(int r, int c)
        {
            if (defer > 0) { BeginInvoke((Action)(() => MoveTo(r, c))); return; }
            var before = dgv.CurrentCellAddress;
            Commit();
            if (dgv.CurrentCellAddress != before) return;
            Sync();
            int k = Math.Max(c, 0);
            while (k < dgv.ColumnCount && !dgv.Columns[k].Visible) k++;
            if (r >= 0 && r < dgv.RowCount && k < dgv.ColumnCount) dgv.CurrentCell = dgv[k, r];
        }

        internal void NextCell()
        {
            int c = Col + 1;
            while (c < dgv.ColumnCount && !dgv.Columns[c].Visible) c++;
            if (c < dgv.ColumnCount) MoveTo(Row, c);
            else if (Row + 1 < RowCount) MoveTo(Row + 1, 0);
            else if (Pending != null) { MoveToNewRecord(); MoveTo(DataCount, 0); }
        }

        public void MoveToNewRecord()
        {
            if (addNew != InheritableBoolean.True) return;
            Commit();
            CommitNew();
            Sync();
            MoveTo(DataCount, Math.Max(Col, 0));
        }

        public void UpdateData() { Commit(); CommitNew(); }

        public void CancelCurrentEdit()
        {
            EndCustom(false, true);
            if (dgv.IsCurrentCellInEditMode) { dgv.CancelEdit(); dgv.EndEdit(); KeepFocus(); }
            if (CurrentRow?.RowType == RowType.NewRecord) CancelNew();
        }

        void CancelNew()
        {
            var p = Pending;
            pending = null;
            p?.CancelEdit();
            Sync();
        }

        internal void DeleteRow(GridEXRow r)
        {
            if (r.RowType == RowType.NewRecord) { CancelNew(); return; }
            if (r.Position == Row) CancelCurrentEdit();
            r.V?.Delete();
        }

        internal void BeginCellEdit()
        {
            if (dgv.CurrentCell != null && custom == null && !dgv.IsCurrentCellInEditMode) dgv.BeginEdit(true);
        }

        internal void Commit()
        {
            own++;
            try { EndCustom(true, true); if (dgv.IsCurrentCellInEditMode) dgv.EndEdit(); RaiseEdited(); }
            finally { own--; }
        }

        internal void CommitNew()
        {
            var p = Pending;
            if (p == null) return;
            pending = null;
            p.EndEdit();
            Raise(() => RecordAdded?.Invoke(this, EventArgs.Empty));
        }

        void Raise(Action a)
        {
            bool d = own == 0;
            if (d) defer++;
            try { a(); } finally { if (d) defer--; }
        }

        void RaiseEdited()
        {
            var c = edited;
            edited = null;
            if (c != null) Raise(() => CellEdited?.Invoke(this, new ColumnActionEventArgs(c)));
        }

        void OnCurrentChanged(object s, EventArgs e)
        {
            int r = Row, was = lastRow;
            if (r == was) return;
            lastRow = r;
            if (Pending != null && was == DataCount) CommitNew();
        }

        internal object GetValue(GridEXRow r, GridEXColumn c, string key)
        {
            if (r.RowType == RowType.TotalRow) return r.T.TryGetValue(key, out var t) ? t : (object)DBNull.Value;
            var v = r.View(false);
            if (v == null) return DBNull.Value;
            string m = c?.DataMember ?? key;
            if (v.DataView.Table.Columns.Contains(m)) return v[m];
            return unbound.TryGetValue((v.Row, key.ToLowerInvariant()), out var o) ? o : DBNull.Value;
        }

        internal void SetValue(GridEXRow r, GridEXColumn c, string key, object value)
        {
            if (r.RowType == RowType.TotalRow) { r.T[key] = Convert.ToString(value); strip.Invalidate(); return; }
            Write(r, c, key, value);
            if (c != null && EditTextBox != null && Col == c.Position && Row == r.Position) EditTextBox.Text = Convert.ToString(value);
        }

        void Write(GridEXRow r, GridEXColumn c, string key, object value)
        {
            var v = r.View(true);
            if (v == null) return;
            string m = c?.DataMember ?? key;
            if (v.DataView.Table.Columns.Contains(m)) v[m] = value ?? DBNull.Value;
            else unbound[(v.Row, key.ToLowerInvariant())] = value ?? DBNull.Value;
            dgv.Invalidate();
        }

        object Parse(object value, GridEXColumn c, object old)
        {
            if (!(value is string s)) return value ?? DBNull.Value;
            if (s.Trim() == "") return DBNull.Value;
            var dc = view?.Table.Columns[c.DataMember];
            var t = dc != null ? dc.DataType : old is DBNull ? typeof(string) : old.GetType();
            if (t == typeof(string) || t == typeof(object)) return s;
            try { return Convert.ChangeType(s.Trim(), t, CultureInfo.CurrentCulture); } catch (Exception) { return null; }
        }

        void OnPushed(object s, DataGridViewCellValueEventArgs e)
        {
            var r = GetRow(e.RowIndex);
            var c = Cols[e.ColumnIndex];
            if (r == null) return;
            var old = GetValue(r, c, c.Key);
            var nv = Parse(e.Value, c, old);
            if (nv == null || Equals(old, nv)) return;
            Write(r, c, c.Key, nv);
            edited = c;
        }

        void OnBeginEdit(object s, DataGridViewCellCancelEventArgs e)
        {
            var c = Cols[e.ColumnIndex];
            if (custom != null || allowEdit == InheritableBoolean.False || c.EditType == EditType.NoEdit) { e.Cancel = true; return; }
            if (c.EditType != EditType.Custom || InitCustomEdit == null) return;
            var r = GetRow(e.RowIndex);
            var v = GetValue(r, c, c.Key);
            var a = new InitCustomEditEventArgs(c, v is DBNull ? null : v);
            InitCustomEdit(this, a);
            if (a.EditControl == null) return;
            e.Cancel = true;
            StartCustom(a.EditControl, c, r);
        }

        void StartCustom(Control k, GridEXColumn c, GridEXRow r)
        {
            custom = k; customCol = c; customRow = r;
            customParent = k.Parent; customBounds = k.Bounds; customVisible = k.Visible;
            customIndex = customParent?.Controls.GetChildIndex(k) ?? 0;
            var rect = dgv.GetCellDisplayRectangle(c.Position, r.Position, false);
            rect.Offset(dgv.Location);
            Controls.Add(k);
            k.Bounds = rect;
            k.Visible = true;
            k.BringToFront();
            k.KeyDown += CustomKeyDown;
            k.KeyPress += CustomKeyPress;
            k.Leave += CustomLeave;
            k.Focus();
        }

        void CustomKeyDown(object s, KeyEventArgs e) { if (s == custom) OnKeyDown(e); }
        void CustomKeyPress(object s, KeyPressEventArgs e) { if (s == custom) OnKeyPress(e); }
        void CustomLeave(object s, EventArgs e)
        {
            if (s != custom) return;
            EndCustom(true, false);
            BeginInvoke((Action)(() => { if (!ContainsFocus) UpdateData(); }));
        }

        void EndCustom(bool write, bool refocus)
        {
            var k = custom;
            if (k == null) return;
            custom = null;
            k.KeyDown -= CustomKeyDown;
            k.KeyPress -= CustomKeyPress;
            k.Leave -= CustomLeave;
            var c = customCol;
            var r = customRow;
            var old = GetValue(r, c, c.Key);
            var a = new EndCustomEditEventArgs(c, old is DBNull ? null : old, k);
            if (write) EndCustomEdit?.Invoke(this, a);
            if (refocus && k.ContainsFocus) dgv.Focus();
            k.Visible = customVisible;
            k.Bounds = customBounds;
            if (customParent != null) { customParent.Controls.Add(k); customParent.Controls.SetChildIndex(k, customIndex); }
            else Controls.Remove(k);
            var nv = write ? Parse(a.Value, c, old) : null;
            if (nv == null || Equals(old, nv)) return;
            Write(r, c, c.Key, nv);
            edited = c;
            RaiseEdited();
        }

        internal void ClickButton(int col, int row)
        {
            if (Row != row || Col != col) MoveTo(row, col);
            if (Row != row || Col != col) return;
            BeginCellEdit();
            ColumnButtonClick?.Invoke(this, new ColumnActionEventArgs(Cols[col]));
        }

        Rectangle ButtonRect(Rectangle cell)
        {
            int w = Math.Min(22, cell.Width);
            bool left = RightToLeft == RightToLeft.Yes && Type.GetType("Mono.Runtime") == null;
            return new Rectangle(left ? cell.X + 1 : cell.Right - w - 1, cell.Y + 1, w, cell.Height - 3);
        }

        void PaintButton(object s, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !Cols[e.ColumnIndex].Button) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            var b = ButtonRect(e.CellBounds);
            ControlPaint.DrawButton(e.Graphics, b, ButtonState.Normal);
            var img = Cols[e.ColumnIndex].ButtonImage;
            if (img != null) e.Graphics.DrawImage(img, new Rectangle(b.X + 2, b.Y + 2, b.Width - 4, b.Height - 4));
            else TextRenderer.DrawText(e.Graphics, "...", Font, b, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }

        void PaintTotals(object s, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.FromArgb(228, 236, 247));
            using (var f = new Font(Font, FontStyle.Bold))
            foreach (var c in Cols.Where(c => c.Visible))
            {
                var r = dgv.GetColumnDisplayRectangle(c.Position, false);
                if (r.Width <= 0) continue;
                var b = new Rectangle(r.X, 0, r.Width - 1, strip.Height - 1);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, b);
                if (total.T.TryGetValue(c.Key, out var t))
                    TextRenderer.DrawText(e.Graphics, t, f, b, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        // Leaving the grid for another control of the form commits the line being typed, as the grid's own edit ends.
        protected override void OnLeave(EventArgs e)
        {
            UpdateData();
            base.OnLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (custom != null) custom.Focus(); else dgv.Focus();
        }

        void KeepFocus()
        {
            var f = FindForm();
            if (f != null && f == Form.ActiveForm && !f.ContainsFocus) dgv.Focus();
        }

        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);

        internal class Grid : DataGridView
        {
            readonly GridEX g;
            public Grid(GridEX owner) { g = owner; }

            protected override bool ProcessCmdKey(ref Message m, Keys k)
            {
                if (m.Msg == 0x100 || m.Msg == 0x104)
                {
                    var e = new KeyEventArgs(k);
                    g.RaiseKeyDown(e);
                    if (e.Handled || e.SuppressKeyPress) return true;
                    var code = k & Keys.KeyCode;
                    if (code == Keys.Enter && g.EnterKeyBehavior != EnterKeyBehavior.NextRow)
                    {
                        if (g.EnterKeyBehavior == EnterKeyBehavior.NextCell) g.NextCell();
                        return true;
                    }
                    if (code == Keys.Escape && IsCurrentCellInEditMode)
                    {
                        g.CancelCurrentEdit();
                        return g.AcceptsEscape;
                    }
                    if (code == Keys.Delete && g.AllowDelete == InheritableBoolean.True && !IsCurrentCellInEditMode && g.CurrentRow?.RowType == RowType.Record)
                    {
                        g.CurrentRow.Delete();
                        return true;
                    }
                }
                return base.ProcessCmdKey(ref m, k);
            }
        }
    }
}
