#pragma warning disable 1591

// Wrappers of the designer code of FrmMoveShapes (InitializeComponent) and of FrmMain.9: each
// stands for one framework expression on a control (a property set, an event hook-up, a call).
namespace Singletons
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>c.Anchor = value.</summary>
    internal static class SingletonHolder932
    {
        public static void Invoke(Control c, AnchorStyles value)
        {
            c.Anchor = value;
        }
    }

    /// <summary>c.AutoSize = value.</summary>
    internal static class SingletonHolder20
    {
        public static void Invoke(Control c, bool value)
        {
            c.AutoSize = value;
        }
    }

    /// <summary>c.Location = value.</summary>
    internal static class LocationSetter
    {
        public static void Invoke(Control c, Point value)
        {
            c.Location = value;
        }
    }

    /// <summary>c.Location = value (used for the tab pages).</summary>
    internal static class PositionSetter
    {
        public static void Invoke(Control c, Point value)
        {
            c.Location = value;
        }
    }

    /// <summary>c.Size = value.</summary>
    internal static class SingletonHolder1323
    {
        public static void Invoke(Control c, Size value)
        {
            c.Size = value;
        }
    }

    /// <summary>c.TabIndex = value.</summary>
    internal static class SingletonHolder091
    {
        public static void Invoke(Control c, int value)
        {
            c.TabIndex = value;
        }
    }

    /// <summary>c.TabIndex = value (used for the tab pages).</summary>
    internal static class SingletonHolder065
    {
        public static void Invoke(Control c, int value)
        {
            c.TabIndex = value;
        }
    }

    /// <summary>c.Text = value.</summary>
    internal static class SingletonHolder1192
    {
        public static void Invoke(Control c, string value)
        {
            c.Text = value;
        }
    }

    /// <summary>t.BorderStyle = value.</summary>
    internal static class SingletonHolder12
    {
        public static void Invoke(TextBoxBase t, BorderStyle value)
        {
            t.BorderStyle = value;
        }
    }

    /// <summary>b.UseVisualStyleBackColor = value (buttons).</summary>
    internal static class UltramarineHolder
    {
        public static void Invoke(ButtonBase b, bool value)
        {
            b.UseVisualStyleBackColor = value;
        }
    }

    /// <summary>p.UseVisualStyleBackColor = value (tab pages).</summary>
    internal static class Sentinel146
    {
        public static void Invoke(TabPage p, bool value)
        {
            p.UseVisualStyleBackColor = value;
        }
    }

    /// <summary>c.Dock = value.</summary>
    internal static class DockSetter
    {
        public static void Invoke(Control c, DockStyle value)
        {
            c.Dock = value;
        }
    }

    /// <summary>t.SelectedIndex = value.</summary>
    internal static class IndexSetter
    {
        public static void Invoke(TabControl t, int value)
        {
            t.SelectedIndex = value;
        }
    }

    /// <summary>c.BackColor = value.</summary>
    internal static class CloverHolder
    {
        public static void Invoke(Control c, Color value)
        {
            c.BackColor = value;
        }
    }

    /// <summary>The system colour of a control's face: SystemColors.Control.</summary>
    internal static class SingletonHolder78
    {
        public static Color Execute()
        {
            return SystemColors.Control;
        }
    }

    /// <summary>c.Padding = value.</summary>
    internal static class SingletonHolder108
    {
        public static void Invoke(Control c, Padding value)
        {
            c.Padding = value;
        }
    }

    /// <summary>c.Click += handler.</summary>
    internal static class ClickBinder
    {
        public static void Invoke(Control c, EventHandler handler)
        {
            c.Click += handler;
        }
    }

    /// <summary>controls.Add(c).</summary>
    internal static class SingletonHolder352
    {
        public static void Invoke(Control.ControlCollection controls, Control c)
        {
            controls.Add(c);
        }
    }

    /// <summary>f.AutoScaleDimensions = value.</summary>
    internal static class Sentinel134
    {
        public static void Execute(ContainerControl f, SizeF value)
        {
            f.AutoScaleDimensions = value;
        }
    }

    /// <summary>f.AutoScaleMode = value.</summary>
    internal static class SingletonHolder142
    {
        public static void Execute(ContainerControl f, AutoScaleMode value)
        {
            f.AutoScaleMode = value;
        }
    }

    /// <summary>c.ClientSize = value.</summary>
    internal static class Sentinel34
    {
        public static void Execute(Control c, Size value)
        {
            c.ClientSize = value;
        }
    }

    /// <summary>c.Padding = value (the form).</summary>
    internal static class HeathTwoHolder
    {
        public static void Execute(Control c, Padding value)
        {
            c.Padding = value;
        }
    }

    /// <summary>c.PerformLayout().</summary>
    internal static class LayoutResumer
    {
        public static void Invoke(Control c)
        {
            c.PerformLayout();
        }
    }

    /// <summary>components.Dispose().</summary>
    internal static class ComponentDisposer
    {
        public static void Invoke(IContainer components)
        {
            components.Dispose();
        }
    }

    /// <summary>c.Name = value (Invoke for the child controls, Execute for the form).</summary>
    internal static class NameSetter
    {
        public static void Invoke(Control c, string value)
        {
            c.Name = value;
        }

        public static void Execute(Control c, string value)
        {
            c.Name = value;
        }
    }

    /// <summary>c.Visible = value (Invoke for the child controls and FrmMain.9's property grid, Execute for the form: Cancel hides it).</summary>
    internal static class Sentinel43
    {
        public static void Invoke(Control c, bool value)
        {
            c.Visible = value;
        }

        public static void Execute(Control c, bool value)
        {
            c.Visible = value;
        }
    }

    /// <summary>c.Controls.</summary>
    internal static class Sentinel113
    {
        public static Control.ControlCollection Invoke(Control c)
        {
            return c.Controls;
        }

        public static Control.ControlCollection Execute(Control c)
        {
            return c.Controls;
        }
    }

    /// <summary>c.ResumeLayout(performLayout).</summary>
    internal static class Sentinel22
    {
        public static void Invoke(Control c, bool performLayout)
        {
            c.ResumeLayout(performLayout);
        }

        public static void Execute(Control c, bool performLayout)
        {
            c.ResumeLayout(performLayout);
        }
    }
}

#pragma warning restore 1591
