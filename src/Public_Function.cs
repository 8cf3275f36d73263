/*
 * Holds the shared helpers used across the forms. Database calls build a provider factory once
 * from the "FruitBox" connection string, then open a fresh connection for each call and bind the
 * values as positional parameters @p0, @p1 and so on. Persian (Shamsi) dates in the form y/m/d are
 * converted to and from DateTime through one PersianCalendar, after Latin turns Persian or
 * Arabic-Indic digits into ASCII ones. The rest are small UI and data helpers: right-to-left
 * message boxes, one reused tooltip, pointing a grid cell at a problem, and summing a column.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace FruitBox
{
    public static class Public_Function
    {
        static readonly PersianCalendar pc = new PersianCalendar();
        static ToolTip tip;
        static DbProviderFactory factory;
        static string connectionString;

        /// <summary>
        /// The first call reads the config entry and caches both the factory and the string, and
        /// later calls reuse them. A missing "FruitBox" entry throws a NullReferenceException at
        /// cs.ConnectionString and leaves factory null, so the next call tries again. The caller
        /// owns the open connection and must dispose it.
        /// </summary>
        static DbConnection Open()
        {
            if (factory == null)
            {
                var cs = ConfigurationManager.ConnectionStrings["FruitBox"];
                connectionString = cs.ConnectionString;
                factory = DbProviderFactories.GetFactory(cs.ProviderName);
            }
            var con = factory.CreateConnection();
            con.ConnectionString = connectionString;
            con.Open();
            return con;
        }

        static DbCommand Command(DbConnection con, string sql, object[] values)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; values != null && i < values.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// Returns the provider's affected-row count. The connection is disposed as soon as the
        /// call returns.
        /// </summary>
        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (var con = Open())
            using (var cmd = Command(con, sql, values))
                return cmd.ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql, params object[] values)
        {
            using (var con = Open())
            using (var cmd = Command(con, sql, values))
                return cmd.ExecuteScalar();
        }

        /// <summary>
        /// factory is non-null here because Open() in the first using runs before
        /// CreateDataAdapter. The filled DataTable keeps its rows after the connection is disposed.
        /// </summary>
        public static DataTable FillData(string sql, params object[] values)
        {
            using (var con = Open())
            using (var cmd = Command(con, sql, values))
            using (var da = factory.CreateDataAdapter())
            {
                var dt = new DataTable();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// The whole result is still loaded. An empty result gives null, not an exception.
        /// </summary>
        public static DataRow FillDataRow(string sql, params object[] values)
        {
            var dt = FillData(sql, values);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// Turns a value into SQL literal text. Null or DBNull gives NULL, a DateTime keeps only
        /// its date as 'yyyy-MM-dd', and a bool gives 1 or 0. Strings, chars and non-IConvertible
        /// values are quoted with inner quotes doubled, so a'b becomes 'a''b'. Numbers use the
        /// invariant culture, so 12.5m gives 12.5 whatever the UI culture is.
        /// </summary>
        public static string GetValue(object value)
        {
            if (value == null || value == DBNull.Value) return "NULL";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is string || value is char || !(value is IConvertible)) return "'" + value.ToString().Replace("'", "''") + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Trims the text and maps Persian digits (۰–۹) and Arabic-Indic digits (٠–٩) to ASCII, so
        /// "۱۲" gives "12". Other characters stay as they are, and null gives an empty string.
        /// </summary>
        internal static string Latin(string s)
        {
            var c = (s ?? string.Empty).Trim().ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] >= '۰' && c[i] <= '۹') c[i] = (char)('0' + c[i] - '۰');
                else if (c[i] >= '٠' && c[i] <= '٩') c[i] = (char)('0' + c[i] - '٠');
            }
            return new string(c);
        }

        /// <summary>
        /// Throws on bad input: fewer than three parts gives IndexOutOfRangeException, non-numbers
        /// give FormatException, and an impossible day gives an exception from PersianCalendar.
        /// Check the text with IsValidShamsiDate first. The time is midnight.
        /// </summary>
        public static DateTime ShamsiToMiladi(string tarikh)
        {
            var p = Latin(tarikh).Split('/');
            return pc.ToDateTime(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]), 0, 0, 0, 0);
        }

        public static string MiladiToShamsi(DateTime date)
        {
            // Padding to 4/2/2 digits makes the strings sort correctly as text and lets
            // ShamsiToMiladi read them back.
            return pc.GetYear(date).ToString("0000") + "/" + pc.GetMonth(date).ToString("00") + "/" + pc.GetDayOfMonth(date).ToString("00");
        }

        /// <summary>
        /// Uses the same split as ShamsiToMiladi but never throws. The year cap keeps
        /// GetDaysInMonth inside PersianCalendar's range, and the day limit depends on the year, so
        /// month 12 allows 29 or 30 days.
        /// </summary>
        public static bool IsValidShamsiDate(string tarikh)
        {
            var p = Latin(tarikh).Split('/');
            int y, m, d;
            return p.Length == 3 && int.TryParse(p[0], out y) && int.TryParse(p[1], out m) && int.TryParse(p[2], out d)
                && y >= 1 && y <= 9377 && m >= 1 && m <= 12 && d >= 1 && d <= pc.GetDaysInMonth(y, m);
        }

        /// <summary>
        /// The caption is always Application.ProductName, and the RTL options lay the Persian text
        /// out right to left.
        /// </summary>
        public static DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
        {
            return MessageBox.Show(owner, text, Application.ProductName, buttons, icon, MessageBoxDefaultButton.Button1,
                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        /// <summary>
        /// One ToolTip is created on first use and shared by all callers. It appears just below the
        /// control and hides after 3000 ms.
        /// </summary>
        public static void ShowTip(Control control, string text)
        {
            if (tip == null) tip = new ToolTip();
            tip.Show(text, control, 0, control.Height, 3000);
        }

        /// <summary>
        /// Moves the grid's current cell to the given row and column and shows the message there.
        /// It does not reject or undo the edit. columnKey must exist in RootTable.Columns.
        /// </summary>
        public static void GridRaiseSoftError(GridEX grid, GridEXRow row, string columnKey, string message)
        {
            grid.Row = row.Position;
            grid.Col = grid.RootTable.Columns[columnKey].Position;
            ShowTip(grid, message);
        }

        /// <summary>
        /// Deleted rows must be skipped because reading their values throws. DBNull cells are
        /// skipped as well, so 2, DBNull and 3.5 sum to 5.5. A null table gives 0.
        /// </summary>
        public static decimal GetSum(DataTable dt, string column)
        {
            decimal sum = 0;
            if (dt == null) return sum;
            foreach (DataRow r in dt.Rows)
                if (r.RowState != DataRowState.Deleted && r[column] != DBNull.Value) sum += Convert.ToDecimal(r[column]);
            return sum;
        }

        public static string RemoveLast(string s)
        {
            // Drops the last character, so "12," gives "12". Null or empty input gives an empty
            // string.
            return string.IsNullOrEmpty(s) ? string.Empty : s.Substring(0, s.Length - 1);
        }

        /// <summary>
        /// Does the reverse of Latin for ASCII digits only, so "12/05" gives "۱۲/۰۵". Unlike Latin,
        /// it does not trim.
        /// </summary>
        public static string ToFarsi(string s)
        {
            var c = (s ?? string.Empty).ToCharArray();
            for (int i = 0; i < c.Length; i++)
                if (c[i] >= '0' && c[i] <= '9') c[i] = (char)('۰' + c[i] - '0');
            return new string(c);
        }
    }
}
