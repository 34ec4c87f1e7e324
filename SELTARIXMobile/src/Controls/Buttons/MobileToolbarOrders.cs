/*
 * Implements a toolbar for the orders document: nine 26x21 buttons in one row, with the list and
 * tree buttons stacked on the same spot at the left. Clicks on the list or tree button change the
 * stored view state, update which buttons are shown or enabled through refreshButtons, and then
 * raise ViewStatusChanged with the new state. The other seven buttons each pass the clicked button
 * to onButtonClick, which raises ButtonClick with an argument that carries only that button's
 * ButtonType. Setting ViewState from code updates the buttons but raises no event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;

namespace SELTARIX.Mobile.Controls.Buttons
{
    /// <summary>
    /// Control usado como toolbar para el documento de Pedidos.
    /// </summary>
    public class MobileToolbarOrders : System.Windows.Forms.UserControl
    {
        #region Attributes ####################################################################################
        // Store the state of the control.
        private ToolBarOrdersState estado;
        // Store the delegate.
        private ViewStatusChangedEventhandler viewStatusChangedEventhandler;
        /// <summary>
        /// Backs the ButtonClick event. It stays null until a handler subscribes, so every raise
        /// checks it first.
        /// </summary>
        private ButtonClickEventhandler eventhandler;
        #endregion

        #region Properties ####################################################################################
        /// <summary>
        /// Propiedad que almacena el estado del control(representa si la vista es de lista o de arbol).
        /// </summary>
        public ToolBarOrdersState ViewState
        {
            // Only refreshButtons runs here, so a value set from code never raises
            // ViewStatusChanged; listeners hear only about changes made by clicking the list or
            // tree button.
            set{
                this.estado = value;
                this.refreshButtons();
            }
            get{
                return this.estado;
            }
        }

        #endregion

        #region Events ########################################################################################
        /// <summary>
        /// Handlers receive this toolbar as sender and read the new view from e.Mode.
        /// </summary>
        public delegate void ViewStatusChangedEventhandler(object sender, ViewStatusChangedEventArgs e);

        /// <summary>
        /// Sender is always this toolbar, not the button that was pressed; that button is known
        /// only through e.ButtonType.
        /// </summary>
        public delegate void ButtonClickEventhandler(object sender, ButtonClickEventArgs e);
        

        /// <summary>
        /// Explicit add/remove keep the handlers in a private field, so only this class can raise
        /// the event.
        /// </summary>
        public event ViewStatusChangedEventhandler ViewStatusChanged
        {
            add
            {
                viewStatusChangedEventhandler += value;
            }
            remove
            {
                viewStatusChangedEventhandler -= value;
            }
        }

        /// <summary>
        /// Raised for every button except the list and tree buttons, which report through
        /// ViewStatusChanged instead.
        /// </summary>
        public event ButtonClickEventhandler ButtonClick
        {
            add
            {
                eventhandler += value;
            }
            remove
            {
                eventhandler -= value;
            }
        }

        #endregion
        #region Events Trigger #################################################################################
        /// <summary>
        /// Sends the current estado, so it must be called after estado is updated.
        /// </summary>
        private void onViewStatusChanged()
        {
            // With no subscribers nothing is raised, but the state and the buttons have already
            // changed.
            if (viewStatusChangedEventhandler != null)
            {
                viewStatusChangedEventhandler(this, new ViewStatusChangedEventArgs(this.estado));
            }
        }

        /// <summary>
        /// The argument must be a Button26x21, because ButtonClickEventArgs casts it to read its
        /// ButtonType.
        /// </summary>
        private void onButtonClick(object btn)
        {
            if (eventhandler != null)
            {
                // The button is consumed here; ButtonClickEventArgs keeps only its ButtonType, so
                // subscribers cannot reach the control itself.
                eventhandler(this, new ButtonClickEventArgs(btn));
            }
        }

        #endregion

        #region Designer generated code ########################################################################
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonBuscar;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonCerrar;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonLista;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonArbol;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonx1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonx6;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonxC;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonRetraer;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonExpandir;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The designer places the row left to right as Lista 0, Expandir 32, Retraer 57, Buscar
        /// 90, xC 122, x6 147, x1 172, Cerrar 214; Cerrar ends at 214 + 26 = 240, the full control
        /// width.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileToolbarOrders));
            this.buttonLista = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonCerrar = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonBuscar = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonArbol = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonx1 = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonx6 = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonxC = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonRetraer = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonExpandir = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.SuspendLayout();
            // 
            // buttonLista
            // 
            this.buttonLista.BackColor = System.Drawing.Color.White;
            this.buttonLista.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Lista;
            this.buttonLista.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonLista.ImageDisabled")));
            this.buttonLista.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonLista.ImageDown")));
            this.buttonLista.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonLista.ImageNormal")));
            this.buttonLista.Location = new System.Drawing.Point(0, 0);
            this.buttonLista.Name = "buttonLista";
            this.buttonLista.Size = new System.Drawing.Size(26, 21);
            this.buttonLista.TabIndex = 3;
            this.buttonLista.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonLista_ButtonClick);

            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.Color.White;
            this.buttonCerrar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Cerrar;
            this.buttonCerrar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonCerrar.ImageDisabled")));
            this.buttonCerrar.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonCerrar.ImageDown")));
            this.buttonCerrar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonCerrar.ImageNormal")));
            this.buttonCerrar.Location = new System.Drawing.Point(214, 0);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(26, 21);
            this.buttonCerrar.TabIndex = 1;
            this.buttonCerrar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonCerrar_ButtonClick);
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.BackColor = System.Drawing.Color.White;
            this.buttonBuscar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Buscar;
            this.buttonBuscar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageDisabled")));
            this.buttonBuscar.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageDown")));
            this.buttonBuscar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageNormal")));
            this.buttonBuscar.Location = new System.Drawing.Point(90, 0);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(26, 21);
            this.buttonBuscar.TabIndex = 0;
            this.buttonBuscar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonBuscar_ButtonClick);

            // 
            // buttonArbol
            //             
            this.buttonArbol.BackColor = System.Drawing.Color.White;
            this.buttonArbol.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Arbol;
            this.buttonArbol.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonArbol.ImageDisabled")));
            this.buttonArbol.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonArbol.ImageDown")));
            this.buttonArbol.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonArbol.ImageNormal")));
            this.buttonArbol.Location = new System.Drawing.Point(0, 20);
            this.buttonArbol.Name = "buttonArbol";
            this.buttonArbol.Size = new System.Drawing.Size(26, 21);
            this.buttonArbol.TabIndex = 4;
            this.buttonArbol.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonArbol_ButtonClick);
            // 
            // buttonx1
            //             
            this.buttonx1.BackColor = System.Drawing.Color.White;
            this.buttonx1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.x1;
            this.buttonx1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonx1.ImageDisabled")));
            this.buttonx1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonx1.ImageDown")));
            this.buttonx1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonx1.ImageNormal")));
            this.buttonx1.Location = new System.Drawing.Point(172, 0);
            this.buttonx1.Name = "buttonx1";
            this.buttonx1.Size = new System.Drawing.Size(26, 21);
            this.buttonx1.TabIndex = 5;
            this.buttonx1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonx1_ButtonClick);
            // 
            // buttonx6
            // 
            this.buttonx6.BackColor = System.Drawing.Color.White;
            this.buttonx6.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.x6;
            this.buttonx6.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonx6.ImageDisabled")));
            this.buttonx6.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonx6.ImageDown")));
            this.buttonx6.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonx6.ImageNormal")));
            this.buttonx6.Location = new System.Drawing.Point(147, 0);
            this.buttonx6.Name = "buttonx6";
            this.buttonx6.Size = new System.Drawing.Size(26, 21);
            this.buttonx6.TabIndex = 6;
            this.buttonx6.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonx6_ButtonClick);
            // 
            // buttonxC
            // 
            this.buttonxC.BackColor = System.Drawing.Color.White;
            this.buttonxC.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.xC;
            this.buttonxC.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonxC.ImageDisabled")));
            this.buttonxC.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonxC.ImageDown")));
            this.buttonxC.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonxC.ImageNormal")));
            this.buttonxC.Location = new System.Drawing.Point(122, 0);
            this.buttonxC.Name = "buttonxC";
            this.buttonxC.Size = new System.Drawing.Size(26, 21);
            this.buttonxC.TabIndex = 7;
            this.buttonxC.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonxC_ButtonClick);
            // 
            // buttonRetraer
            // 
            this.buttonRetraer.BackColor = System.Drawing.Color.White;
            this.buttonRetraer.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Restar;
            this.buttonRetraer.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonRetraer.ImageDisabled")));
            this.buttonRetraer.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonRetraer.ImageDown")));
            this.buttonRetraer.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonRetraer.ImageNormal")));
            this.buttonRetraer.Location = new System.Drawing.Point(57, 0);
            this.buttonRetraer.Name = "buttonRetraer";
            this.buttonRetraer.Size = new System.Drawing.Size(26, 21);
            this.buttonRetraer.TabIndex = 8;
            this.buttonRetraer.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonRetraer_ButtonClick);
            // 
            // buttonExpandir
            // 
            this.buttonExpandir.BackColor = System.Drawing.Color.White;
            this.buttonExpandir.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Agregar;
            this.buttonExpandir.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonExpandir.ImageDisabled")));
            this.buttonExpandir.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonExpandir.ImageDown")));
            this.buttonExpandir.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonExpandir.ImageNormal")));
            this.buttonExpandir.Location = new System.Drawing.Point(32, 0);
            this.buttonExpandir.Name = "buttonExpandir";
            this.buttonExpandir.Size = new System.Drawing.Size(26, 21);
            this.buttonExpandir.TabIndex = 9;
            this.buttonExpandir.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonExpandir_ButtonClick);
            // 
            // MobileToolbarOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonExpandir);
            this.Controls.Add(this.buttonRetraer);
            this.Controls.Add(this.buttonxC);
            this.Controls.Add(this.buttonx6);
            this.Controls.Add(this.buttonx1);
            this.Controls.Add(this.buttonArbol);
            this.Controls.Add(this.buttonLista);
            this.Controls.Add(this.buttonCerrar);
            this.Controls.Add(this.buttonBuscar);
            this.Name = "MobileToolbarOrders";
            this.Size = new System.Drawing.Size(240, 61);
            this.ResumeLayout(false);

        }
        #endregion


        #region Constructor ################################################################################
        /// <summary>
        /// The designer puts buttonArbol at y=20. Here every button is moved to y=0, so buttonArbol
        /// and buttonLista share position (0,0) and refreshButtons shows only one of them.
        /// </summary>
        public MobileToolbarOrders()
        {
            InitializeComponent();
            this.buttonArbol.Top = 0;
            this.buttonBuscar.Top = 0;
            this.buttonCerrar.Top = 0;
            this.buttonExpandir.Top = 0;
            this.buttonLista.Top = 0;
            this.buttonRetraer.Top = 0;
            this.buttonx1.Top = 0;
            this.buttonx6.Top = 0;
            this.buttonxC.Top = 0;
            // Starts in tree view, so the list button is visible and expand/collapse are enabled.
            estado = ToolBarOrdersState.TreeView;
            // Without this call every button would keep its designer state, so both the list and
            // tree buttons would be visible on top of each other at (0,0).
            this.refreshButtons();
        }
        #endregion

        #region Controls Events ############################################################################
        /// <summary>
        /// After this click the list button hides and the tree button appears in its place,
        /// offering the way back.
        /// </summary>
        private void buttonLista_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // State is set and the buttons refreshed before the event is raised, so handlers see
            // the toolbar already in the new view.
            estado = ToolBarOrdersState.ListView;
            refreshButtons();
            onViewStatusChanged();
        }
        /// <summary>
        /// Mirror of the list handler: the tree button hides, the list button returns, and expand
        /// and collapse are enabled again.
        /// </summary>
        private void buttonArbol_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            estado = ToolBarOrdersState.TreeView;
            refreshButtons();
            onViewStatusChanged();
        }

        /// <summary>
        /// The visible button is always the one that switches to the other view. Expand and
        /// collapse are enabled only in tree view; in list view they are disabled.
        /// </summary>
        private void refreshButtons()
        {
            // Only ListView takes this branch; TreeView and any other value of ToolBarOrdersState
            // fall through to the tree-view layout.
            if (estado == ToolBarOrdersState.ListView)
            {
                this.buttonArbol.Visible = true;
                this.buttonLista.Visible = false;
                this.buttonRetraer.Enabled = false;
                this.buttonExpandir.Enabled = false;
            }
            else
            {
                this.buttonArbol.Visible = false;
                this.buttonLista.Visible = true;
                this.buttonRetraer.Enabled = true;
                this.buttonExpandir.Enabled = true;
            }
        }

        /// <summary>
        /// All other buttons forward the clicked button itself. Subscribers tell them apart only by
        /// ButtonClickEventArgs.ButtonType.
        /// </summary>
        private void buttonExpandir_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // This button is built with ButtonType Agregar, so subscribers see Agregar rather than
            // a type named after expanding.
            this.onButtonClick(sender);
        }

        private void buttonRetraer_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // This button's ButtonType is Restar, which is what subscribers receive when it is
            // pressed.
            this.onButtonClick(sender);
        }

        private void buttonBuscar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
             // Raises ButtonClick with ButtonType Buscar, in either view.
             this.onButtonClick(sender);      
        }

        private void buttonxC_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.onButtonClick(sender);
        }

        private void buttonx6_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.onButtonClick(sender);
        }

        private void buttonx1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.onButtonClick(sender);        
        }

        private void buttonCerrar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Raises ButtonClick with ButtonType Cerrar; the toolbar takes no action of its own on
            // close.
            this.onButtonClick(sender);
        }
        #endregion
    }

    #region EventArgs ##################################################################################
    /// <summary>
    /// Holds the view that was active when the event was raised. Reading ViewState later may give a
    /// different value.
    /// </summary>
    public class ViewStatusChangedEventArgs:System.EventArgs{
        /// <summary>
        /// Set once in the constructor; the class has no setter.
        /// </summary>
        private ToolBarOrdersState mode;
        public ToolBarOrdersState Mode{
            get{
                return this.mode;
            }
        }

        public ViewStatusChangedEventArgs(ToolBarOrdersState state)
        {
            this.mode = state;
        }

    }

    public class ButtonClickEventArgs : System.EventArgs
    {
        private ButtonButton26x21Type buttonType;
        public ButtonButton26x21Type ButtonType
        {
            get
            {
                return buttonType;
            }
        }

        /// <summary>
        /// Throws InvalidCastException if sender is not a Button26x21, and NullReferenceException
        /// if it is null.
        /// </summary>
        public ButtonClickEventArgs(object sender)
        {
            this.buttonType =((Button26x21)sender).ButtonType;            
        }
    }

    #endregion
}
