// A small working stand-in for the commercial Janus edit controls, UI enums and ribbon status bar, written from this project's callers; not the library itself.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    public enum OfficeColorScheme { Blue, Silver, Black, Custom }
    public enum VisualStyle { Standard, Office2007, Office2010 }
}

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle { Standard, Office2007, Office2010 }
}

namespace Janus.Windows.EditControls
{
    public enum BackgroundStyle { Default, Panel, GroupBox }
    public enum FrameStyle { None, Frame, Top }

    /// <summary>
    /// This stub derives from Panel, so the box's Text is never drawn. Janus UIGroupBox shows its
    /// Text as a caption on the frame.
    /// </summary>
    public class UIGroupBox : Panel, ISupportInitialize
    {
        FrameStyle frame = FrameStyle.Frame;
        public UIGroupBox() { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public BackgroundStyle BackgroundStyle { get; set; }
        public FrameStyle FrameStyle
        {
            get => frame;
            set { frame = value; BorderStyle = value == FrameStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public UI.OfficeColorScheme OfficeColorScheme { get; set; }
        public UI.Dock.PanelVisualStyle VisualStyle { get; set; }
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public class UIButton : Button
    {
        Size imageSize;
        public UIButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
        public Size ImageSize
        {
            get => imageSize;
            set { imageSize = value; if (Image != null && !value.IsEmpty) Image = new Bitmap(Image, value); }
        }
        public UI.OfficeColorScheme OfficeColorScheme { get; set; }
        public Color OfficeCustomColor { get => BackColor; set => BackColor = value; }
        public UI.VisualStyle VisualStyle { get; set; }
    }
}

namespace Janus.Windows.Ribbon
{
    public enum VisualStyle { Office2007, Office2010 }

    public class CommandBase
    {
        internal readonly ToolStripStatusLabel L = new ToolStripStatusLabel();
        public string Key { get; set; }
        public string Name { get => L.Name; set => L.Name = value; }
        public string Text { get => L.Text; set => L.Text = value; }
        public Image Image { get => L.Image; set => L.Image = value; }
    }

    public class LabelCommand : CommandBase { }

    public class CommandCollection : List<CommandBase>
    {
        readonly RibbonStatusBar bar;
        readonly bool right;
        internal CommandCollection(RibbonStatusBar b, bool r) { bar = b; right = r; }
        public new void AddRange(IEnumerable<CommandBase> commands) { foreach (var c in commands) { Add(c); bar.Place(c, right); } }
    }

    public class SuperTipSettings
    {
        public int AutoPopDelay { get; set; }
        public ImageList ImageList { get; set; }
    }

    public class RibbonStatusBar : StatusStrip
    {
        readonly ToolStripStatusLabel spring = new ToolStripStatusLabel { Spring = true };
        public RibbonStatusBar()
        {
            SizingGrip = false;
            Items.Add(spring);
            LeftPanelCommands = new CommandCollection(this, false);
            RightPanelCommands = new CommandCollection(this, true);
        }
        public CommandCollection LeftPanelCommands { get; }
        public CommandCollection RightPanelCommands { get; }
        public SuperTipSettings SuperTipComponent { get; } = new SuperTipSettings();
        public VisualStyle VisualStyle { get; set; }
        internal void Place(CommandBase c, bool right)
        {
            if (right) Items.Add(c.L); else Items.Insert(Items.IndexOf(spring), c.L);
        }
    }
}
