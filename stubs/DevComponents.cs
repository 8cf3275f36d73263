// A small working stand-in for the commercial DevComponents DotNetBar Highlighter, written from this project's callers; not the library itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class Highlighter : Component
    {
        readonly Dictionary<Control, Color> saved = new Dictionary<Control, Color>();
        public Control ContainerControl { get; set; }

        public void SetHighlightOnFocus(Control control, bool highlight)
        {
            control.Enter -= OnEnter;
            control.Leave -= OnLeave;
            if (!highlight) return;
            control.Enter += OnEnter;
            control.Leave += OnLeave;
        }

        void OnEnter(object sender, EventArgs e)
        {
            var c = (Control)sender;
            if (!saved.ContainsKey(c)) saved[c] = c.BackColor;
            // The stub always uses one pale yellow, while DotNetBar's Highlighter takes the focus
            // colour from its FocusHighlightColor property.
            c.BackColor = Color.FromArgb(255, 249, 196);
        }

        void OnLeave(object sender, EventArgs e)
        {
            var c = (Control)sender;
            if (!saved.TryGetValue(c, out var b)) return;
            saved.Remove(c);
            c.BackColor = b;
        }
    }
}
