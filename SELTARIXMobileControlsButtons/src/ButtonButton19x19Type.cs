/*
 * Enumeration of four members, implicitly numbered zero through three.
 */
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public enum ButtonButton19x19Type { Primero, Anterior, Siguiente, Ultimo }
}
