#pragma warning disable 1591

// Wrappers of the designer code of FrmMoveShapes (InitializeComponent): each stands for one
// "new" of a framework control.
namespace Singletons
{
    using System.Windows.Forms;


    /// <summary>new Label().</summary>
    internal static class SingletonHolder862
    {
        public static System.Windows.Forms.Label Execute()
        {
            return new System.Windows.Forms.Label();
        }
    }

    /// <summary>new TextBox().</summary>
    internal static class TextBoxFactory
    {
        public static TextBox Execute()
        {
            return new TextBox();
        }
    }

    /// <summary>new Button().</summary>
    internal static class ButtonFactory
    {
        public static Button Execute()
        {
            return new Button();
        }
    }

    /// <summary>new TabControl().</summary>
    internal static class SingletonHolder005
    {
        public static TabControl Execute()
        {
            return new TabControl();
        }
    }

    /// <summary>new TabPage().</summary>
    internal static class KryptonHolder
    {
        public static TabPage Execute()
        {
            return new TabPage();
        }
    }
}

#pragma warning restore 1591
