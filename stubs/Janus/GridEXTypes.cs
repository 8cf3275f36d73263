// A small working stand-in for the commercial Janus GridEX library, written from this project's callers; not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum RowType { Record, NewRecord, TotalRow }
    public enum EditMode { EditOff, EditOn, InCell }
    public enum InheritableBoolean { Default, True, False }
    public enum EnterKeyBehavior { None, NextCell, NextRow }
    public enum FocusStyle { Solid, Hollow, None }
    public enum GridLineStyle { Solid, None }
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }
    public enum BorderStyle { None, Flat, Sunken, Raised }
    public enum TextAlignment { Near, Center, Far }
    public enum EditType { NoEdit, TextBox, Custom }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
    public delegate void InitCustomEditEventHandler(object sender, InitCustomEditEventArgs e);
    public delegate void EndCustomEditEventHandler(object sender, EndCustomEditEventArgs e);

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; }
    }

    public class InitCustomEditEventArgs : EventArgs
    {
        public InitCustomEditEventArgs(GridEXColumn column, object value) { Column = column; Value = value; }
        public GridEXColumn Column { get; }
        public object Value { get; }
        public Control EditControl { get; set; }
    }

    public class EndCustomEditEventArgs : EventArgs
    {
        public EndCustomEditEventArgs(GridEXColumn column, object value, Control editControl) { Column = column; Value = value; EditControl = editControl; }
        public GridEXColumn Column { get; }
        public object Value { get; set; }
        public Control EditControl { get; }
    }

    public class GridEXLayout
    {
        public string LayoutString { get; set; }
        public List<Common.Layouts.JanusLayoutReference> LayoutReferences { get; } = new List<Common.Layouts.JanusLayoutReference>();
    }

    public class GridEXColumn
    {
        internal GridEX Grid;
        internal DataGridViewColumn C;
        internal bool Button;
        internal Image ButtonImage;
        string caption, member;
        bool visible = true;
        public string Key { get; set; }
        public string Caption { get => caption; set { caption = value; if (C != null) C.HeaderText = value; } }
        public string DataMember { get => member; set { member = value; Grid?.dgv.Invalidate(); } }
        public int Position { get; internal set; }
        public bool Visible { get => visible; set { visible = value; if (C != null) C.Visible = value; } }
        public EditType EditType { get; set; } = EditType.TextBox;
    }

    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        internal readonly List<GridEXColumn> L = new List<GridEXColumn>();
        public GridEXColumn this[int index] => L[index];
        public GridEXColumn this[string key] => L.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        public int Count => L.Count;
        public IEnumerator<GridEXColumn> GetEnumerator() => L.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => L.GetEnumerator();
    }

    public class GridEXTable
    {
        public GridEXColumnCollection Columns { get; } = new GridEXColumnCollection();
    }

    public class GridEXRow
    {
        internal readonly GridEX G;
        internal readonly DataRowView V;
        internal readonly Dictionary<string, string> T = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal GridEXRow(GridEX g, int position, RowType type, DataRowView v) { G = g; Position = position; RowType = type; V = v; }
        public RowType RowType { get; }
        public int Position { get; }
        public object DataRow => RowType == RowType.NewRecord ? G.Pending : V;
        internal DataRowView View(bool create) => RowType == RowType.NewRecord ? (create ? G.EnsurePending() : G.Pending) : V;
        public GridEXCellCollection Cells => new GridEXCellCollection(this);
        public void Delete() => G.DeleteRow(this);
        public void BeginEdit() { if (G.Row == Position) G.BeginCellEdit(); }
        public void EndEdit()
        {
            if (G.Row == Position) G.Commit();
            if (RowType == RowType.NewRecord) G.CommitNew();
        }
    }

    public class GridEXCellCollection
    {
        readonly GridEXRow r;
        internal GridEXCellCollection(GridEXRow row) { r = row; }
        public GridEXCell this[string key]
        {
            get
            {
                var c = r.G.RootTable.Columns[key];
                if (c == null && r.RowType != RowType.TotalRow && !(r.G.view?.Table.Columns.Contains(key) ?? false))
                    throw new ArgumentException("GridEX has no column '" + key + "'");
                return new GridEXCell(r, c, c?.Key ?? key);
            }
        }
    }

    public class GridEXCell
    {
        readonly GridEXRow r;
        readonly string key;
        internal GridEXCell(GridEXRow row, GridEXColumn column, string k) { r = row; Column = column; key = k; }
        public GridEXColumn Column { get; }
        public object Value { get => r.G.GetValue(r, Column, key); set => r.G.SetValue(r, Column, key, value); }
        public string Text
        {
            get => r.RowType == RowType.TotalRow ? (r.T.TryGetValue(key, out var s) ? s : "") : Convert.ToString(Value);
            set => Value = value;
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public enum EditButtonStyle { NoButton, TextButton, Image, Ellipsis, DropDown }
}

namespace Janus.Windows.Common.Layouts
{
    public class JanusLayoutReference
    {
        internal readonly string Path;
        public JanusLayoutReference(string path) { Path = path; }
        public object Instance { get; set; }
    }
}
