using System;
using System.Windows.Forms;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Envia teclas al control que tiene el foco, como si se hubieran pulsado.
    /// </summary>
    public class SystemKeys
    {
        /// <summary>
        /// Virtual-key code of Backspace.
        /// </summary>
        private const byte VK_BACK = 8;

        /// <summary>
        /// Acts on the focused control as the key would. The key is queued, the way the device's
        /// keybd_event did: it is handled after the message being processed, so a Backspace sent
        /// from a KeyPress handler removes the character that KeyPress lets through. Only the codes
        /// the program sends are mapped; any other code throws.
        /// </summary>
        /// <remarks>
        /// SendKeys is not used: under Mono it sends to the X11 active window, and with no window
        /// manager (Xvfb, a kiosk session) there is none and the key is lost.
        /// </remarks>
        public static void SendKey(byte key)
        {
            switch (key)
            {
                case VK_BACK:
                    TextBoxBase texto = controlConFoco() as TextBoxBase;
                    if (texto != null)
                    {
                        texto.BeginInvoke(new MethodInvoker(delegate { borrarAtras(texto); }));
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("key", key, "Tecla no soportada");
            }
        }

        /// <summary>
        /// Backspace in a text box: deletes the selection, or else the character before the caret
        /// (a line break counts as one).
        /// </summary>
        private static void borrarAtras(TextBoxBase texto)
        {
            if (texto.IsDisposed || texto.ReadOnly) { return; }
            if (texto.SelectionLength == 0)
            {
                int pos = texto.SelectionStart;
                if (pos == 0) { return; }
                int largo = (pos >= 2 && texto.Text.Substring(pos - 2, 2) == "\r\n") ? 2 : 1;
                texto.Select(pos - largo, largo);
            }
            texto.SelectedText = string.Empty;
        }

        /// <summary>
        /// The focused control of the active form, or of any open form when none is active.
        /// </summary>
        private static Control controlConFoco()
        {
            if (Form.ActiveForm != null)
            {
                Control c = buscarFoco(Form.ActiveForm);
                if (c != null) { return c; }
            }
            foreach (Form f in Application.OpenForms)
            {
                Control c = buscarFoco(f);
                if (c != null) { return c; }
            }
            return null;
        }

        private static Control buscarFoco(Control c)
        {
            if (c.Focused) { return c; }
            foreach (Control hijo in c.Controls)
            {
                if (hijo.ContainsFocus) { return buscarFoco(hijo); }
            }
            return null;
        }
    }
}
