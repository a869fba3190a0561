using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EvvaVia.Tests.Program
{
    /// <summary>
    /// Answers the modal windows a command opens under Mono: a file dialog gets the file name and
    /// its Open/Save button; a message box is closed and its text kept in Message.
    /// </summary>
    internal sealed class ModalAnswer : IDisposable
    {
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly Timer timer = new Timer { Interval = 200 };

        public string Message;

        public ModalAnswer(FileDialog dialog, string fileName)
        {
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is FrmMain));
                FieldInfo text = top == null ? null : top.GetType().GetField("msgbox_text", Instance);
                if (text != null)
                {
                    Message = (string)text.GetValue(top);
                    top.Close();
                }
                else if (top != null && dialog != null)
                {
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Instance).GetValue(dialog)).Text = fileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Instance).GetValue(dialog)).PerformClick();
                    dialog = null;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
