/*
 * Holds a comprobante's prefix and number as two integers and formats them as a zero-padded
 * "PPPP-NNNNNNNN" string. The values can be set directly, read from a DataRow's "Prefijo" and
 * "Numero" columns, or left at 0.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Prefijo y número de un comprobante.
    /// </summary>
    public class PrefijoNumero
    {
        #region Variables Privadas
        private int prefijo;
        private int numero;
        #endregion
        #region Metodos Publicos
        #region Properties
        public int Prefijo
        {
            get{return this.prefijo;}
            set{this.prefijo = value;}
        }
        public int Numero
        {
            get{return this.numero;}
            set{this.numero = value;}
        }
        #endregion
        public PrefijoNumero()
        {
        }
        /// <summary>
        /// Both columns are read as text and then parsed. A null row or a parse failure leaves both
        /// at 0. If either column is DBNull, neither is assigned, so both keep their default of 0.
        /// A row missing either column throws from the indexer, because that check sits outside the
        /// try.
        /// </summary>
        public PrefijoNumero(DataRow dr)
        {
            if (dr != null)
            {
                if (dr["Prefijo"] != DBNull.Value && dr["Numero"] != DBNull.Value)
                {
                    try
                    {
                        prefijo = Convert.ToInt32(dr["Prefijo"].ToString());
                        numero = Convert.ToInt32(dr["Numero"].ToString());
                    }
                    catch (Exception ex)
                    {
                        prefijo = 0;
                        numero = 0;
                    }
                }
            }
            else
            {
                prefijo = 0;
                numero = 0;
            }
        }
        public PrefijoNumero(int pre, int num)
        {
            prefijo = pre;
            numero = num;
        }
        public override string ToString()
        {
            string tsCP;
            try
            {
                // Padding two zeros gives this same text, so this branch only short-circuits the
                // general case.
                if (prefijo == 0 && numero == 0)
                {
                    tsCP = "0000-00000000";
                }
                else
                {
                    // Prefijo 1 and numero 234 give "0001-00000234". PadLeft never truncates, so a
                    // numero of 123456789 prints all nine digits.
                    tsCP = prefijo.ToString().Trim().PadLeft(4, '0') + "-" + numero.ToString().Trim().PadLeft(8, '0');
                }
            }
            catch (Exception ex)
            {
                tsCP = "0000-00000000";
            }
            return tsCP;
        }
        #endregion 
    }
}
