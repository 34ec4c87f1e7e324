namespace SELTARIX.Mobile
{
    /// <summary>
    /// Un producto del arbol de familias, con su precio general.
    /// </summary>
    public class FamilyCategory
    {
        private int productoID;
        private string descripcion;
        private string descripcionLarga;
        private double precioGeneral;

        public int ProductoID
        {
            get { return productoID; }
            set { productoID = value; }
        }

        /// <summary>
        /// Descripcion corta, the text of the product's node.
        /// </summary>
        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }

        public string DescripcionLarga
        {
            get { return descripcionLarga; }
            set { descripcionLarga = value; }
        }

        /// <summary>
        /// Precio de la lista general (PrecioID 1) por caja.
        /// </summary>
        public double PrecioGeneral
        {
            get { return precioGeneral; }
            set { precioGeneral = value; }
        }

        public FamilyCategory(int pid, string desc, string descLarga, double precio)
        {
            this.productoID = pid;
            this.descripcion = desc;
            this.descripcionLarga = descLarga;
            this.precioGeneral = precio;
        }
    }
}
