#pragma warning disable 1591

// Wrappers of the logic of FrmMoveShapes (the OK/Cancel handlers and the overrides): text
// reading, parsing, the message box, visibility and the owning main form.
namespace Singletons
{
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>s.Trim().</summary>
    internal static class SingletonHolder13
    {
        public static string Invoke(string s)
        {
            return s.Trim();
        }
    }

    /// <summary>c.Text.</summary>
    internal static class Sentinel15
    {
        public static string Invoke(Control c)
        {
            return c.Text;
        }
    }

    /// <summary>string.IsNullOrEmpty(s).</summary>
    internal static class SingletonHolder382
    {
        public static bool Execute(string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }

    /// <summary>MessageBox.Show(text, caption, buttons, icon).</summary>
    internal static class LedgerLocator
    {
        public static DialogResult Execute(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>double.Parse(s).</summary>
    internal static class DoubleParser
    {
        public static double Execute(string s)
        {
            return double.Parse(s);
        }
    }

    /// <summary>int.Parse(s).</summary>
    internal static class SingletonHolder029
    {
        public static int Execute(string s)
        {
            return int.Parse(s);
        }
    }

    /// <summary>float.Parse(s).</summary>
    internal static class Sentinel65
    {
        public static float Execute(string s)
        {
            return float.Parse(s);
        }
    }

    /// <summary>
    /// form.Hide(): the OK handlers end the dialog the way Cancel does (Visible = false), since
    /// FrmMain keeps one instance of it.
    /// </summary>
    internal static class YarrowHolder
    {
        public static void Execute(Form form)
        {
            form.Hide();
        }
    }

    /// <summary>c.Focused.</summary>
    internal static class FocusedGetter
    {
        public static bool Invoke(Control c)
        {
            return c.Focused;
        }
    }

    /// <summary>c.Visible.</summary>
    internal static class SingletonHolder035
    {
        public static bool Execute(Control c)
        {
            return c.Visible;
        }
    }

    /// <summary>a != b.</summary>
    internal static class Sentinel79
    {
        public static bool Execute(PointF a, PointF b)
        {
            return a != b;
        }
    }

    /// <summary>The owning main form: (FrmMain)form.Owner.</summary>
    internal static class SingletonHolder882
    {
        public static EvvaVia.FrmMain Execute(Form form)
        {
            return (EvvaVia.FrmMain)form.Owner;
        }
    }
}

#pragma warning restore 1591
