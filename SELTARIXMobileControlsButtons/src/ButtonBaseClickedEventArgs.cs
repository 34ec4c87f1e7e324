/*
 * Empty EventArgs subclass that adds no members to its base type.
 */
using System;
using System.Windows.Forms;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public class ButtonBaseClickedEventArgs : EventArgs { }
}
