/*
 * Enumeration of four members, Ok through Stop, implicitly numbered zero to three.
 */
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public enum ButtonButton75x35Type { Ok, Cancel, Play, Stop }
}
