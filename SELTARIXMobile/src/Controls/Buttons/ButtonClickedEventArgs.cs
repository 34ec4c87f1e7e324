/*
 * Event data with no fields, so a handler learns only that the event fired.
 */
using System;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public class ButtonClickedEventArgs : EventArgs
    {
        public ButtonClickedEventArgs()
        {
            
        }
    }
}
