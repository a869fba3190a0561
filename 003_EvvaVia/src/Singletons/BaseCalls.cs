#pragma warning disable 1591

// Wrappers that stand for a call of the base class's implementation (base.Dispose, base.OnLoad,
// base.OnMouseEnter, base.OnVisibleChanged, base.OnPaint). A static class cannot write "base.",
// and these members are protected, so the wrappers call the base implementation non-virtually
// through BaseMethod; a plain virtual call would come back into the override and never end.
namespace Singletons
{
    using System;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Windows.Forms;


    /// <summary>
    /// Calls the implementation of a protected instance method that "base." would reach from the
    /// given class: the one visible in its base class, called with IL "call", not "callvirt".
    /// </summary>
    internal static class BaseMethod
    {
        public static void Invoke<T>(Type caller, object target, string name, T argument)
        {
            MethodInfo method = caller.BaseType.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(T) }, null);
            DynamicMethod call = new DynamicMethod(name, null, new Type[] { typeof(object), typeof(T) }, method.DeclaringType, true);
            ILGenerator il = call.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, method);
            il.Emit(OpCodes.Ret);
            ((Action<object, T>)call.CreateDelegate(typeof(Action<object, T>)))(target, argument);
        }
    }

    /// <summary>base.Dispose(disposing), from FrmMoveShapes.</summary>
    internal static class SingletonHolder10
    {
        public static void Execute(EvvaVia.FrmMoveShapes form, bool disposing)
        {
            BaseMethod.Invoke(typeof(EvvaVia.FrmMoveShapes), form, "Dispose", disposing);
        }
    }

    /// <summary>base.OnLoad(e), from FrmMoveShapes.</summary>
    internal static class LoadBehavior
    {
        public static void Execute(EvvaVia.FrmMoveShapes form, EventArgs e)
        {
            BaseMethod.Invoke(typeof(EvvaVia.FrmMoveShapes), form, "OnLoad", e);
        }
    }

    /// <summary>base.OnMouseEnter(e), from FrmMoveShapes.</summary>
    internal static class BaseOnMouseEnter
    {
        public static void Execute(EvvaVia.FrmMoveShapes form, EventArgs e)
        {
            BaseMethod.Invoke(typeof(EvvaVia.FrmMoveShapes), form, "OnMouseEnter", e);
        }
    }

    /// <summary>base.OnVisibleChanged(e), from FrmMoveShapes.</summary>
    internal static class SingletonHolder1083
    {
        public static void Execute(EvvaVia.FrmMoveShapes form, EventArgs e)
        {
            BaseMethod.Invoke(typeof(EvvaVia.FrmMoveShapes), form, "OnVisibleChanged", e);
        }
    }

    /// <summary>base.OnPaint(e), from PlotControl.</summary>
    internal static class BackgroundPainter
    {
        public static void Paint(PlotControl control, PaintEventArgs e)
        {
            BaseMethod.Invoke(typeof(PlotControl), control, "OnPaint", e);
        }
    }
}

#pragma warning restore 1591
