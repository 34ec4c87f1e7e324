/*
 * Event data that carries the DataRow which became active, set at construction and exposed
 * read-only through Row.
 */
using System;
using System.Data;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public class ActiveRowChangedEventArgs : EventArgs
    {
        private DataRow row;
        public DataRow Row
        {
            get{return row;}    
        }

        public ActiveRowChangedEventArgs(DataRow dr)
        {
            row=dr;
        }

    }
}
