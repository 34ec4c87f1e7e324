using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Tira de teclas con las letras de la A a la Z para saltar en una lista.
    /// </summary>
    public class ABCButtonSet : System.Windows.Forms.UserControl
    {
        #region Atributos
        private const string LETRAS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const int ALTO_TECLA = 18;

        private ButtonXx18[] teclas;
        /// <summary>
        /// The key last pressed. ButtonXx18 leaves its pressed image up after the press, so this
        /// key stays marked until another one is pressed (or the keys are redrawn).
        /// </summary>
        private ButtonXx18 teclaActual;
        /// <summary>
        /// The letter images drawn for the current key size, disposed when the keys are redrawn.
        /// </summary>
        private List<Image> imagenes;
        private SelectedChangedEventhandler selectedChanged;
        #endregion

        #region Eventos
        public delegate void SelectedChangedEventhandler(object sender, SelectedChangedEventArgs e);

        /// <summary>
        /// Raised on every key press with the key's capital letter, also when the same key is
        /// pressed again.
        /// </summary>
        public event SelectedChangedEventhandler SelectedChanged
        {
            add
            {
                selectedChanged += value;
            }
            remove
            {
                selectedChanged -= value;
            }
        }

        private void onSelectedChanged(string letra)
        {
            if (selectedChanged != null)
            {
                selectedChanged(this, new SelectedChangedEventArgs(letra));
            }
        }
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The keys are gone with base.Dispose, so their images can be freed.
            if (disposing)
            {
                liberarImagenes();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ABCButtonSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ABCButtonSet";
            this.Size = new System.Drawing.Size(238, 20);
            this.Resize += new System.EventHandler(this.ABCButtonSet_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        public ABCButtonSet()
        {
            imagenes = new List<Image>();
            InitializeComponent();
            crearTeclas();
            ubicarTeclas();
        }
        #endregion

        #region Privados
        private void crearTeclas()
        {
            this.SuspendLayout();
            teclas = new ButtonXx18[LETRAS.Length];
            for (int i = 0; i < LETRAS.Length; i++)
            {
                ButtonXx18 tecla = new ButtonXx18();
                tecla.Name = "tecla" + LETRAS[i];
                tecla.Tag = LETRAS[i].ToString();
                tecla.TabIndex = i;
                tecla.ButtonClick += new ButtonBaseXx18.ButtonClickEventhandler(this.tecla_ButtonClick);
                teclas[i] = tecla;
                this.Controls.Add(tecla);
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shares the width among the keys: 238 pixels give 26 keys of 9, the first 4 one pixel
        /// wider. ButtonXx18 draws no letter of its own, so each key gets its letter drawn here.
        /// </summary>
        private void ubicarTeclas()
        {
            if (teclas == null) { return; }
            List<Image> anteriores = imagenes;
            imagenes = new List<Image>();
            int ancho = Math.Max(1, this.Width / teclas.Length);
            int sobra = Math.Max(0, this.Width - ancho * teclas.Length);
            int top = Math.Max(0, (this.Height - ALTO_TECLA) / 2);
            int left = 0;
            for (int i = 0; i < teclas.Length; i++)
            {
                int w = ancho + (i < sobra ? 1 : 0);
                string letra = (string)teclas[i].Tag;
                Image normal = dibujarLetra(letra, w, Color.White, Color.Navy);
                Image presionada = dibujarLetra(letra, w, Color.Navy, Color.White);
                Image deshabilitada = dibujarLetra(letra, w, Color.White, Color.Gray);
                imagenes.Add(normal);
                imagenes.Add(presionada);
                imagenes.Add(deshabilitada);
                teclas[i].ReDrawButton(normal, presionada, deshabilitada, w, ALTO_TECLA);
                teclas[i].Location = new Point(left, top);
                left += w;
            }
            // The old images are freed only once no key shows them.
            foreach (Image img in anteriores)
            {
                img.Dispose();
            }
        }

        private Image dibujarLetra(string letra, int ancho, Color fondo, Color tinta)
        {
            Bitmap bmp = new Bitmap(ancho, ALTO_TECLA);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Tahoma", 7F, FontStyle.Bold))
            using (SolidBrush brushFondo = new SolidBrush(fondo))
            using (SolidBrush brushTinta = new SolidBrush(tinta))
            using (Pen borde = new Pen(Color.LightGray))
            using (StringFormat sf = new StringFormat())
            {
                g.FillRectangle(brushFondo, 0, 0, ancho, ALTO_TECLA);
                g.DrawRectangle(borde, 0, 0, ancho - 1, ALTO_TECLA - 1);
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(letra, font, brushTinta, new RectangleF(0, 0, ancho, ALTO_TECLA), sf);
            }
            return bmp;
        }

        private void liberarImagenes()
        {
            foreach (Image img in imagenes)
            {
                img.Dispose();
            }
            imagenes.Clear();
        }
        #endregion

        #region Eventos Controles
        private void tecla_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            ButtonXx18 tecla = (ButtonXx18)sender;
            if (teclaActual != null && teclaActual != tecla)
            {
                teclaActual.SetNormalPicture();
            }
            teclaActual = tecla;
            onSelectedChanged((string)tecla.Tag);
        }

        private void ABCButtonSet_Resize(object sender, EventArgs e)
        {
            ubicarTeclas();
        }
        #endregion
    }
}
