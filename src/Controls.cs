/*
 * Holds a column descriptor and a collection of them, a composite text entry control with an
 * optional side button, and three boxes built on it: a digits-only amount box, a slash-separated
 * Persian-calendar date box with per-part stepping, and a picker that fills its text and value
 * from a selection dialog. EditBox reroutes the inner TextBox's key and text events to its own
 * virtual handlers, so subclasses change behaviour by overriding OnBoxKeyDown, OnKeyPress or
 * OnButtonClick. The button's look is always rebuilt by ShowButton from the three button
 * properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace FruitBox
{
  /// <summary>
  /// A name, caption and size for one column of a selection list; Form_Main, for one, builds a
  /// column "Name" of size 100 for Frm_SelectItem.
  /// </summary>
  public class Column
  {
    public Column() { }
    public Column(string name, string caption, int size) { Name = name; Caption = caption; Size = size; }
    public string Name { get; set; }
    public string Caption { get; set; }
    public int Size { get; set; }
  }

  public class ItemCollection : System.Collections.ObjectModel.Collection<Column>
  {
    /// <summary>
    /// Adds in array order and keeps duplicates; a null array throws when the loop starts.
    /// </summary>
    public void AddRange(Column[] columns)
    {
      foreach (var c in columns)
        Add(c);
    }
  }

  // A text box with an optional button beside it (the button sits at the line's end: left in a right-to-left box).
  public class EditBox : UserControl
  {
    /// <summary>
    /// Protected so subclasses read its caret, selection and text directly and hook its own events.
    /// </summary>
    protected readonly TextBox Box = new TextBox();
    /// <summary>
    /// Created as a FlatButton, so clicking it never moves focus out of the text box.
    /// </summary>
    private readonly Button Btn = new FlatButton();
    private readonly ToolTip Tip = new ToolTip();
    private EditButtonStyle _ButtonStyle = EditButtonStyle.NoButton;
    private string _ButtonText = "...";
    private Image _ButtonImage;
    private TextAlignment _TextAlignment = TextAlignment.Near;
    /// <summary>
    /// Kept only for the getter; the base border gets just None or FixedSingle from it.
    /// </summary>
    private Janus.Windows.GridEX.BorderStyle _BorderStyle;
    private bool _AllowEdit = true;
    public event EventHandler ButtonClick;

    public EditBox()
    {
      BackColor = SystemColors.Window;
      base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      Box.BorderStyle = System.Windows.Forms.BorderStyle.None;
      Box.Dock = DockStyle.Fill;
      Btn.Dock = DockStyle.Right;
      Btn.TabStop = false;
      Btn.Visible = false;
      Btn.FlatStyle = FlatStyle.Flat;
      Btn.BackColor = SystemColors.Control;
      // Box is added first, which puts it ahead of Btn in the z-order, so Btn docks to its side
      // first and Box's Fill takes the space that is left.
      Controls.Add(Box);
      Controls.Add(Btn);
      Tip.IsBalloon = true;
      // The inner box's events are raised again as this control's own, so handlers attached to the
      // EditBox fire and subclasses can override them.
      Btn.Click += (s, e) => OnButtonClick(e);
      Box.KeyDown += (s, e) => OnBoxKeyDown(e);
      Box.KeyPress += (s, e) => OnKeyPress(e);
      Box.KeyUp += (s, e) => OnKeyUp(e);
      Box.TextChanged += (s, e) => OnTextChanged(e);
      // Both the inner box and this control are recoloured, so the padding strip around the box
      // matches the box.
      Box.Enter += (s, e) => { if (FocusColor) Box.BackColor = BackColor = Color.LightYellow; };
      Box.Leave += (s, e) => Box.BackColor = BackColor = SystemColors.Window;
    }

    public EditBox(IContainer container) : this()
    {
      // Adding to the container ties this control's disposal to the container's.
      if (container != null)
        container.Add(this);
    }

    public bool AcceptEnter { get; set; }
    public bool AllowNew { get; set; }
    public bool FocusColor { get; set; }
    /// <summary>
    /// True by default; when false, OnValidating refuses text that is empty after trimming.
    /// </summary>
    public bool Nullable { get; set; } = true;
    public string NullToolTipText { get; set; }
    public Janus.Windows.GridEX.VisualStyle VisualStyle { get; set; }
    /// <summary>
    /// The back colour is set again because a read-only TextBox otherwise switches to the grey
    /// control colour.
    /// </summary>
    public bool AllowEdit { get { return _AllowEdit; } set { _AllowEdit = value; Box.ReadOnly = !value; Box.BackColor = SystemColors.Window; } }
    public bool ShortcutsEnabled { get { return Box.ShortcutsEnabled; } set { Box.ShortcutsEnabled = value; } }
    public bool ButtonEnabled { get { return Btn.Enabled; } set { Btn.Enabled = value; } }
    /// <summary>
    /// Each button setter reruns ShowButton, so style, text and image can be set in any order.
    /// </summary>
    public EditButtonStyle ButtonStyle { get { return _ButtonStyle; } set { _ButtonStyle = value; ShowButton(); } }
    public string ButtonText { get { return _ButtonText; } set { _ButtonText = value; ShowButton(); } }
    public Image ButtonImage { get { return _ButtonImage; } set { _ButtonImage = value; ShowButton(); } }

    public TextAlignment TextAlignment
    {
      get { return _TextAlignment; }
      set
      {
        _TextAlignment = value;
        // Far maps to Right and Center to Center; Near and any other value map to Left.
        Box.TextAlign = value == TextAlignment.Far ? HorizontalAlignment.Right : value == TextAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
      }
    }

    public new Janus.Windows.GridEX.BorderStyle BorderStyle
    {
      get { return _BorderStyle; }
      set { _BorderStyle = value; base.BorderStyle = value == Janus.Windows.GridEX.BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
    }

    /// <summary>
    /// A null assignment is stored as empty text.
    /// </summary>
    public override string Text { get { return Box.Text; } set { Box.Text = value ?? string.Empty; } }

    public void SelectAll() { Box.SelectAll(); }

    /// <summary>
    /// This hides Control.Focus; a call through a Control reference runs the base version instead,
    /// and OnGotFocus then passes focus on to Box.
    /// </summary>
    public new bool Focus() { return Box.Focus(); }

    public virtual void SetNew() { Box.Text = string.Empty; }

    public void ShowTip(string text)
    {
      // The balloon is centred on the control and stays for 3000 ms.
      Tip.Show(text, this, Width / 2, Height / 2, 3000);
    }

    /// <summary>
    /// Runs the same virtual path as a real click, so a subclass override such as SelectItem's list
    /// opens too.
    /// </summary>
    public void PerformButtonClick() { OnButtonClick(EventArgs.Empty); }

    protected virtual void OnButtonClick(EventArgs e)
    {
      ButtonClick?.Invoke(this, e);
    }

    // Keys typed in the box reach the control's own KeyDown handlers; Enter then moves on when AcceptEnter is set.
    protected virtual void OnBoxKeyDown(KeyEventArgs e)
    {
      // Outside KeyDown handlers run first; if one sets Handled, the Enter move below does not
      // happen.
      OnKeyDown(e);
      if (!e.Handled && AcceptEnter && e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
      {
        // Suppressing the key press keeps the Enter character out of the TextBox; the focus then
        // moves forward among tab stops, wrapping past the last.
        e.SuppressKeyPress = true;
        var f = FindForm();
        if (f != null)
          f.SelectNextControl(this, true, true, true, true);
      }
    }

    protected override void OnValidating(CancelEventArgs e)
    {
      base.OnValidating(e);
      // Text of only spaces counts as empty; cancelling keeps focus here and shows
      // NullToolTipText.
      if (!Nullable && Box.Text.Trim() == string.Empty)
      {
        ShowTip(NullToolTipText);
        e.Cancel = true;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        Tip.Dispose();
      base.Dispose(disposing);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      // Focus that lands on the UserControl itself is handed to the inner box so typing goes
      // there.
      Box.Focus();
    }

    protected override void OnRightToLeftChanged(EventArgs e)
    {
      base.OnRightToLeftChanged(e);
      Btn.Dock = RightToLeft == RightToLeft.No ? DockStyle.Right : DockStyle.Left;
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
      // The button is at least 24 pixels wide and square when the box is taller: height 30 gives
      // width 30, height 20 gives 24.
      Btn.Width = Math.Max(24, ClientSize.Height);
      // The top padding centres the single-line box: client height 30 and preferred height 20 give
      // a top pad of 5; it is only written when it differs, so this layout pass does not trigger
      // another.
      var pad = new Padding(2, Math.Max(0, (ClientSize.Height - Box.PreferredHeight) / 2), 2, 0);
      if (Padding != pad)
        Padding = pad;
      base.OnLayout(e);
    }

    private void ShowButton()
    {
      Btn.Visible = _ButtonStyle != EditButtonStyle.NoButton;
      // Image style without an image falls back to the "×" text; TextButton shows ButtonText;
      // NoButton hides the button.
      bool img = _ButtonStyle == EditButtonStyle.Image && _ButtonImage != null;
      Btn.Image = img ? _ButtonImage : null;
      Btn.Text = img ? string.Empty : _ButtonStyle == EditButtonStyle.Image ? "×" : _ButtonText;
    }
  }

  // The box's button takes no focus, so a click leaves the caret in the box.
  internal class FlatButton : Button
  {
    /// <summary>
    /// A non-selectable button does not take focus when clicked.
    /// </summary>
    public FlatButton() { SetStyle(ControlStyles.Selectable, false); }
  }

  // Digits only; Value is the number typed (null when empty).
  public class CurrencyBox : EditBox
  {
    public CurrencyBox() { }
    public CurrencyBox(IContainer container) : base(container) { }

    public decimal? Value
    {
      get
      {
        var s = new System.Text.StringBuilder();
        // Digits from any script are rewritten as ASCII digits and other characters are kept, then
        // parsed with the invariant culture: "1,250" gives 1250, and empty or unparsable text
        // gives null.
        foreach (char c in Text.Trim())
          s.Append(char.IsDigit(c) ? (char)('0' + (int)char.GetNumericValue(c)) : c);
        decimal d;
        return decimal.TryParse(s.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : (decimal?)null;
      }
      // Up to ten decimals with no grouping: 12.50 is written "12.5", and null clears the text.
      set { Text = value.HasValue ? value.Value.ToString("0.##########", CultureInfo.InvariantCulture) : string.Empty; }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Printable non-digits, including '.', ',' and '-', are dropped; control characters such as
      // Backspace pass to the box.
      if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
        e.Handled = true;
      base.OnKeyPress(e);
    }
  }

  // A Shamsi date box (yyyy/MM/dd). Parts: 1 year, 2 month, 3 day. Up/Down step the focused part;
  // Right goes to the previous part, Left to the next (right-to-left order); Right at the first part raises OnRight.
  public class DateBox2 : EditBox
  {
    public delegate void OnRightEventHandler();
    public event OnRightEventHandler OnRight;
    /// <summary>
    /// One-based part index, kept between 1 and 3 by FocusDatePart.
    /// </summary>
    private int _FocusDatePart = 1;

    public DateBox2()
    {
      // BeginInvoke runs the selection after the current focus handling finishes, so the focused
      // part is selected once focus has arrived.
      Box.Enter += (s, e) => BeginInvoke((Action)(() => SelectPart(_FocusDatePart)));
      // A mouse click selects the whole part the caret landed in.
      Box.MouseUp += (s, e) => SelectPart(PartAt(Box.SelectionStart));
    }

    public DateBox2(IContainer container) : this()
    {
      if (container != null)
        container.Add(this);
    }

    /// <summary>
    /// '0' marks a digit position and any other character is a separator OnKeyPress adds by itself;
    /// an empty mask falls back to "0000/00/00".
    /// </summary>
    public string Mask { get; set; } = "0000/00/00";
    public int FocusDatePart { get { return _FocusDatePart; } set { _FocusDatePart = Math.Max(1, Math.Min(3, value)); } }
    /// <summary>
    /// True switches to a text button and false removes it; an Image-style button also reads as
    /// true.
    /// </summary>
    public bool ButtonEnable { get { return ButtonStyle != EditButtonStyle.NoButton; } set { ButtonStyle = value ? EditButtonStyle.TextButton : EditButtonStyle.NoButton; } }

    public void SetDate(string date)
    {
      // Three integer parts are zero-padded: "1402/3/5" becomes "1402/03/05" and year 99 becomes
      // "0099"; any other text, null included, is kept trimmed as given.
      var p = (date ?? string.Empty).Trim().Split('/');
      int y, m, d;
      if (p.Length == 3 && int.TryParse(p[0], out y) && int.TryParse(p[1], out m) && int.TryParse(p[2], out d))
        Text = y.ToString("0000") + "/" + m.ToString("00") + "/" + d.ToString("00");
      else
        Text = (date ?? string.Empty).Trim();
      SelectPart(_FocusDatePart);
    }

    public void Me_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Up:
        case Keys.Down:
          // Up adds one and Down subtracts one in the focused part; the key never reaches the
          // TextBox.
          Step(e.KeyCode == Keys.Up ? 1 : -1);
          e.SuppressKeyPress = true;
          break;
        case Keys.Left:
          if (_FocusDatePart < 3)
          {
            SelectPart(_FocusDatePart + 1);
            e.SuppressKeyPress = true;
          }
          break;
        case Keys.Right:
          // At the year part Right raises OnRight without suppressing the key, so the caret also
          // moves in the box.
          if (_FocusDatePart > 1)
          {
            SelectPart(_FocusDatePart - 1);
            e.SuppressKeyPress = true;
          }
          else
            OnRight?.Invoke();
          break;
      }
    }

    // Left/Right are handled before the owner's KeyDown (so OnRight comes first); Up/Down after it, unless the owner handled them.
    protected override void OnBoxKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
        Me_KeyDown(this, e);
      base.OnBoxKeyDown(e);
      if (!e.Handled && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
        Me_KeyDown(this, e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // KeyPress handlers run first; one that sets Handled stops the insert below, and control
      // characters such as Backspace go to the TextBox unchanged.
      base.OnKeyPress(e);
      if (e.Handled || char.IsControl(e.KeyChar))
        return;
      // All printable input is handled here, so non-digits are simply dropped.
      e.Handled = true;
      if (!char.IsDigit(e.KeyChar))
        return;
      string mask = string.IsNullOrEmpty(Mask) ? "0000/00/00" : Mask;
      int start = Box.SelectionStart;
      // A typed digit replaces any selection; when the remaining text already fills the mask,
      // nothing is inserted.
      string t = Box.Text.Remove(start, Box.SelectionLength);
      if (t.Length >= mask.Length)
        return;
      // GetNumericValue turns a digit of any script into its ASCII form.
      t = t.Insert(start, ((int)char.GetNumericValue(e.KeyChar)).ToString());
      start += 1;
      // The separator is added only when typing at the end: text "140", caret 3, typing '2' gives
      // "1402", and mask[4] is '/', so the text becomes "1402/" with the caret at 5.
      if (start == t.Length && start < mask.Length && mask[start] != '0')
      {
        t += mask[start];
        start += 1;
      }
      Box.Text = t;
      Box.SelectionStart = start;
    }

    private int PartAt(int pos)
    {
      int n = 1;
      // Counts slashes before the caret: position 6 in "1402/03/05" passes one slash, so part 2;
      // the result is capped at 3.
      for (int i = 0; i < pos && i < Box.Text.Length; i++)
        if (Box.Text[i] == '/')
          n += 1;
      return Math.Min(n, 3);
    }

    private void SelectPart(int part)
    {
      // The part number is stored, clamped, even when the text does not split into three parts and
      // nothing gets selected.
      FocusDatePart = part;
      var p = Box.Text.Split('/');
      if (p.Length != 3)
        return;
      // For part 3 of "1402/03/05" the start is 5 + 3 = 8 and the selection length 2.
      int start = 0;
      for (int i = 0; i < _FocusDatePart - 1; i++)
        start += p[i].Length + 1;
      Box.Select(start, p[_FocusDatePart - 1].Length);
    }

    /// <summary>
    /// Text that is not three integers with a year from 1 to 9377 and a month from 1 to 12 is
    /// replaced by today's Persian date instead of being stepped; the year is clamped to 1 to 9377
    /// and the month wraps: 12 + 1 gives (12+1+11)%12+1 = 1, and 1 - 1 gives 12.
    /// </summary>
    private void Step(int delta)
    {
      var pc = new PersianCalendar();
      var p = Box.Text.Split('/');
      int y, m, d;
      if (!(p.Length == 3 && int.TryParse(p[0], out y) && int.TryParse(p[1], out m) && int.TryParse(p[2], out d) && y >= 1 && y < 9378 && m >= 1 && m <= 12))
      {
        y = pc.GetYear(DateTime.Today);
        m = pc.GetMonth(DateTime.Today);
        d = pc.GetDayOfMonth(DateTime.Today);
      }
      else if (_FocusDatePart == 1)
        y = Math.Max(1, Math.Min(9377, y + delta));
      else if (_FocusDatePart == 2)
        m = (m + delta + 11) % 12 + 1;
      else
      {
        int n = pc.GetDaysInMonth(y, m);
        // The day is first clamped into the month, then wraps within it: with n = 31, day 31 + 1
        // gives 1 and day 1 - 1 gives 31.
        d = (Math.Max(1, Math.Min(n, d)) + delta + n - 1) % n + 1;
      }
      // After a year or month step the day is pulled into the new month, so day 31 moved to a
      // 30-day month becomes 30; the day is not range-checked above, so 0 or 99 are also fixed
      // here.
      d = Math.Max(1, Math.Min(pc.GetDaysInMonth(y, m), d));
      // The unpadded string is padded by SetDate, which also reselects the same part.
      SetDate(y + "/" + m + "/" + d);
    }
  }

  // Its button, or Enter while no value is chosen, lists SelectCommand's rows in Frm_SelectItem with Items as columns.
  public class SelectItem : EditBox
  {
    /// <summary>
    /// Set while the text is written from code, so the TextChanged hook below keeps Value.
    /// </summary>
    private bool setting;

    public SelectItem()
    {
      ButtonStyle = EditButtonStyle.TextButton;
      // Any typed change clears Value and SelectedRow, so a value lives only with the text it came
      // with, and Enter then opens the list again.
      Box.TextChanged += (s, e) => { if (!setting) { Value = null; SelectedRow = null; } };
    }

    public SelectItem(IContainer container) : this()
    {
      if (container != null)
        container.Add(this);
    }

    public string SelectCommand { get; set; }
    /// <summary>
    /// The chosen row must have columns with these names; the DataRow indexer throws for a missing
    /// one.
    /// </summary>
    public string ValueMember { get; set; } = "ID";
    public string DisplayMember { get; set; } = "Name";
    public ItemCollection Items { get; } = new ItemCollection();
    public DataRow SelectedRow { get; set; }
    public object Value { get; set; }
    public bool CanEdit { get; set; }
    public Form Edit_Frm { get; set; }
    public Form AddNewForm { get; set; }
    /// <summary>
    /// Passed to the dialog cast to int.
    /// </summary>
    public long ExtraData { get; set; }

    public void SetValue(string text, object value)
    {
      setting = true;
      Text = text;
      setting = false;
      // Null, DBNull and empty strings all become a null Value; the text is written first under
      // the flag, so the hook does not clear the new Value.
      Value = value == null || value is DBNull || (value is string && (string)value == string.Empty) ? null : value;
    }

    public override void SetNew()
    {
      // SetValue leaves SelectedRow alone, so it is cleared on its own.
      SetValue(string.Empty, null);
      SelectedRow = null;
    }

    /// <summary>
    /// Returns false and keeps the current text and value when the dialog is cancelled or no row is
    /// chosen; the dialog is disposed on every path.
    /// </summary>
    public bool ShowList()
    {
      using (var frm = new Frm_SelectItem())
      {
        frm.items = Items;
        frm.CanEdit = CanEdit;
        if (frm.ShowDialog(SelectCommand, Edit_Frm, (int)ExtraData) != DialogResult.OK || frm.SelectedRow == null)
          return false;
        // DisplayMember fills the text and ValueMember the Value.
        SetValue(Convert.ToString(frm.SelectedRow[DisplayMember]), frm.SelectedRow[ValueMember]);
        SelectedRow = frm.SelectedRow;
        Box.Focus();
        Box.SelectAll();
        return true;
      }
    }

    protected override void OnButtonClick(EventArgs e)
    {
      // The list opens before ButtonClick subscribers run, so they already see the new value.
      ShowList();
      base.OnButtonClick(e);
    }

    protected override void OnBoxKeyDown(KeyEventArgs e)
    {
      // With a value chosen, Enter falls through to EditBox's handling, which can move to the next
      // control.
      if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None && Value == null)
      {
        e.SuppressKeyPress = true;
        ShowList();
        return;
      }
      base.OnBoxKeyDown(e);
    }
  }
}
