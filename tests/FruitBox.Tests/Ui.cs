using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FruitBox.Tests
{
    // Drives the program's own forms: modal dialogs are answered from a timer, as a user would answer them.
    static class Ui
    {
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly HashSet<Form> seen = new HashSet<Form>();
        static Timer timer;

        // A fresh database from the schema and seed for each test that writes.
        public static void FreshDb()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fruitbox.db"));
        }

        // The next modal form that opens gets this answer.
        public static void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !seen.Contains(x));
                if (f == null || answers.Count == 0) return;
                seen.Add(f);
                var answer = answers.Dequeue();
                f.BeginInvoke((Action)(() => answer(f)));
            };
            timer.Start();
        }

        public static void Pick(Form f, string column, object value)
        {
            var select = (Frm_SelectItem)f;
            var grid = select.Controls.OfType<DataGridView>().First();
            select.SelectedRow = ((DataTable)grid.DataSource).Select(column + "=" + value)[0];
            select.DialogResult = DialogResult.OK;
        }

        // A dialog the program keeps and shows again (a sheet's one goods list) is answered again.
        public static void Reopen(Form f)
        {
            seen.Remove(f);
        }

        // Drops the answers that no dialog took.
        public static void Forget()
        {
            answers.Clear();
        }

        // Clicks the button of a grid cell, as a user does.
        public static void ClickButton(GridEX grid, string key, int row)
        {
            Call(grid, "ClickButton", grid.RootTable.Columns[key].Position, row);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            var t = target.GetType();
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return f != null ? (T)f.GetValue(target) : (T)t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        // Types into a grid cell as a user does: the cell becomes current, is edited, and the edit is committed.
        public static void Type(GridEX grid, int row, string key, string text)
        {
            grid.Row = row;
            grid.Col = grid.RootTable.Columns[key].Position;
            grid.EditMode = EditMode.InCell;
            grid.EditTextBox.Text = text;
            grid.UpdateData();
        }
    }
}
