/*
 * An 18-by-18 button built on ButtonBaseXx18 that records a ButtonXx18Type. Both constructors set
 * alto and ancho to 18. The typed constructor and every ButtonType assignment run setImage, which
 * switches on the stored type.
 */
namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class ButtonXx18 : ButtonBaseXx18
    {
        /// <summary>
        /// The typed constructor writes this field directly, bypassing the ButtonType setter.
        /// </summary>
        private ButtonXx18Type btype;
        public ButtonXx18Type ButtonType { get { return btype; } set { btype = value; setImage(); } }

        public ButtonXx18()
        {
            InitializeComponent();
            alto = 18;
            ancho = 18;

        }

        public ButtonXx18(ButtonXx18Type bt)
        {
            InitializeComponent();
            alto = 18;
            ancho = 18;
            btype = bt;
            setImage();
        }

        private void setImage()
        {
            switch (btype)
            {
                case ButtonXx18Type._a:                    
                    break;
                case ButtonXx18Type._b:                    
                    break;
                case ButtonXx18Type._c:

                    break;


            }
        }
    }
}
