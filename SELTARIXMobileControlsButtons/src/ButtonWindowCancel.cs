/*
 * A ButtonBase fixed at 75 by 35 showing cancel images: red normally, blue while pressed, and grey
 * when disabled.
 */
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class ButtonWindowCancel : ButtonBase
    {
        public ButtonWindowCancel() : base() 
        {
            InitializeComponent();
            ReDrawButton(Resources.btn_cancel_red, Resources.btn_cancel_blue, Resources.btn_cancel_grey, 75, 35);
        }
    }
}
