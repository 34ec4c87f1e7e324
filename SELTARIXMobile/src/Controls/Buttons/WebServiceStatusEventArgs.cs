/*
 * Event data carrying a VDWebServiceStatus value, fixed at construction and exposed read-only
 * through Status.
 */
using System;


namespace SELTARIX.Mobile.Controls.Buttons
{
    public class WebServiceStatusEventArgs : EventArgs
    {
        VDWebServiceStatus stat;
        public VDWebServiceStatus Status
        {
            get{return stat;}    
        }
        public WebServiceStatusEventArgs(VDWebServiceStatus status)
        {
            stat=status;
        }

    }
}
