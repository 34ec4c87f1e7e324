/*
 * Event data carrying the new edit-mode state, fixed at construction and exposed read-only as
 * EditMode.
 */
using System;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public class EditModeChangedEventArgs : EventArgs
    {
        private bool editMode;
        public bool EditMode
        {
            get{return editMode;}    
        }

        public EditModeChangedEventArgs(bool state)
        {
            editMode=state;
        }
    }
}
