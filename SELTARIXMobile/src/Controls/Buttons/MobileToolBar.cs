/*
 * A browse-and-edit toolbar that loads a named table through the database object, keeps a
 * zero-based index into its rows as the active row, and turns each button press into an event for
 * the host form. LoadParentForm picks a layout from the form's name, and InitData stores the
 * database and config, shrinks the bar to one strip and loads the rows. Navigation handlers move
 * activeRecordIndex, let RefreshRowScroll redraw the counter and arrows, then call
 * setActiveRecord, which loads the row, reloads its item rows for Pedido and raises
 * ActiveRowChanged. Entering or leaving edit mode flips the host's editable TextBoxes and
 * LabelData controls, reruns refreshButtons and raises EditModeChanged. The fields editMode,
 * newMode, activeRecordIndex and table are shared by all of these paths, so changing one without
 * the matching refresh leaves the buttons out of step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using SELTARIX.Mobile;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile.Controls.Buttons
{
    /// <summary>
    /// Toolbar hosted on a sales form. It switches the form between browsing and editing, pages
    /// through the rows of Table, keeps Edit and Delete in step with the active row, and raises one
    /// event per button so the form does the actual work. InitData must be called before any data
    /// or navigation button is used.
    /// </summary>
    public class MobileToolBar : UserControl
    {
        /// <summary>
        /// The form type picks the button layout in initbuttontoolbar. Only Pedido, Cliente and
        /// Configuracion have a layout there; the other values leave the buttons as they are.
        /// </summary>
        public enum FormTypes { Principal, Configuracion, Actualizacion, Pedido, Cobro, Cliente };

        // Nueva forma de llamar low eventos
        public delegate void ActiveRowChangedEventhandler(object sender, ActiveRowChangedEventArgs e);
        /// <summary>
        /// The button delegates all share one signature, and every raise in this class builds
        /// ButtonClickedEventArgs with no arguments, so a handler knows which button fired only
        /// from the event it subscribed to.
        /// </summary>
        public delegate void ButtonAnteriorClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonAsistenteClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonCancelClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonCloseClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonConfigClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonEditClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonEliminarClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonKeyClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonMinimizeClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonNewClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonPrecioClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonPrimeroClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonSaveClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonSiguienteClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonSyncClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonUltimoClickedEventhandler(object sender, ButtonClickedEventArgs e);
        public delegate void ButtonWebServiceClickedEventhandler(object sender, ButtonClickedEventArgs e);
        /// <summary>
        /// The argument is built from the editMode field after the toolbar has finished switching
        /// modes.
        /// </summary>
        public delegate void EditModeChangedEventhandler(object sender, EditModeChangedEventArgs e);
        /// <summary>
        /// The argument carries OnLine or OffLine, chosen in webServiceStatus from the result of
        /// the service check.
        /// </summary>
        public delegate void WebServiceStatusChangedEventhandler(object sender, WebServiceStatusEventArgs e);

        #region Overrides

        /// <summary>
        /// Releases the designer container, which owns the input panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposal runs whether or not disposing is true; only the designer container
            // is guarded by the flag.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout on a 240 by 202 surface. Several buttons are placed on lower rows here
        /// (Save and Cancel at 34, Precio at 31, Minimizar at 63), but initButtons later moves them
        /// all to the top row. buttonSync1 and buttonWebService share the same x position of 26.
        /// The InputPanel is created inside components, which is why Dispose releases it through
        /// that container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileToolBar));
            this.buttonKeyboard1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonClose1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonConfig1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonSync1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.buttonEdit1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonNew1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonSave1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonCancel1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.lblScroll = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.buttonCalc1 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonWebService = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonEliminar = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonAsistente = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonPrimero = new SELTARIX.Mobile.Controls.Buttons.Button19x19();
            this.buttonAnterior = new SELTARIX.Mobile.Controls.Buttons.Button19x19();
            this.buttonSiguiente = new SELTARIX.Mobile.Controls.Buttons.Button19x19();
            this.buttonUltimo = new SELTARIX.Mobile.Controls.Buttons.Button19x19();
            this.buttonPrecio = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.buttonMinimizar = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.SuspendLayout();
            // 
            // buttonKeyboard1
            // 
            this.buttonKeyboard1.BackColor = System.Drawing.Color.White;
            this.buttonKeyboard1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Teclado;
            this.buttonKeyboard1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonKeyboard1.ImageDisabled")));
            this.buttonKeyboard1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonKeyboard1.ImageDown")));
            this.buttonKeyboard1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonKeyboard1.ImageNormal")));
            this.buttonKeyboard1.Location = new System.Drawing.Point(52, 0);
            this.buttonKeyboard1.Name = "buttonKeyboard1";
            this.buttonKeyboard1.Size = new System.Drawing.Size(26, 26);
            this.buttonKeyboard1.TabIndex = 2;
            this.buttonKeyboard1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonKeyboard1_ButtonClick);
            // 
            // buttonClose1
            // 
            this.buttonClose1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose1.BackColor = System.Drawing.Color.White;
            this.buttonClose1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Cerrar;
            this.buttonClose1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonClose1.ImageDisabled")));
            this.buttonClose1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonClose1.ImageDown")));
            this.buttonClose1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonClose1.ImageNormal")));
            this.buttonClose1.Location = new System.Drawing.Point(214, 0);
            this.buttonClose1.Name = "buttonClose1";
            this.buttonClose1.Size = new System.Drawing.Size(26, 26);
            this.buttonClose1.TabIndex = 1;
            this.buttonClose1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonClose1_ButtonClick);
            // 
            // buttonConfig1
            // 
            this.buttonConfig1.BackColor = System.Drawing.Color.White;
            this.buttonConfig1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Configuracion;
            this.buttonConfig1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonConfig1.ImageDisabled")));
            this.buttonConfig1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonConfig1.ImageDown")));
            this.buttonConfig1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonConfig1.ImageNormal")));
            this.buttonConfig1.Location = new System.Drawing.Point(0, 0);
            this.buttonConfig1.Name = "buttonConfig1";
            this.buttonConfig1.Size = new System.Drawing.Size(26, 26);
            this.buttonConfig1.TabIndex = 3;
            this.buttonConfig1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonConfig1_ButtonClick);
            // 
            // buttonSync1
            // 
            this.buttonSync1.BackColor = System.Drawing.Color.White;
            this.buttonSync1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Sincronizar;
            this.buttonSync1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonSync1.ImageDisabled")));
            this.buttonSync1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonSync1.ImageDown")));
            this.buttonSync1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonSync1.ImageNormal")));
            this.buttonSync1.Location = new System.Drawing.Point(26, 0);
            this.buttonSync1.Name = "buttonSync1";
            this.buttonSync1.Size = new System.Drawing.Size(26, 26);
            this.buttonSync1.TabIndex = 4;
            this.buttonSync1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonSync1_ButtonClick);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.BackColor = System.Drawing.Color.White;
            this.buttonEdit1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Editar;
            this.buttonEdit1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonEdit1.ImageDisabled")));
            this.buttonEdit1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonEdit1.ImageDown")));
            this.buttonEdit1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonEdit1.ImageNormal")));
            this.buttonEdit1.Location = new System.Drawing.Point(130, 0);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Size = new System.Drawing.Size(26, 26);
            this.buttonEdit1.TabIndex = 5;
            this.buttonEdit1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonEdit1_ButtonClick);
            // 
            // buttonNew1
            // 
            this.buttonNew1.BackColor = System.Drawing.Color.White;
            this.buttonNew1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Nuevo;
            this.buttonNew1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonNew1.ImageDisabled")));
            this.buttonNew1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonNew1.ImageDown")));
            this.buttonNew1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonNew1.ImageNormal")));
            this.buttonNew1.Location = new System.Drawing.Point(104, 0);
            this.buttonNew1.Name = "buttonNew1";
            this.buttonNew1.Size = new System.Drawing.Size(26, 26);
            this.buttonNew1.TabIndex = 6;
            this.buttonNew1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonNew1_ButtonClick);
            // 
            // buttonSave1
            // 
            this.buttonSave1.BackColor = System.Drawing.Color.White;
            this.buttonSave1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Guardar;
            this.buttonSave1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonSave1.ImageDisabled")));
            this.buttonSave1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonSave1.ImageDown")));
            this.buttonSave1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonSave1.ImageNormal")));
            this.buttonSave1.Location = new System.Drawing.Point(104, 34);
            this.buttonSave1.Name = "buttonSave1";
            this.buttonSave1.Size = new System.Drawing.Size(26, 26);
            this.buttonSave1.TabIndex = 7;
            this.buttonSave1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonSave1_ButtonClick);
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.BackColor = System.Drawing.Color.White;
            this.buttonCancel1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Cancelar;
            this.buttonCancel1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.ImageDisabled")));
            this.buttonCancel1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.ImageDown")));
            this.buttonCancel1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.ImageNormal")));
            this.buttonCancel1.Location = new System.Drawing.Point(130, 34);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(26, 26);
            this.buttonCancel1.TabIndex = 8;
            this.buttonCancel1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonCancel1_ButtonClick);
            // 
            // lblScroll
            // 
            this.lblScroll.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lblScroll.Location = new System.Drawing.Point(1, 148);
            this.lblScroll.Name = "lblScroll";
            this.lblScroll.Size = new System.Drawing.Size(35, 9);
            this.lblScroll.Text = "1/1";
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lblTime.Location = new System.Drawing.Point(104, 14);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(53, 12);
            this.lblTime.Text = "00:00:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonCalc1
            // 
            this.buttonCalc1.BackColor = System.Drawing.Color.White;
            this.buttonCalc1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Calculadora;
            this.buttonCalc1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonCalc1.ImageDisabled")));
            this.buttonCalc1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonCalc1.ImageDown")));
            this.buttonCalc1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonCalc1.ImageNormal")));
            this.buttonCalc1.Location = new System.Drawing.Point(78, 0);
            this.buttonCalc1.Name = "buttonCalc1";
            this.buttonCalc1.Size = new System.Drawing.Size(26, 26);
            this.buttonCalc1.TabIndex = 12;
            this.buttonCalc1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonCalc1_ButtonClick);
            // 
            // buttonWebService
            // 
            this.buttonWebService.BackColor = System.Drawing.Color.White;
            this.buttonWebService.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.ConexionWebServiceBad;
            this.buttonWebService.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWebService.ImageDisabled")));
            this.buttonWebService.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWebService.ImageDown")));
            this.buttonWebService.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWebService.ImageNormal")));
            this.buttonWebService.Location = new System.Drawing.Point(26, 0);
            this.buttonWebService.Name = "buttonWebService";
            this.buttonWebService.Size = new System.Drawing.Size(26, 26);
            this.buttonWebService.TabIndex = 15;
            this.buttonWebService.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWebService_ButtonClick);
            // 
            // buttonEliminar
            // 
            this.buttonEliminar.BackColor = System.Drawing.Color.White;
            this.buttonEliminar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Eliminar;
            this.buttonEliminar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonEliminar.ImageDisabled")));
            this.buttonEliminar.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonEliminar.ImageDown")));
            this.buttonEliminar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonEliminar.ImageNormal")));
            this.buttonEliminar.Location = new System.Drawing.Point(156, 0);
            this.buttonEliminar.Name = "buttonEliminar";
            this.buttonEliminar.Size = new System.Drawing.Size(26, 26);
            this.buttonEliminar.TabIndex = 18;
            this.buttonEliminar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonEliminar_ButtonClick);
            // 
            // buttonAsistente
            // 
            this.buttonAsistente.BackColor = System.Drawing.Color.White;
            this.buttonAsistente.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Asistente;
            this.buttonAsistente.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonAsistente.ImageDisabled")));
            this.buttonAsistente.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonAsistente.ImageDown")));
            this.buttonAsistente.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonAsistente.ImageNormal")));
            this.buttonAsistente.Location = new System.Drawing.Point(182, 0);
            this.buttonAsistente.Name = "buttonAsistente";
            this.buttonAsistente.Size = new System.Drawing.Size(26, 26);
            this.buttonAsistente.TabIndex = 19;
            this.buttonAsistente.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonAsistente_ButtonClick);
            // 
            // buttonPrimero
            // 
            this.buttonPrimero.BackColor = System.Drawing.Color.White;
            this.buttonPrimero.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton19x19Type.Primero;
            this.buttonPrimero.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonPrimero.ImageDisabled")));
            this.buttonPrimero.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonPrimero.ImageDown")));
            this.buttonPrimero.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonPrimero.ImageNormal")));
            this.buttonPrimero.Location = new System.Drawing.Point(0, 0);
            this.buttonPrimero.Name = "buttonPrimero";
            this.buttonPrimero.Size = new System.Drawing.Size(19, 19);
            this.buttonPrimero.TabIndex = 22;
            this.buttonPrimero.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonPrimero_ButtonClick);
            // 
            // buttonAnterior
            // 
            this.buttonAnterior.BackColor = System.Drawing.Color.White;
            this.buttonAnterior.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton19x19Type.Anterior;
            this.buttonAnterior.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonAnterior.ImageDisabled")));
            this.buttonAnterior.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonAnterior.ImageDown")));
            this.buttonAnterior.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonAnterior.ImageNormal")));
            this.buttonAnterior.Location = new System.Drawing.Point(19, 0);
            this.buttonAnterior.Name = "buttonAnterior";
            this.buttonAnterior.Size = new System.Drawing.Size(19, 19);
            this.buttonAnterior.TabIndex = 23;
            this.buttonAnterior.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonAnterior_ButtonClick);
            // 
            // buttonSiguiente
            // 
            this.buttonSiguiente.BackColor = System.Drawing.Color.White;
            this.buttonSiguiente.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton19x19Type.Siguiente;
            this.buttonSiguiente.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonSiguiente.ImageDisabled")));
            this.buttonSiguiente.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonSiguiente.ImageDown")));
            this.buttonSiguiente.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonSiguiente.ImageNormal")));
            this.buttonSiguiente.Location = new System.Drawing.Point(38, 0);
            this.buttonSiguiente.Name = "buttonSiguiente";
            this.buttonSiguiente.Size = new System.Drawing.Size(19, 19);
            this.buttonSiguiente.TabIndex = 24;
            this.buttonSiguiente.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonSiguiente_ButtonClick);
            // 
            // buttonUltimo
            // 
            this.buttonUltimo.BackColor = System.Drawing.Color.White;
            this.buttonUltimo.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton19x19Type.Ultimo;
            this.buttonUltimo.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonUltimo.ImageDisabled")));
            this.buttonUltimo.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonUltimo.ImageDown")));
            this.buttonUltimo.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonUltimo.ImageNormal")));
            this.buttonUltimo.Location = new System.Drawing.Point(57, 0);
            this.buttonUltimo.Name = "buttonUltimo";
            this.buttonUltimo.Size = new System.Drawing.Size(19, 19);
            this.buttonUltimo.TabIndex = 25;
            this.buttonUltimo.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonUltimo_ButtonClick);
            // 
            // buttonPrecio
            // 
            this.buttonPrecio.BackColor = System.Drawing.Color.White;
            this.buttonPrecio.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Pesos;
            this.buttonPrecio.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonPrecio.ImageDisabled")));
            this.buttonPrecio.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonPrecio.ImageDown")));
            this.buttonPrecio.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonPrecio.ImageNormal")));
            this.buttonPrecio.Location = new System.Drawing.Point(156, 31);
            this.buttonPrecio.Name = "buttonPrecio";
            this.buttonPrecio.Size = new System.Drawing.Size(26, 26);
            this.buttonPrecio.TabIndex = 28;
            this.buttonPrecio.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonPrecio_ButtonClick);
            // 
            // buttonMinimizar
            // 
            this.buttonMinimizar.BackColor = System.Drawing.Color.White;
            this.buttonMinimizar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Minimizar;
            this.buttonMinimizar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonMinimizar.ImageDisabled")));
            this.buttonMinimizar.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonMinimizar.ImageDown")));
            this.buttonMinimizar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonMinimizar.ImageNormal")));
            this.buttonMinimizar.Location = new System.Drawing.Point(182, 63);
            this.buttonMinimizar.Name = "buttonMinimizar";
            this.buttonMinimizar.Size = new System.Drawing.Size(26, 26);
            this.buttonMinimizar.TabIndex = 31;
            this.buttonMinimizar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonMinimizar_ButtonClick);
            // 
            // MobileToolBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonMinimizar);
            this.Controls.Add(this.buttonPrecio);
            this.Controls.Add(this.buttonUltimo);
            this.Controls.Add(this.buttonSiguiente);
            this.Controls.Add(this.buttonAnterior);
            this.Controls.Add(this.buttonPrimero);
            this.Controls.Add(this.buttonAsistente);
            this.Controls.Add(this.buttonEliminar);
            this.Controls.Add(this.buttonWebService);
            this.Controls.Add(this.buttonCalc1);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblScroll);
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonSave1);
            this.Controls.Add(this.buttonNew1);
            this.Controls.Add(this.buttonEdit1);
            this.Controls.Add(this.buttonSync1);
            this.Controls.Add(this.buttonConfig1);
            this.Controls.Add(this.buttonKeyboard1);
            this.Controls.Add(this.buttonClose1);
            this.Name = "MobileToolBar";
            this.Size = new System.Drawing.Size(240, 202);
            this.ResumeLayout(false);
        }

        #endregion

        #region Declarations

        /// <summary>
        /// Owns the InputPanel; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonClose1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonKeyboard1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonConfig1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonSync1;
        /// <summary>
        /// Its Enabled flag shows or hides the soft keyboard; it is toggled by the keyboard button
        /// and set by ShowKeyBoard and HideKeyBoard.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonEdit1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonNew1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonSave1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonCancel1;
        private Label lblScroll;
        private Label lblTime;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonCalc1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonWebService;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonEliminar;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonAsistente;
        private SELTARIX.Mobile.Controls.Buttons.Button19x19 buttonPrimero;
        private SELTARIX.Mobile.Controls.Buttons.Button19x19 buttonAnterior;
        private SELTARIX.Mobile.Controls.Buttons.Button19x19 buttonSiguiente;
        private SELTARIX.Mobile.Controls.Buttons.Button19x19 buttonUltimo;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonPrecio;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonMinimizar;

        /// <summary>
        /// Set by InitData. fillDataTable and fillItems call Buscar on it and read SearchResults,
        /// and fillItems also uses its Connection, so both need InitData to have run first.
        /// </summary>
        VDMobileDataBase database;
        /// <summary>
        /// Read for ScreenWidth in resizeToolBar and for the order and payment counters when a new
        /// row is created.
        /// </summary>
        MobileConfig config;
        /// <summary>
        /// Set only by LoadParentForm and used only for switching LabelData controls. editModeEnter
        /// and editModeExit scan this.Parent instead, so the two can be different containers.
        /// </summary>
        Form parentForm;

        /// <summary>
        /// Zero-based position of activeRecord in table.Rows. The scroll label shows it plus one,
        /// so index 0 of 3 rows reads "1 de 3".
        /// </summary>
        int activeRecordIndex;

        /// <summary>
        /// Chooses the layout in initbuttontoolbar, and for Pedido makes refreshButtons hide the
        /// navigation buttons before RefreshRowScroll decides.
        /// </summary>
        FormTypes tipoFormulario;
        /// <summary>
        /// The row the host is viewing or editing. It can be null after a load that returned no
        /// rows, and refreshButtons and setActiveRecord read its Observaciones column to lock Edit
        /// and Delete.
        /// </summary>
        DataRow activeRecord;
        /// <summary>
        /// Item rows of the active order. fillItems either builds an empty PedidoItem schema here
        /// or replaces it with the items found for the active PedidoID.
        /// </summary>
        DataTable tableItems;
        /// <summary>
        /// Rows the navigation buttons page through. It stays null until fillDataTable gets a
        /// result or the host sets Table.
        /// </summary>
        DataTable table;
        /// <summary>
        /// Only checked for being non-blank before the main table is loaded; fillItems queries
        /// PedidoItem by its fixed name.
        /// </summary>
        string tableItemsName;
        /// <summary>
        /// Passed to Buscar to load the table, and compared with "Pedido" and "Cobro" to decide
        /// numbering on New and whether fillItems loads lines.
        /// </summary>
        string tableName;

        /// <summary>
        /// True while the host's fields are editable. refreshButtons shows Save and Cancel instead
        /// of the browse buttons while it is set.
        /// </summary>
        bool editMode;
        bool showBtnConfig;
        bool showBtnMinimize;
        bool showBtnPrecio;
        bool showBtnCalc;
        /// <summary>
        /// Read only in refreshButtons, so a change takes effect on the next refresh.
        /// </summary>
        bool allowNew;
        bool showBtnEditGroup;
        bool showBtnRowScrollGroup;
        bool showBtnSync;
        bool showBtnKeyboard;
        bool showBtnClose;
        bool showBtnWebService;
        bool showBtnAsistente;
        bool showBtnEliminar;
        /// <summary>
        /// Set by New when a table exists, cleared by Edit and by every exit from edit mode.
        /// </summary>
        bool newMode;

        #endregion

        #region Properties

        /// <summary>
        /// Setting this does not apply a layout; initbuttontoolbar runs only from LoadParentForm.
        /// </summary>
        public FormTypes FormType
        {
            get { return tipoFormulario; }
            set { tipoFormulario = value; }
        }

        /// <summary>
        /// The setter does not move activeRecordIndex, reload items or raise ActiveRowChanged, so
        /// the counter and Edit/Delete states keep following the old row until the next navigation.
        /// </summary>
        public DataRow ActiveRecord
        {
            set { activeRecord = value; }
            get { return activeRecord; }
        }

        public DataTable TableItems
        {
            get { return tableItems; }
            set { tableItems = value; }
        }

        /// <summary>
        /// Setting the table directly does not reset activeRecordIndex or refresh the buttons. Call
        /// RefreshRowScroll or RefreshButtons afterwards, keeping the index within the new row
        /// count.
        /// </summary>
        public DataTable Table
        {
            get { return table; }
            set { table = value; }
        }

        public string TableItemsName
        {
            get { return tableItemsName; }
            set { tableItemsName = value; }
        }

        /// <summary>
        /// Setting the name alone loads nothing; fillDataTable reads it only when InitData is
        /// called with names.
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// editModeEnter and editModeExit already call refreshButtons, so the call below runs it a
        /// second time.
        /// </summary>
        public bool EditMode
        {
            get { return editMode; }
            set
            {
                // The field is assigned before the helper so the getter already reports the new
                // value. Both helpers then walk this.Parent.Controls, so setting EditMode on a
                // toolbar with no parent throws.
                editMode = value;

                if (editMode)
                {
                    editModeEnter();
                }
                else
                {
                    editModeExit();
                }

                refreshButtons();
            }
        }

        /// <summary>
        /// Visibility changes at once. refreshButtons never touches this button, so the flag stays
        /// in force.
        /// </summary>
        public bool ShowBtnConfig
        {
            get { return showBtnConfig; }
            set
            {
                showBtnConfig = value;
                buttonConfig1.Visible = showBtnConfig;
            }
        }

        public bool ShowBtnMinimize
        {
            get { return showBtnMinimize; }
            set
            {
                showBtnMinimize = value;
                buttonMinimizar.Visible = showBtnMinimize;
            }
        }

        /// <summary>
        /// refreshButtons never changes this button, so the setter alone decides its visibility.
        /// </summary>
        public bool ShowBtnPrecio
        {
            get { return showBtnPrecio; }
            set
            {
                showBtnPrecio = value;
                buttonPrecio.Visible = showBtnPrecio;
            }
        }

        /// <summary>
        /// The constructor hides this button, so it shows only after a layout or the host sets this
        /// to true.
        /// </summary>
        public bool ShowBtnCalc
        {
            get { return showBtnCalc; }
            set
            {
                showBtnCalc = value;
                buttonCalc1.Visible = showBtnCalc;
            }
        }

        /// <summary>
        /// Changing this does not refresh the New button at once; it is applied the next time
        /// refreshButtons runs.
        /// </summary>
        public bool AllowNew
        {
            get { return allowNew; }
            set { allowNew = value; }
        }

        /// <summary>
        /// The refresh runs straight away, so the flag is applied against whatever table, row and
        /// edit mode are current.
        /// </summary>
        public bool ShowBtnEditGroup
        {
            get { return showBtnEditGroup; }
            set
            {
                showBtnEditGroup = value;
                refreshButtons();
            }
        }

        /// <summary>
        /// When set to true, RefreshRowScroll runs through refreshButtons; with no table or zero
        /// rows the navigation buttons and counter stay hidden.
        /// </summary>
        public bool ShowBtnRowScrollGroup
        {
            get { return showBtnRowScrollGroup; }
            set
            {
                showBtnRowScrollGroup = value;
                refreshButtons();
            }
        }

        public bool ShowBtnSync
        {
            get { return showBtnSync; }
            set
            {
                showBtnSync = value;
                buttonSync1.Visible = showBtnSync;
            }
        }

        /// <summary>
        /// refreshButtons does not touch this button, so this flag alone controls it.
        /// </summary>
        public bool ShowBtnKeyboard
        {
            get { return showBtnKeyboard; }
            set
            {
                showBtnKeyboard = value;
                buttonKeyboard1.Visible = showBtnKeyboard;
            }
        }

        /// <summary>
        /// When the edit group is on, refreshButtons shows Close in browse mode and hides it in
        /// edit mode whatever this flag says, so the flag only holds until the next refresh.
        /// </summary>
        public bool ShowBtnClose
        {
            get { return showBtnClose; }
            set
            {
                showBtnClose = value;
                buttonClose1.Visible = showBtnClose;
            }
        }

        public bool ShowBtnWebService
        {
            get { return showBtnWebService; }
            set
            {
                showBtnWebService = value;
                buttonWebService.Visible = showBtnWebService;

                // Making the button visible runs a live service check straight away, so setting
                // this to true blocks until the service answers or fails.
                if (showBtnWebService)
                {
                    // Initial data
                    checkWebServiceStatus();
                }
            }
        }

        /// <summary>
        /// refreshButtons hides this button during edits and shows it again afterwards only when
        /// this flag is true.
        /// </summary>
        public bool ShowBtnAsistente
        {
            get { return showBtnAsistente; }
            set
            {
                showBtnAsistente = value;
                buttonAsistente.Visible = showBtnAsistente;
            }
        }

        /// <summary>
        /// refreshButtons and setActiveRecord change only Enabled on this button, so its visibility
        /// depends only on this flag.
        /// </summary>
        public bool ShowBtnEliminar
        {
            get { return showBtnEliminar; }
            set
            {
                showBtnEliminar = value;
                buttonEliminar.Visible = showBtnEliminar;
            }
        }


        /// <summary>
        /// The setter changes no buttons. The toolbar sets it on New and clears it on Edit and on
        /// leaving edit mode.
        /// </summary>
        public bool NewMode
        {
            get { return newMode; }
            set { newMode = value; }
        }

        #endregion

        /// <summary>
        /// initButtons must follow InitializeComponent because it moves the controls created there.
        /// The calculator stays hidden until a layout turns it on.
        /// </summary>
        public MobileToolBar()
        {
            InitializeComponent();

            // Set through the control itself, not ShowBtnCalc, so the showBtnCalc field stays
            // false to match.
            buttonCalc1.Visible = false;
            newMode = false;
            // The index starts at the first row so the first navigation from a fresh load counts
            // from zero.
            activeRecordIndex = 0;

            initButtons();
        }

        /// <summary>
        /// Sets all four arrows together; RefreshRowScroll then narrows them by position in the
        /// table.
        /// </summary>
        private void navButtonsEnabled(bool state)
        {
            buttonPrimero.Enabled = state;
            buttonAnterior.Enabled = state;
            buttonSiguiente.Enabled = state;
            buttonUltimo.Enabled = state;
        }

        /// <summary>
        /// Hides or shows all four arrows together without changing their enabled state.
        /// </summary>
        private void navButtonsVisible(bool state)
        {
            buttonPrimero.Visible = state;
            buttonAnterior.Visible = state;
            buttonSiguiente.Visible = state;
            buttonUltimo.Visible = state;
        }

        private void initbuttontoolbar()
        {

            // Each setter applies at once. ShowBtnEditGroup and ShowBtnRowScrollGroup rerun
            // refreshButtons, and ShowBtnWebService = true contacts the service. Order and repeats
            // in these blocks have visible effects.
            if (tipoFormulario == FormTypes.Pedido)
            {
                // In this block row scroll and the edit group each trigger a refresh, and the
                // table may still be null if InitData has not run yet, so the arrows stay hidden
                // until data is loaded.
                ShowBtnRowScrollGroup = true;
                ShowBtnKeyboard = false;
                ShowBtnCalc = true;
                ShowBtnEditGroup = true;
                ShowBtnEliminar = true;

                ShowBtnAsistente = true;
                ShowBtnClose = true;
                ShowBtnConfig = false;
                ShowBtnSync = false;
                ShowBtnWebService = false;
                // AllowNew is set after the last refresh in this block, so the New button's
                // enabled state is only updated on the next refreshButtons call, for example from
                // InitData.
                AllowNew = true;
            }
            if (tipoFormulario == FormTypes.Cliente)
            {
                // AllowNew is set before ShowBtnEditGroup here, so the refresh triggered at the
                // edit group already disables New. Row scroll is switched off twice and each
                // assignment runs a refresh.
                ShowBtnRowScrollGroup = false;
                ShowBtnAsistente = false;
                ShowBtnCalc = true;
                ShowBtnClose = true;
                ShowBtnConfig = false;
                ShowBtnEliminar = false;
                ShowBtnKeyboard = false;
                ShowBtnSync = false;
                ShowBtnWebService = false;
                AllowNew = false;
                ShowBtnEditGroup = true;
                ShowBtnRowScrollGroup = false;
                HideDateTime();
            }
            // Every group is switched off before the web-service button is shown, so the status
            // check runs with a bar showing only Close and the service icon.
            if (tipoFormulario == FormTypes.Configuracion)
            {
                ShowBtnAsistente = false;
                ShowBtnCalc = false;
                ShowBtnClose = true;
                ShowBtnConfig = false;
                ShowBtnEditGroup = false;
                ShowBtnEliminar = false;
                ShowBtnKeyboard = false;
                ShowBtnPrecio = false;
                ShowBtnRowScrollGroup = false;
                ShowBtnSync = false;
                // Configuracion is the only layout that turns on the web-service button, and so
                // the only one that checks the service on load.
                ShowBtnWebService = true;
            }
        }

        /// <summary>
        /// Public entry point that reloads the row at the current index. It has the same
        /// preconditions as setActiveRecord.
        /// </summary>
        public void RefreshButtons()
        {

            // Despite the name, refreshButtons is not rerun here; only Edit and Delete change,
            // together with the row, its items and the ActiveRowChanged event.
            setActiveRecord();
            
        }

        /// <summary>
        /// Recomputes the Edit, New, Save, Cancel, Close and Asistente buttons from
        /// showBtnEditGroup, editMode, table, allowNew and the active row, then hands the arrows to
        /// RefreshRowScroll. It runs from the EditMode setter, both group setters, fillDataTable
        /// and each edit-mode change, so every later state change in those paths builds on what it
        /// leaves behind.
        /// </summary>
        private void refreshButtons()
        {
            // In a Pedido form the navigation buttons are hidden first. They come back only
            // through RefreshRowScroll when the row-scroll group is on.
            if (tipoFormulario == FormTypes.Pedido)
            {
                navButtonsVisible(false);
            }

            if (showBtnEditGroup)
            {
                // While editing, the toolbar shows only Save and Cancel. Navigation and Delete are
                // disabled so the active row cannot change during an edit.
                if (editMode == true)
                {
                    // Close is hidden during an edit, so the toolbar offers no way to close the
                    // form until Save or Cancel leads to an exit.
                    buttonEdit1.Visible = false;
                    buttonNew1.Visible = false;
                    buttonClose1.Visible = false;
                    buttonAsistente.Visible = false;
                    navButtonsEnabled(false);
                    buttonSave1.Visible = true;
                    buttonCancel1.Visible = true;

                    buttonEliminar.Enabled = false;                   
                }
                else
                {
                    // The date label is hidden on every browse-mode refresh while the edit group
                    // is on, which undoes an earlier ShowDateTime.
                    lblTime.Visible = false;
                    buttonEdit1.Visible = true;
                    // Delete is re-enabled unconditionally here; setActiveRecord may disable it
                    // again for a cancelled or deleted row on the next navigation.
                    buttonEliminar.Enabled = true;

                    // Edit is offered only when Table has at least one row.
                    if ((table != null) && (table.Rows.Count >= 1))
                    {
                        buttonEdit1.Enabled = true;
                    }
                    else
                    {
                        buttonEdit1.Enabled = false;
                    }

                    // Close and New are made visible regardless of ShowBtnClose; New's enabled
                    // state is decided just below.
                    buttonClose1.Visible = true;
                    buttonNew1.Visible = true;

                    // All four arrows are enabled here; RefreshRowScroll then disables the ones
                    // that would step off either end.
                    navButtonsEnabled(true);

                    buttonSave1.Visible = false;
                    buttonCancel1.Visible = false;

                    if (showBtnAsistente)
                    {
                        buttonAsistente.Visible = true;
                    }

                }

                // New is hidden during an edit, so this only matters in browse mode.
                if (allowNew)
                {
                    buttonNew1.Enabled = true;
                }
                else
                {
                    buttonNew1.Enabled = false;
                }

                
                // This check matches only upper-case CANCELADO and ignores ELIMINADO.
                // setActiveRecord uses a case-insensitive match on both words, so the two can
                // disagree until the next navigation.
                if ((activeRecord != null) &&
                    (activeRecord["Observaciones"] != null) &&
                    (activeRecord["Observaciones"].ToString().Contains(@"CANCELADO")))
                {

                    buttonEdit1.Enabled = false;
                }
            }
            else
            {
                // With the edit group off, Close and Asistente keep whatever visibility they had.
                buttonEdit1.Visible = false;
                buttonNew1.Visible = false;
                buttonSave1.Visible = false;
                buttonCancel1.Visible = false;
            }

            if (showBtnRowScrollGroup)
            {
                // In edit mode RefreshRowScroll only updates the counter text and leaves the
                // arrows as they are: hidden for Pedido, disabled for the other form types.
                RefreshRowScroll();
            }
            else
            {
                navButtonsVisible(false);
                lblScroll.Visible = false;
            }
        }

        private void initRowScroll()
        {
            

        }

        /// <summary>
        /// Precondition: Parent is not null. Only editable TextBoxes are disabled; read-only ones
        /// are not touched. Steps run in order: button layout, then the form's LabelData controls,
        /// then the EditModeChanged event, so handlers see the final state.
        /// </summary>
        private void editModeExit()
        {
            // Both flags are cleared before refreshButtons so it lays out the browse buttons.
            editMode = false;
            // Any exit clears newMode, whether it comes from Cancel, EditModeExit or EditMode =
            // false.
            newMode = false;

            // Recorremos los controles para 'especialicarlos'

            foreach (Control c in this.Parent.Controls)
            {
                // Only direct children of Parent are scanned; TextBoxes inside nested panels keep
                // their enabled state.
                if (c is TextBox)
                {
                    TextBox t = (TextBox)c;

                    if (t.ReadOnly == false)
                    {
                        c.Enabled = false;
                    }
                }
            }

            refreshButtons();
            editModeControlsParentFormChange();
            editModeChanged();
        }

        /// <summary>
        /// Mirror of editModeExit. It sets editMode itself, so calling it directly does not go
        /// through the EditMode setter.
        /// </summary>
        private void editModeEnter()
        {
            // Set first so refreshButtons and the LabelData switch both see edit mode.
            editMode = true;

            // Recorremos los controles para 'especialicarlos'

            foreach (Control c in this.Parent.Controls)
            {
                if (c is TextBox)
                {
                    TextBox t = (TextBox)c;

                    if (t.ReadOnly == false)
                    {
                        // Read-only TextBoxes are skipped, so they keep whatever Enabled state
                        // they already had.
                        c.Enabled = true;
                    }
                }
            }

            refreshButtons();
            editModeControlsParentFormChange();
            editModeChanged();
        }

        /// <summary>
        /// Uses parentForm from LoadParentForm, not this.Parent. If LoadParentForm was never
        /// called, no LabelData control changes mode.
        /// </summary>
        private void editModeControlsParentFormChange()
        {

            if ((parentForm != null) && (parentForm.Controls != null))
            {
                // Controls that are not LabelData fail the cast and are skipped through the empty
                // catch. Only LabelData controls switch between Edit and Show.
                foreach (Control c in parentForm.Controls)
                {
                    try
                    {
                        // The mode is read per control, so every LabelData gets the same value for
                        // one call.
                        if (editMode)
                        {
                            ((LabelData)c).DataMode = LabelDataMode.Edit;
                        }
                        else
                        {
                            ((LabelData)c).DataMode = LabelDataMode.Show;
                        }
                    }
                    catch (Exception)
                    {
                        // error
                    }
                }

            }
        }

        /// <summary>
        /// The button is disabled during the check and webServiceStatus always enables it again, on
        /// success and on failure. The call is synchronous, so the UI waits for it to finish. Any
        /// exception is treated as offline.
        /// </summary>
        private void checkWebServiceStatus()
        {
            // Disabling first keeps the button from being pressed again while the synchronous call
            // is running.
            buttonWebService.Enabled = false;

            // A fresh proxy is created for each check and disposed at the end.
            SELTARIX.Mobile.SyncService.SyncService WS = new SELTARIX.Mobile.SyncService.SyncService();
            bool connect = false;

            try
            {
                // The boolean returned by ServiceAliveMobile decides the status. The try also
                // covers webServiceStatus, so if a WebServiceStatusChanged handler throws after an
                // OnLine result, the catch runs and the status is reported again as OffLine.
                connect = WS.ServiceAliveMobile("SYNC_USER", "SYNC_PASSWORD");
                webServiceStatus(connect);
            }
            catch (Exception)
            {
                webServiceStatus(false);
            }

            // Reached after either path, because both exits of the try are handled before this
            // point.
            WS.Dispose();
        }

        /// <summary>
        /// Updates the icon and raises WebServiceStatusChanged on every check, even when the status
        /// has not changed.
        /// </summary>
        private void webServiceStatus(bool connected)
        {
            if (connected)
            {
                // The icon is switched by changing ButtonType, the same property the designer uses
                // to pick the button's look.
                buttonWebService.ButtonType = ButtonButton26x26Type.ConexionWebServiceOk;
                webServiceStatusChanged(VDWebServiceStatus.OnLine);
            }
            else
            {
                buttonWebService.ButtonType = ButtonButton26x26Type.ConexionWebServiceBad;
                webServiceStatusChanged(VDWebServiceStatus.OffLine);
            }

            // Re-enabled after the event, so a handler that runs during the check sees the button
            // still disabled.
            buttonWebService.Enabled = true;
        }

        /// <summary>
        /// Precondition: config has been set. The bar collapses to a 26-pixel strip, 2 pixels short
        /// of the screen: a 240-pixel screen gives width 238.
        /// </summary>
        private void resizeToolBar()
        {
            // 26 pixels is the height of the larger buttons, and every button was moved to the top
            // row in initButtons, so they all fit in the strip.
            this.Height = 26;
            this.Top = 2;
            this.Left = 0;
            this.Width = config.ScreenWidth-2;
        }

        private void initButtons()
        {
            // The field is set directly instead of through the property, so no refreshButtons runs
            // during construction.
            showBtnRowScrollGroup = false;

            // These buttons start hidden with their flags still false, so only a layout or a Show
            // setter brings them back.
            buttonAsistente.Visible = false;
            buttonEliminar.Visible = false;
            buttonPrecio.Visible = false;
            buttonWebService.Visible = false;
            buttonMinimizar.Visible = false;


            // Every button is moved to the top row so all of them fit in the 26-pixel bar.
            // lblScroll at 17 sits just below the 19-pixel navigation buttons.
            buttonCancel1.Top = 0;
            buttonSave1.Top = 0;
            buttonEdit1.Top = 0;
            buttonWebService.Top = 0;
            buttonPrimero.Top = 0;
            buttonAnterior.Top = 0;
            buttonPrecio.Top = 0;
            buttonSiguiente.Top = 0;
            buttonUltimo.Top = 0;
            buttonMinimizar.Top = 0;
            lblScroll.Top = 17;
            buttonSync1.Top = 0;
            buttonNew1.Top = 0;
            buttonCalc1.Top = 0;
            buttonAsistente.Top = 0;
            buttonEliminar.Top = 0;

            // Resets the keyboard icon to the one set in the designer before any layout runs.
            buttonKeyboard1.ButtonType = ButtonButton26x26Type.Teclado;

            // Shows the date as day/month/year without zero padding, so day 5 of month 3 starts
            // "5/3/".
            lblTime.Text = DateTime.Now.Day.ToString().Trim() + "/" + DateTime.Now.Month.ToString().Trim() + "/" + DateTime.Now.Year.ToString().Trim();
        }

        /// <summary>
        /// Runs only from the InitData overload that takes table names. If either name is blank,
        /// nothing is loaded and only refreshButtons runs, so table keeps its previous value, which
        /// may be null.
        /// </summary>
        private void fillDataTable()
        {
            // Recuperamos los datos

            if ((tableName != null)
                &&
                (tableItemsName != null)
                &&
                (tableName.Trim().Length >= 1)
                &&
                (tableItemsName.Trim().Length >= 1))
            {
                // Loads the main table through the database object; the result is read from
                // SearchResults rather than returned.
                database.Buscar(tableName, "");

                if (database.SearchResults != null)
                {
                    // If the search returns null, the previous table is kept. A null table here
                    // would make the row count below throw.
                    table = database.SearchResults;
                }

                // Si contamos registros, recuperamos el primero
                if (table.Rows.Count >= 1)
                {
                    // The index is reset only when rows exist; with zero rows it keeps its old
                    // value, and refreshButtons then hides the arrows because the count is 0.
                    activeRecord = table.Rows[0];

                    // Indice del registro activo
                    activeRecordIndex = 0;
                }
                else
                {
                    // With zero rows there is no active row: ActiveRowChanged is raised with null.
                    activeRecord = null;
                }

                // Propagación del evento
                activeRowChanged();
            }

            // Viendo que hacemos con los botones Rowscroll

            refreshButtons();
        }

        /// <summary>
        /// Refresh repaints each arrow at once and DoEvents processes pending window messages, so
        /// other queued events, such as another tap, can run before this returns.
        /// </summary>
        private void refreshenabledisablenavbuttons()
        {
            buttonPrimero.Refresh();
            buttonAnterior.Refresh();
            buttonSiguiente.Refresh();
            buttonUltimo.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Redraws the counter and arrows from table, activeRecordIndex and editMode; it does not
        /// change the active row. It is public so the host can call it after changing Table. With 5
        /// rows and index 2 the label reads "3 de 5" and the middle branch shows all four arrows.
        /// </summary>
        public void RefreshRowScroll()
        {
            // Si la tabla esta llena, entonces procedemos
            if ((table != null) && (table.Rows.Count >= 1))
            {
                // Mostramos Scroll
                lblScroll.Text = (activeRecordIndex + 1) + " de " + table.Rows.Count;

                // Esconder o mostrar botones, dependiendo si estamos en edicion o no
                // 1) Visible if not edit
                if (!editMode)
                {
                    // Si tabla esta llena y solo tiene 1, deshabilitar todos los botones
                    if (table.Rows.Count == 1)
                    {
                        // With a single row the four buttons are shown but disabled, so there is
                        // nowhere to move.
                        navButtonsVisible(true);
                        // Disabled but visible, so the bar keeps its layout with the counter
                        // reading "1 de 1".
                        navButtonsEnabled(false);
                        lblScroll.Visible = true;

                        return;
                    }

                    // Si tabla esta llena y tiene mas de 1, mostrar y habilitar según corresponda
                    navButtonsVisible(true);
                    lblScroll.Visible = true;

                    // With exactly 2 rows there is no middle: index 0 takes this branch and index
                    // 1 takes the last-row branch.
                    if (activeRecordIndex == 0)
                    {
                        // Estamos al inicio

                        buttonPrimero.Enabled = false;
                        buttonAnterior.Enabled = false;
                        buttonSiguiente.Enabled = true;
                        buttonUltimo.Enabled = true;

                        // On the first row First and Back are hidden as well as disabled. This is
                        // what stops Back from moving the index to -1.
                        buttonPrimero.Visible = false;
                        buttonAnterior.Visible = false;
                        buttonSiguiente.Visible = true;
                        buttonUltimo.Visible = true;

                        // Forces a repaint and pumps messages so the changed enabled state shows
                        // at once. The middle-row branch does not do this.
                        refreshenabledisablenavbuttons();
                    }
                    else if (activeRecordIndex + 1 == table.Rows.Count)
                    {
                        // Estamos al final

                        buttonPrimero.Enabled = true;
                        buttonAnterior.Enabled = true;
                        buttonSiguiente.Enabled = false;
                        buttonUltimo.Enabled = false;

                        // On the last row Next and Last are hidden. This stops Next from moving
                        // the index past Rows.Count - 1.
                        buttonPrimero.Visible = true;
                        buttonAnterior.Visible = true;
                        buttonSiguiente.Visible = false;
                        buttonUltimo.Visible = false;

                        refreshenabledisablenavbuttons();
                    }
                    else
                    {
                        // Estamos en el medio

                        buttonPrimero.Enabled = true;
                        buttonAnterior.Enabled = true;
                        buttonSiguiente.Enabled = true;
                        buttonUltimo.Enabled = true;

                        buttonPrimero.Visible = true;
                        buttonAnterior.Visible = true;
                        buttonSiguiente.Visible = true;
                        buttonUltimo.Visible = true;
                    }
                }
            }
            else // Si la tabla no esta llena o es nula
            {
                // Ocultamos los botones
                navButtonsVisible(false);
                lblScroll.Visible = false;
            }
        }

        public void LoadParentForm(Form form)
        {
            // Stored before any layout is chosen, so the LabelData switch has a target even for
            // forms whose name matches no branch.
            this.parentForm = form;

            // The form type comes from the form's Name string. A renamed form gets no layout.
            // SyncForm sets Actualizacion, which has no layout branch.
            if (this.parentForm.Name == "PedidoForm")
            {
                // FormType alone applies nothing, so each branch calls initbuttontoolbar itself
                // after setting it.
                this.FormType = FormTypes.Pedido;
                initbuttontoolbar();
            }

            if (this.parentForm.Name == "SyncForm")
            {
                // Actualizacion has no branch in initbuttontoolbar, so the toolbar keeps its
                // constructor state here.
                this.FormType = FormTypes.Actualizacion;
                initbuttontoolbar();
            }

            if (this.parentForm.Name == "ClienteForm")
            {
                this.FormType = FormTypes.Cliente;
                initbuttontoolbar();
            }
        }

        public void ShowKeyBoard()
        {
            // Enabling the InputPanel shows the soft keyboard; it does not change the keyboard
            // button.
            inputPanel1.Enabled = true;
        }

        public void HideKeyBoard()
        {
            inputPanel1.Enabled = false;
        }

        public void ShowDateTime()
        {
            // The next browse-mode refreshButtons with the edit group on hides the label again.
            lblTime.Visible = true;
        }

        public void HideDateTime()
        {
            lblTime.Visible = false;
        }

        /// <summary>
        /// The ref parameters are only read and never reassigned, so the caller's variables are
        /// left unchanged. config must be stored before resizeToolBar reads ScreenWidth, and
        /// database before fillDataTable searches.
        /// </summary>
        public void InitData(ref VDMobileDataBase db, ref MobileConfig cfg, string tName, string tItemsName)
        {
            database = db;
            config = cfg;

            tableName = tName;
            tableItemsName = tItemsName;

            resizeToolBar();
            fillDataTable();
        }

        /// <summary>
        /// Stores the database and config and resizes, but loads no table; the navigation buttons
        /// need Table set by the host before they are used.
        /// </summary>
        public void InitData(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            database = db;
            config = cfg;

            resizeToolBar();
        }

        /// <summary>
        /// Public route out of edit mode; it needs Parent set and raises EditModeChanged with
        /// false.
        /// </summary>
        public void EditModeExit()
        {
            editModeExit();
        }

        #region Button Keyboard Events

        private void buttonKeyboard1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Toggles the soft input panel before raising ButtonKeyboardClick, so handlers see the
            // new state.
            inputPanel1.Enabled = !inputPanel1.Enabled;

            // The event is raised whether the panel was opened or closed.
            keyClicked();
        }

        #endregion

        #region Button Close Events

        private void buttonClose1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Only raises the event; the toolbar itself does not close the form.
            closeClicked();
        }

        #endregion

        #region Button Config Events

        private void buttonConfig1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            configClicked();
        }

        #endregion

        #region Button Sync Events

        private void buttonSync1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            syncClicked();
        }

        #endregion

        private void buttonWiFi1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            System.Diagnostics.Process p1 = new System.Diagnostics.Process();
            p1.StartInfo.FileName = "Windows\\wlanmanager.exe";
            p1.Start();
        }

        #region Button New Events

        /// <summary>
        /// When a table exists, a numbered row is created for Pedido or Cobro and made active, and
        /// newMode is set. Edit mode is entered and ButtonNewClick raised even when table is null,
        /// in which case newMode stays false and no row is created.
        /// </summary>
        private void buttonNew1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Insertar un registro en el datatable, con el nuevo numero de pedido
            if (table != null)
            {
                // Obtenemos el numerador de pedido actual

                // Inicializamos variables
                short prefijo = 0;
                int numero = 0;
                DateTime fecha = System.DateTime.Now;
                double total = 0;
                // ClienteID is written as 0, so the new row has no customer until the host sets
                // one.
                int clienteid = 0;
                int nuevoID = 0;

                // Verificar cual numerador recuperar

                if (tableName == "Pedido" || tableName == "Cobro")
                {
                    if (tableName == "Pedido")
                    {
                        // config is only read here. The new number is the stored counter + 1, and
                        // nothing in this control writes the counter back.
                        prefijo = config.NumeradorPrefijoPedido;
                        // The Cobro branch below follows the same rule with its own prefix and
                        // counter.
                        numero = config.NumeradorPedido + 1;

                    }
                    else
                    {
                        prefijo = config.NumeradorPrefijoCobro;
                        numero = config.NumeradorCobro + 1; 
                    }
                }
                

                // Creamos un nuevo ID, PrefijoNumeradorPedido+NumeradorPedido
                // ejemp: 500+000001 = 500000001

                nuevoID = Convert.ToInt32(prefijo.ToString().Trim() +
                                          numero.ToString().Trim().PadLeft(6, '0'));

                // The ID text built above has to fit in an Int32, or Convert throws before any row
                // is created. Prefix 500 with number 1 gives "500000001". A number above 999999 is
                // not padded, it just makes the text longer. For any table other than Pedido or
                // Cobro the prefix and number stay 0, the text is "0000000" and the ID is 0. The
                // row is then built but never added, and no ActiveRowChanged is raised.
                DataRow rownew = table.NewRow();

                if (tableName == "Pedido" || tableName == "Cobro")
                {
                    if (tableName == "Pedido")
                    {
                        // The built ID goes to PedidoID or CobroID depending on the table; the
                        // other key column is left unset.
                        rownew["PedidoID"] = nuevoID;
                    }
                    else
                    { rownew["CobroID"] = nuevoID; }
                    rownew["ClienteID"] = clienteid;
                    rownew["Prefijo"] = prefijo;
                    rownew["Numero"] = numero;
                    rownew["Total"] = total;
                    // Fecha is the device clock at the moment New was pressed, and Total starts at
                    // 0.
                    rownew["Fecha"] = fecha;

                    // Then add the new row to the collection.
                    table.Rows.Add(rownew);

                    // Rows.Add appends, so the new row's index is the last one. With 4 rows before
                    // New the index becomes 4 and the counter reads "5 de 5".
                    activeRecord = rownew;
                    // Indice del registro activo
                    activeRecordIndex = table.Rows.Count - 1;
                    // ActiveRowChanged runs fillItems, which searches the database for this
                    // unsaved PedidoID; finding none, it clears the item rows.
                    activeRowChanged();
                }
                
                // Activamos newmode
                newMode = true;
            }

            // Activamos mode edit
            editModeEnter();

            // Propagamos evento
            newClicked();
        }

        #endregion

        #region Button Edit Events

        /// <summary>
        /// newMode is cleared before editModeEnter so handlers of EditModeChanged already see an
        /// edit of an existing row.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Editing an existing row is never new mode, even after a previous New.
            newMode = false;
            editModeEnter();
            // Raised after edit mode is in place, so handlers see the fields already enabled.
            editClicked();
        }

        #endregion

        #region Button Save Events

        private void buttonSave1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Save only raises the event and stays in edit mode; the host has to call EditModeExit
            // or set EditMode to false after saving.
            saveClicked();
        }

        #endregion

        #region Button Cancel Events

        private void buttonCancel1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // The cancel event is raised while editMode is still true, so handlers can undo
            // changes before the controls are locked again.
            cancelClicked();
            // A row added by New stays in table; the toolbar does not remove it, so any undo is
            // left to ButtonCancelClick handlers.
            editModeExit();
        }

        #endregion

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {

        }

        #region Button Calc Events

        private void buttonCalc1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Si es xdatawedge, no invoca calculadora

            if (Functions.GetOsVersion() != OsType.xDataWedge)
            {

                // The OS type is queried again below to choose between the two calculator
                // programs.
                string exec = string.Empty;

                if (Functions.GetOsVersion() == OsType.WindowsMobile)
                {
                    exec = @"Windows\MobileCalculator.exe";
                }
                else
                {
                    exec = @"Windows\calc.exe";
                }

                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.FileName = exec;
                p1.Start();
                // Disposing the Process object releases the handle only; the calculator keeps
                // running.
                p1.Dispose();
                
            }

        }

        #endregion

        #region Button WebService Events

        private void buttonWebService_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Handlers run first, and the status is checked again afterwards.
            webServiceClicked();
            // The button is disabled while this second check runs and re-enabled by
            // webServiceStatus.
            checkWebServiceStatus();
        }

        #endregion

        #region Button Eliminar Events

        private void buttonEliminar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Only raises the event; no row is removed here, and whether the button is enabled is
            // decided by refreshButtons and setActiveRecord.
            eliminarClicked();
        }

        #endregion

        #region Button Asistente Events

        private void buttonAsistente_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            asistenteClicked();
        }

        #endregion

        #region Button RowScroll Events

        /// <summary>
        /// Index 0 is always valid once the table has rows; RefreshRowScroll then hides First and
        /// Back.
        /// </summary>
        private void buttonPrimero_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            activeRecordIndex = 0;
            RefreshRowScroll();

            setActiveRecord();
        }

        /// <summary>
        /// Loads the row at activeRecordIndex into activeRecord, reloads its items and raises
        /// ActiveRowChanged, then sets Edit and Delete from the row's Observaciones text.
        /// </summary>
        private void setActiveRecord()
        {
            // Precondition: table is not null and activeRecordIndex is within 0 to Rows.Count - 1.
            // Indexing Rows outside that range throws rather than returning null. The navigation
            // handlers keep the index in range only because RefreshRowScroll hides the buttons
            // that would step past either end.
            if (table.Rows[activeRecordIndex] != null)
            {
                activeRecord = table.Rows[activeRecordIndex];
                activeRowChanged();
            }

            // Edit and Delete are disabled when Observaciones contains CANCELADO or ELIMINADO in
            // any letter case. This runs after refreshButtons, so it overrides the states
            // refreshButtons set.
            if (activeRecord != null && activeRecord["Observaciones"] != DBNull.Value)
            {
                if (activeRecord["Observaciones"].ToString().ToUpper().Contains(@"CANCELADO") ||
                    activeRecord["Observaciones"].ToString().ToUpper().Contains(@"ELIMINADO"))
                {
                    buttonEdit1.Enabled = false;
                    buttonEliminar.Enabled = false;
                }
                else
                {
                    buttonEdit1.Enabled = true;
                    buttonEliminar.Enabled = true;
                }
            }
            else
            {
                // A null active row or a DBNull Observaciones counts as an open row, so Edit and
                // Delete are both enabled.
                buttonEdit1.Enabled = true;
                buttonEliminar.Enabled = true;
            }
        }

        private void fillItems()
        {
            // On first use the empty PedidoItem schema is built. All rows are read, the structure
            // is cloned, and the data is dropped, so TableItems has the right columns even when no
            // row is active.
            if (tableItems == null)
            {
                // Creamos la estructura de la tabla Items
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT * From PedidoItem", database.Connection);
                // The DataTable is named PedidoItem here, but the clone replaces it as the items
                // table.
                DataTable structure = new DataTable("PedidoItem");

                // Llenamos la tabla con consulta
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                adapter.Fill(structure);

                // Clonamos la estructura
                tableItems = structure.Clone();

                // Limpiamos la tabla de items
                tableItems.Rows.Clear();

                // Eliminamos objectos utilizados
                adapter.Dispose();
                structure.Dispose();
                cmd.Dispose();
            }

            // With no active row only the empty schema is prepared and the items are left as they
            // were.
            if (activeRecord != null)
            {
                // Only Pedido rows have lines. For any other table the items table is left as it
                // was.
                if (tableName == "Pedido")
                {
                    // The filter is built by pasting PedidoID into the text. A missing ID leaves
                    // "PedidoID = " with nothing after it.
                    database.Buscar("Pedido", @"PedidoID = " + activeRecord["PedidoID"].ToString());
                    if (database.SearchResults.Rows.Count >= 1)
                    {
                        // Sacamos los items del pedido
                        database.Buscar("PedidoItem", @"PedidoID = " + activeRecord["PedidoID"].ToString());

                        // The items table becomes the result of the second search, replacing the
                        // cloned schema.
                        tableItems = database.SearchResults;
                    }
                    else
                    {
                        // If the order is not found in the database, for example a new row that
                        // has not been saved yet, the previous lines are cleared so they do not
                        // show under it.
                        if (tableItems != null)
                        {
                            tableItems.Rows.Clear();
                        }
                    }
                }
            }
        }

        private void buttonAnterior_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            activeRecordIndex = activeRecordIndex - 1;
            // Order matters: the label and buttons are refreshed from the new index first.
            // setActiveRecord then loads the row, fills its items, raises ActiveRowChanged and has
            // the last say on Edit and Delete.
            RefreshRowScroll();

            setActiveRecord();
        }

        private void buttonSiguiente_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // From index 3 of 5 this gives 4, the last row, so RefreshRowScroll hides Next and
            // Last and the counter reads "5 de 5".
            activeRecordIndex = activeRecordIndex + 1;
            RefreshRowScroll();

            setActiveRecord();
        }

        /// <summary>
        /// Same order as the other arrows: index first, then counter and arrows, then the row
        /// itself.
        /// </summary>
        private void buttonUltimo_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Jumps to Rows.Count - 1. This relies on table being non-null; with zero rows the
            // index becomes -1.
            activeRecordIndex = table.Rows.Count - 1;
            RefreshRowScroll();

            setActiveRecord();
        }

        #endregion

        private void buttonPrecio_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            precioClicked();
        }

        #region Events

        #region Events ButtonPrecioClick

        public event ButtonPrecioClickedEventhandler ButtonPrecioClick;

        /// <summary>
        /// The null check lets the toolbar run with no subscriber; each raiser below follows the
        /// same pattern.
        /// </summary>
        private void precioClicked()
        {
            if (ButtonPrecioClick != null)
            {
                ButtonPrecioClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ActiveRowChanged

        /// <summary>
        /// Raised from fillDataTable, from New and from setActiveRecord. The argument holds
        /// activeRecord, which is null after a load that returned no rows.
        /// </summary>
        public event ActiveRowChangedEventhandler ActiveRowChanged;

        private void activeRowChanged()
        {
            // Items are reloaded before the event is raised, so handlers can read TableItems for
            // the new row.
            fillItems();

            if (ActiveRowChanged != null)
            {
                // TableItems already holds the items for this row when handlers run, because
                // fillItems ran first.
                ActiveRowChanged(this, new ActiveRowChangedEventArgs(activeRecord));
            }
        }
        #endregion

        #region Events ButtonPrimeroClick

        public event ButtonPrimeroClickedEventhandler ButtonPrimeroClick;

        private void primeroClicked()
        {
            if (ButtonPrimeroClick != null)
            {
                ButtonPrimeroClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonAnteriorClick

        public event ButtonAnteriorClickedEventhandler ButtonAnteriorClick;

        private void anteriorClicked()
        {
            if (ButtonAnteriorClick != null)
            {
                ButtonAnteriorClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonSiguienteClick

        public event ButtonSiguienteClickedEventhandler ButtonSiguienteClick;

        private void siguienteClicked()
        {
            if (ButtonSiguienteClick != null)
            {
                ButtonSiguienteClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonUltimoClick

        public event ButtonUltimoClickedEventhandler ButtonUltimoClick;

        private void ultimoClicked()
        {
            if (ButtonUltimoClick != null)
            {
                ButtonUltimoClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonAsistenteClick

        /// <summary>
        /// Raised from the Asistente button, which refreshButtons shows only in browse mode and
        /// only when ShowBtnAsistente is true.
        /// </summary>
        public event ButtonAsistenteClickedEventhandler ButtonAsistenteClick;

        private void asistenteClicked()
        {
            if (ButtonAsistenteClick != null)
            {
                ButtonAsistenteClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonEliminarClick

        /// <summary>
        /// Raised from Delete, which is disabled during edits and for rows whose Observaciones
        /// marks them as cancelled or deleted.
        /// </summary>
        public event ButtonEliminarClickedEventhandler ButtonEliminarClick;

        private void eliminarClicked()
        {
            if (ButtonEliminarClick != null)
            {
                ButtonEliminarClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events WebServiceStatusChanged

        /// <summary>
        /// The check runs synchronously when ShowBtnWebService becomes true, so a handler attached
        /// after that misses the first result.
        /// </summary>
        public event WebServiceStatusChangedEventhandler WebServiceStatusChanged;

        private void webServiceStatusChanged(VDWebServiceStatus st)
        {
            if (WebServiceStatusChanged != null)
            {
                WebServiceStatusChanged(this, new WebServiceStatusEventArgs(st));
            }
        }

        #endregion

        #region Events ButtonCloseClick

        /// <summary>
        /// Raised from the Close button, which refreshButtons hides during edits.
        /// </summary>
        public event ButtonCloseClickedEventhandler ButtonCloseClick;

        private void closeClicked()
        {
            if (ButtonCloseClick != null)
            {
                ButtonCloseClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonKeyboardClick

        /// <summary>
        /// Raised after the soft keyboard has already been toggled.
        /// </summary>
        public event ButtonKeyClickedEventhandler ButtonKeyboardClick;

        private void keyClicked()
        {
            if (ButtonKeyboardClick != null)
            {
                ButtonKeyboardClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonSyncClick

        public event ButtonSyncClickedEventhandler ButtonSyncClick;

        private void syncClicked()
        {
            if (ButtonSyncClick != null)
            {
                ButtonSyncClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonConfigClick

        public event ButtonConfigClickedEventhandler ButtonConfigClick;

        private void configClicked()
        {
            if (ButtonConfigClick != null)
            {
                ButtonConfigClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonNewClick

        /// <summary>
        /// Raised last, after the new row was added and edit mode entered, so handlers can fill the
        /// active row directly.
        /// </summary>
        public event ButtonNewClickedEventhandler ButtonNewClick;

        private void newClicked()
        {
            if (ButtonNewClick != null)
            {
                ButtonNewClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonEditClick

        /// <summary>
        /// Raised after newMode was cleared and the fields were enabled.
        /// </summary>
        public event ButtonEditClickedEventhandler ButtonEditClick;

        private void editClicked()
        {
            if (ButtonEditClick != null)
            {
                ButtonEditClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonSaveClick

        public event ButtonSaveClickedEventhandler ButtonSaveClick;

        private void saveClicked()
        {
            if (ButtonSaveClick != null)
            {
                ButtonSaveClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events ButtonCancelClick

        /// <summary>
        /// Raised while still in edit mode, before editModeExit locks the fields.
        /// </summary>
        public event ButtonCancelClickedEventhandler ButtonCancelClick;

        private void cancelClicked()
        {
            if (ButtonCancelClick != null)
            {
                ButtonCancelClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Events EditModeChanged

        /// <summary>
        /// Raised after refreshButtons and the LabelData switch, so handlers see the final button
        /// layout.
        /// </summary>
        public event EditModeChangedEventhandler EditModeChanged;

        private void editModeChanged()
        {
            if (EditModeChanged != null)
            {
                EditModeChanged(this, new EditModeChangedEventArgs(editMode));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised before the status check that follows the click.
        /// </summary>
        public event ButtonWebServiceClickedEventhandler ButtonWebServiceClick;

        private void webServiceClicked()
        {
            if (ButtonWebServiceClick != null)
            {
                ButtonWebServiceClick(this, new ButtonClickedEventArgs());
            }
        }

        #endregion

        #region Button Minimizar Events
        public event ButtonMinimizeClickedEventhandler ButtonMinimizeClick;

        private void minimizeClicked()
        {
            if (ButtonMinimizeClick != null)
            {
                ButtonMinimizeClick(this, new ButtonClickedEventArgs());
            }
        }
        #endregion

        #region Button Minimizar Events

        /// <summary>
        /// Only raises the event; the toolbar does not minimize the form itself.
        /// </summary>
        private void buttonMinimizar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            minimizeClicked();
        }


        #endregion

        #endregion

    }
}
