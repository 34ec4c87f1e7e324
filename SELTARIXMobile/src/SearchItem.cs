/*
 * Pairs a display text with the DataRow it stands for, so that a list entry carries its row.
 */
using System.Data;

namespace SELTARIX.Mobile
{
    public class SearchItem
    {

        #region -- Variables privadas
        private string text;
        private System.Data.DataRow dataRow;
        #endregion
        
        #region -- Propiedades publicas
        public string Text {
            get { return text; }
            set { text = value; }
        }
        public System.Data.DataRow DataRow {
            get { return dataRow; }
            set { dataRow = value; }
        }
        
        #endregion

        /// <summary>
        /// Both values are stored as given, and neither is checked for null.
        /// </summary>
        public SearchItem(string tx, System.Data.DataRow dr) {
            text = tx;
            dataRow = dr;
        }
    }
}
