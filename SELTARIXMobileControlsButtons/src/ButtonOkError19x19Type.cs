/*
 * Three-member enumeration: Ok is zero, Error one, Nothing two.
 */
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public enum ButtonOkError19x19Type { Ok, Error, Nothing }

}
