/*
 * Shows rows in a read-only grid and returns one of them as SelectedRow, with DialogResult OK.
 * Both ShowDialog overloads set the source and call Bind, which rebuilds the columns and remembers
 * a start ID. When the form becomes visible, GoToStart moves to that row. Choose is virtual, so a
 * subclass can read the row after the base has set it. An optional edit form can be opened, and
 * for query-based lists the query is run again afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FruitBox
{
  // Lists a query's or a table's rows; Enter or a double click returns the current row as SelectedRow with OK.
  public class Frm_SelectItem : Form
  {
    private DataGridView Grid;
    private Button btn_edit;
    /// <summary>
    /// Kept so the edit button can run the query again. It is null when a ready table was given.
    /// </summary>
    private string sql;
    private int start_id;

    public Frm_SelectItem()
    {
      InitializeComponent();
    }

    public ItemCollection items { get; set; } = new ItemCollection();
    public bool CanEdit { get; set; }
    public Form Edit_Frm { get; set; }
    public DataRow SelectedRow { get; set; }

    private void InitializeComponent()
    {
      Grid = new DataGridView();
      btn_edit = new Button();
      SetupGrid(Grid);
      Grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
      btn_edit.Dock = DockStyle.Bottom;
      btn_edit.Height = 30;
      btn_edit.Name = "btn_edit";
      btn_edit.Text = "ویرایش";
      btn_edit.Click += btn_edit_Click;
      ClientSize = new Size(520, 400);
      Controls.Add(Grid);
      Controls.Add(btn_edit);
      Font = new Font("Tahoma", 10F);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Frm_SelectItem";
      RightToLeft = RightToLeft.Yes;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "انتخاب";
    }

    // extra: the ID (first column) of the row to start on; 0 starts on the first row.
    public DialogResult ShowDialog(string sql, Form editForm, int extra)
    {
      this.sql = sql;
      Edit_Frm = editForm;
      Text = "انتخاب";
      Bind(Public_Function.FillData(sql), extra);
      return ShowDialog();
    }

    public DialogResult ShowDialog(DataTable dt, Form editForm, string title)
    {
      sql = null;
      Edit_Frm = editForm;
      Text = title;
      Bind(dt, 0);
      return ShowDialog();
    }

    // Columns from items (Name = data column, Caption = header, Size = width share), or all the table's columns.
    protected void Bind(DataTable dt, int id)
    {
      // Cleared so that a pick from an earlier showing is never returned.
      SelectedRow = null;
      start_id = id;
      // The source is detached before the columns are rebuilt. With AutoGenerateColumns off, only
      // the columns added here are shown.
      Grid.DataSource = null;
      Grid.Columns.Clear();
      if (items == null || items.Count == 0)
        foreach (DataColumn dc in dt.Columns)
          AddColumn(Grid, dc.ColumnName, dc.ColumnName, 10);
      else
        foreach (var c in items)
          if (dt.Columns.Contains(c.Name))
            AddColumn(Grid, dt.Columns[c.Name].ColumnName, c.Caption, c.Size);
      Grid.DataSource = dt;
      // The edit button appears only when CanEdit is set and an edit form exists.
      btn_edit.Visible = CanEdit && Edit_Frm != null;
    }

    // A read-only list grid, and its columns, for the program's small list forms.
    internal static void SetupGrid(DataGridView g)
    {
      g.AllowUserToAddRows = false;
      g.AllowUserToDeleteRows = false;
      g.AutoGenerateColumns = false;
      g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      g.BackgroundColor = SystemColors.Window;
      g.Dock = DockStyle.Fill;
      g.MultiSelect = false;
      g.ReadOnly = true;
      g.RowHeadersVisible = false;
      g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
    }

    internal static void AddColumn(DataGridView g, string name, string caption, int size)
    {
      var col = new DataGridViewTextBoxColumn();
      col.DataPropertyName = name;
      col.Name = name;
      col.HeaderText = caption;
      // A width share of 0 or less falls back to 10.
      col.FillWeight = size > 0 ? size : 10;
      g.Columns.Add(col);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // Moving to the start row waits until the grid is shown.
      if (Visible)
        GoToStart();
    }

    private void GoToStart()
    {
      Grid.Focus();
      if (start_id == 0 || Grid.Columns.Count == 0)
        return;
      foreach (DataGridViewRow r in Grid.Rows)
      {
        // The row's first data column is compared as text with start_id. For example, start_id 12
        // matches both 12 and "12".
        var v = ((DataRowView)r.DataBoundItem).Row[0];
        if (!(v is DBNull) && Convert.ToString(v) == start_id.ToString())
        {
          Grid.CurrentCell = r.Cells[Grid.Columns[0].Index];
          break;
        }
      }
    }

    protected virtual void Choose()
    {
      if (Grid.CurrentRow == null)
        return;
      SelectedRow = ((DataRowView)Grid.CurrentRow.DataBoundItem).Row;
      DialogResult = DialogResult.OK;
    }

    private void btn_edit_Click(object sender, EventArgs e)
    {
      if (Edit_Frm == null || Edit_Frm.IsDisposed)
        return;
      Edit_Frm.ShowDialog(this);
      // The position is kept by index, not by ID. After the query runs again, the same index is
      // selected, which may be a different record if rows changed. An index past the end leaves
      // the position as it is.
      int i = Grid.CurrentRow == null ? 0 : Grid.CurrentRow.Index;
      if (sql != null)
        Bind(Public_Function.FillData(sql), start_id);
      if (i < Grid.Rows.Count && Grid.Columns.Count > 0)
        Grid.CurrentCell = Grid.Rows[i].Cells[0];
      Grid.Focus();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Enter picks a row only while the grid has focus. Escape cancels from anywhere on the form.
      if (keyData == Keys.Return && Grid.ContainsFocus)
      {
        Choose();
        return true;
      }
      if (keyData == Keys.Escape)
      {
        DialogResult = DialogResult.Cancel;
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
  }
}
