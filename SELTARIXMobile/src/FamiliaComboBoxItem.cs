/*
 * Bundles a short family ID, an order string and a description into one item whose text form is
 * the description alone.
 */
namespace SELTARIX.Mobile
{
    public class FamiliaComboBoxItem
    {
        private short familiaID;

        public short FamiliaID
        {
            get { return familiaID; }
            set { familiaID = value; }
        }
        private string orden;

        public string Orden
        {
            get { return orden; }
            set { orden = value; }
        }
        /// <summary>
        /// Description has no property, so only the three-argument constructor sets it; after the
        /// parameterless constructor it stays null, and ToString then returns null.
        /// </summary>
        private string descripcion;


        public FamiliaComboBoxItem()
        {
        }

        public FamiliaComboBoxItem(short fmID, string desc, string ord)
        {
            this.familiaID = fmID;
            this.descripcion = desc;
            this.orden = ord;
        }

        public override string ToString()
        {
            return descripcion;
        }
    }


}
