using EvvaViadll.UI;

namespace EvvaViadll
{
    /// <summary>Edit state commands of a canvas.</summary>
    public static class CadStatus
    {
        /// <summary>Ends any drawing in progress, drops the selection and returns to Select.</summary>
        public static void ClearCurrentState(CadControl control)
        {
            control.ClearCurrentState();
        }

        public static void Undo(CadControl control)
        {
            control.Undo();
        }

        public static void Redo(CadControl control)
        {
            control.Redo();
        }

        public static void DeleteSelection(CadControl control)
        {
            control.DeleteSelected();
        }
    }
}
