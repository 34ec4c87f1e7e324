/*
 * Shows one product's price per box and per unit in two PriceDisplay controls, after adding a
 * price-list surcharge and taking off a percentage discount. Assigning RegistroActual reads the
 * surcharge for the current Lista and recomputes both displays, and assigning Bonificacion
 * recomputes them again, so Lista and ColorSetSkin should be set before the record. SmallScreen
 * switches between a tall layout showing both displays and a compact one where the U and C buttons
 * pick the display shown. NoExiste hides the labels and reveals a button whose click raises
 * NoExistClicked.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using SELTARIX.Mobile.Controls.Buttons;


namespace SELTARIX.Mobile
{
    public partial class PrecioUserControl : UserControl
    {
        

        private bool smallScreen;
        /// <summary>
        /// Whether the compact layout is showing the unit display; read by loadPropiedades to
        /// decide which label to bring back.
        /// </summary>
        private bool unitVisible;
        private RegistroProducto registroActual;
        private bool visiblenoexiste;
        private DisplayColorSet color;
        private ListType lista;
        /// <summary>
        /// Surcharge as a percentage of the box price; overwritten from the record by
        /// loadPropiedades for the four known list types.
        /// </summary>
        private double recargoLista;
        private string bonificacion;

       
        public bool SmallScreen
        { 
            get{return smallScreen;}
            set
            {
                smallScreen=value;
                setSmallScreen();
            }
        }

        public RegistroProducto RegistroActual
        {
            get
            {
                return registroActual;
            }
            set
            {
                registroActual = value;
                if (registroActual != null)
                {
                    // A null record is stored but leaves the displays as they were.
                    loadPropiedades();
                }
            }
        }

        public bool VisibleNoExiste
        {
            get
            {
                return visiblenoexiste;
            }
            set
            {
                visiblenoexiste = value;
                buttonNoExist1.Visible = visiblenoexiste;
            }
        }


        public DisplayColorSet ColorSetSkin
        {
            get
            { return color; }
            set
            {
                // Only stored; the price displays receive it on the next recompute.
                color = value;          
            }
        }

        public ListType Lista
        {
            get{return lista;}
            set{lista=value;}
        }

        public double RecargoLista
        {
            get{return recargoLista;}
            set{recargoLista=value;}
        }

        /// <summary>
        /// A blank value is stored as "0". A value that is not a number is not stored and leaves
        /// the display as it was; with no RegistroActual yet the value is kept for the next one.
        /// </summary>
        public string Bonificacion
        {
            get{return bonificacion;}
            set
            {
                string valor=value;
                if(valor.Trim()=="")
                {
                    valor="0";
                }
                try
                {
                    Convert.ToDouble(valor);
                    bonificacion=valor;
                    this.loadControles();
                }
                catch (Exception)
                {
                    
                }
            }
        }
        

        public PrecioUserControl()
        {
            InitializeComponent();
            // Starts the discount at zero so the first recompute has a number to convert.
            bonificacion="0";

        }

        private void setSmallScreen()
        {
            if(smallScreen)
            {
                ///Minibutton Small screen devices only
                this.btnCaja.Visible=true;
                this.btnUnidad.Visible=true;
                this.lblDisplayBox.Top=7;
                this.priceDisplayBox.Top=22;
                this.lblDisplayUnit.Top=7;
                this.priceDisplayUnit.Top=22;
                // Both displays share Top 22, so the control shrinks to 84 and only one is shown,
                // the unit display first.
                this.Height=84;
                this.setUnitVisible(true);
                
            }
            else
            {
                this.btnCaja.Visible=false;
                this.btnUnidad.Visible=false;
                this.lblDisplayBox.Top=7;
                this.priceDisplayBox.Top=22;
                this.lblDisplayUnit.Top=81;
                this.priceDisplayUnit.Top=96;
                // The unitVisible flag is left as it was; loadPropiedades ignores it outside small
                // mode.
                this.Height=161;
                this.lblDisplayBox.Visible=true;
                this.priceDisplayBox.Visible=true;
                this.lblDisplayUnit.Visible=true;
                this.priceDisplayUnit.Visible=true;

            }
        }

        private void setUnitVisible(bool state)
        {
            this.unitVisible=state;
            this.lblDisplayBox.Visible=!state;
            this.priceDisplayBox.Visible=!state;
            this.lblDisplayUnit.Visible=state;
            this.priceDisplayUnit.Visible=state;
        }

        private void loadPropiedades()
        {
            // In small mode only the label of the display shown comes back.
            this.lblDisplayBox.Visible=!(smallScreen && unitVisible);
            this.lblDisplayUnit.Visible=!smallScreen || unitVisible;
            // Hides the not-exist button left by a previous NoExiste call.
            this.VisibleNoExiste=false;
            // A list type other than these four keeps whatever RecargoLista held; General forces
            // no surcharge.
            if(this.lista==ListType.General)
            { recargoLista= 0; }
            if(this.lista==ListType.Lista1)
            { recargoLista=this.registroActual.Lista1; }
            if(this.lista==ListType.Lista2)
            { recargoLista=this.registroActual.Lista2; }
            if(this.lista==ListType.Lista3)
            { recargoLista=this.registroActual.Lista3; }

            this.loadControles();

        }

        

        private void loadControles()
        {
            this.priceDisplayBox.ColorSetSkin = color;
            this.priceDisplayUnit.ColorSetSkin = color;

            //Calcular valores parciales;
            
            double recargo=0;
            // Example: PrecioFinalBulto 100 and recargoLista 10 give recargo 100*10/100 = 10.
            if(this.recargoLista!=0)
            {
                 recargo= this.registroActual.PrecioFinalBulto*recargoLista/100;
            }


            double boni_bulto =Convert.ToDouble(this.bonificacion);
            double boni_parcial=0;
            double boni_unidad=0;
            
            // The discount is taken from the box price after the surcharge: with bonificacion 5
            // and 12 Unidades, boni_parcial = 110*5/100 = 5.5 and boni_unidad = (110/12)*5/100,
            // about 0.458.
            if(boni_bulto!=0)
            {
                boni_parcial=(this.registroActual.PrecioFinalBulto+recargo)*boni_bulto/100;
                boni_unidad=((this.registroActual.PrecioFinalBulto+recargo)/this.registroActual.Unidades)*boni_bulto/100;
            }

            // In the example the box display gets 100 + 10 - 5.5 = 104.5.
            this.priceDisplayBox.Value = this.registroActual.PrecioFinalBulto+recargo-boni_parcial;

            int units=1;
            string precioUnidad="";
            // When the item is not sold by unit, the unit display uses the whole box price less
            // the box discount, and the label shows the rounded per-unit figure.
            if(this.registroActual.VentaPorUnidad)
            {
                // Sold by unit, the unit display divides the discounted box price by Unidades,
                // 104.5/12, about 8.708, and the label reads Precio Unitario.
                units=this.registroActual.Unidades;
            }
            else
            {
                units=1;
            }
            
            priceDisplayUnit.Value = (this.registroActual.PrecioFinalBulto+recargo)/units-boni_parcial/units;
            if (this.registroActual.VentaPorUnidad == false)
            {
             // Not sold by unit, the example gives Math.Round(110/12 - 0.458, 2) = 8.71 for the
             // label, while the display above holds 104.5.
             precioUnidad = "$" + Math.Round(((this.registroActual.PrecioFinalBulto+recargo) / this.registroActual.Unidades-boni_unidad), 2).ToString();
             this.lblDisplayUnit.Text = ("$ Unidad: "+precioUnidad.Trim());
            }
            else
            {
                this.lblDisplayUnit.Text = ("Precio Unitario");

            }
            // The box label states Unidades whether or not the item is sold by unit.
            this.lblDisplayBox.Text = "Precio x Caja (" + this.registroActual.Unidades.ToString() + " Unidades) ";
            this.lblCodigo.Text=this.registroActual.Rub_cod;
 
        }


        /// <summary>
        /// Rounds to two decimals with a dollar-sign prefix, so 8.7083 becomes $ 8.71.
        /// </summary>
        private string formatNumber(double nn)
        {
            return "$ "+Math.Round(nn,2).ToString();
        }

        public void NoExiste(ref MobileConfig cfg)
        {
            // Shows the message through the passed configuration before changing the display; the
            // parameterless overload skips the message.
            cfg.Messagebox("NO EXISTE");
            this.setNoExisteValues();
        }
        
        public void NoExiste()
        {
            this.setNoExisteValues();
        }

        /// <summary>
        /// Hides the labels, clears the code and shows the not-exist button, but the price displays
        /// keep their last values.
        /// </summary>
        private void setNoExisteValues()
        {
            this.lblDisplayBox.Visible=false;
            this.lblDisplayUnit.Visible=false;
            this.lblCodigo.Text="";
            this.VisibleNoExiste=true;

        }

        private void buttonNoExist1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // The not-exist button's click is passed on as this control's NoExistClicked event.
            this.noexistclicked();
        }


        #region Eventos Controles

        /// <summary>
        /// Holds the subscribers added through NoExistClicked's custom add and remove accessors.
        /// </summary>
        private ButtonNoExistClickEventhandler noExistClickedHandler;
        public event ButtonNoExistClickEventhandler NoExistClicked
        {
            add
            {
                noExistClickedHandler+=value;
            }
            remove
            {
                noExistClickedHandler -= value;
            }
        }

        private void noexistclicked()
        {
            // With no subscribers the click is ignored.
            if(noExistClickedHandler!=null)
            {
                noExistClickedHandler(this,new ButtonNoExistClickedEventArgs());
            }
        }

        

        #endregion

        private void PrecioUserControl_LostFocus(object sender, EventArgs e)
        {

        }

        private void btnUnidad_Click(object sender, EventArgs e)
        {
            // The U and C buttons are visible only in small mode, where they switch between the
            // unit and box displays.
            this.setUnitVisible(true);
        }

        private void btnCaja_Click(object sender, EventArgs e)
        {
            this.setUnitVisible(false);
        }

        /// <summary>
        /// Signature for NoExistClicked handlers; it is nested in PrecioUserControl, so outside
        /// code names it through the class.
        /// </summary>
        public delegate void ButtonNoExistClickEventhandler(object sender, ButtonNoExistClickedEventArgs e);
    
    }

    /// <summary>
    /// Carries no data; NoExistClicked only signals that the not-exist button was clicked.
    /// </summary>
    public class ButtonNoExistClickedEventArgs : EventArgs
    {
        
        public ButtonNoExistClickedEventArgs()
        {
            
        }
    }
}
