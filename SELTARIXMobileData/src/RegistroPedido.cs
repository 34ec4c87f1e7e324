/*
 * Holds one order (pedido) in memory: ids, total, date, notes and a PrefijoNumero for its
 * comprobante. initVars first sets every field to a default. LoadRegister then overwrites each
 * field from its DataRow column when the value is present, non-blank and convertible. The column
 * names match the Pedido table that VDMobileDataBase creates, so a row from Buscar("Pedido", ...)
 * carries every column LoadRegister reads.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Registro de un pedido.
    /// </summary>
    public class RegistroPedido
    {
        #region Variables Privadas
        private int pedidoID;
        private int clienteID;
        private double total;
        private System.DateTime fecha;
        private string obs;
        /// <summary>
        /// initVars always creates this object, and LoadRegister writes into it rather than
        /// replacing it, so it is not null after either constructor.
        /// </summary>
        private PrefijoNumero numeroComprobante;
        #endregion
        #region Metodos Publicos
        #region Properties
        public int PedidoID
        {
            get { return this.pedidoID; }
            set { this.pedidoID = value; }
        }
        public int ClienteID
        {
            get { return this.clienteID; }
            set { this.clienteID = value; }
        }
        public PrefijoNumero NumeroComprobante
        {
            get { return this.numeroComprobante; }
            set { this.numeroComprobante = value; }
        }

		
        public double Total
        {
            get{return this.total;}
            set{this.total = value;}
        }		 
        public System.DateTime Fecha
        {
            get { return this.fecha; }
            set { this.fecha = value; }
        }
        public string Observaciones
        {
            get { return this.obs; }
            set { this.obs = value; }
        }
        #endregion
        public RegistroPedido()
        {
            this.initVars();
        }
        /// <summary>
        /// Defaults are set first so that any column LoadRegister skips still holds a defined
        /// value.
        /// </summary>
        public RegistroPedido(DataRow dr)
        {
            this.initVars();
            LoadRegister(dr);
        }
        private void initVars()
        {
            this.pedidoID = 0;            
            this.clienteID = 0;
            this.numeroComprobante = new PrefijoNumero();
            this.numeroComprobante.Prefijo = 0;
            this.numeroComprobante.Numero = 0;
            this.total = 0;
            // Defaults to the current time, so a row whose Fecha is missing or unparseable reads
            // as dated now.
            this.fecha = System.DateTime.Now;
            this.obs = string.Empty;                                   
        }

        /// <summary>
        /// Each column is converted independently. DBNull, whitespace-only text or a failed
        /// conversion leaves that field unchanged, and one bad column does not stop the rest. dr
        /// must be non-null and contain all seven columns, because the indexer lookups sit outside
        /// the try blocks. Calling this again on a loaded record overwrites only the columns that
        /// convert, so values from an earlier row can remain.
        /// </summary>
        public void LoadRegister(DataRow dr)
        {
            //Cargo PedidoID
            if (dr["PedidoID"] != DBNull.Value)
            {
                if (dr["PedidoID"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.pedidoID = Convert.ToInt32(dr["PedidoID"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            //Cargo ClienteID
            if (dr["ClienteID"] != DBNull.Value)
            {
                if (dr["ClienteID"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.clienteID = Convert.ToInt32(dr["ClienteID"].ToString());
                    }
                    catch (Exception ex) { }
                }
            } 
            //Cargo Total
            if (dr["Total"] != DBNull.Value)
            {
                if (dr["Total"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.total = Convert.ToDouble(dr["Total"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            //Cargo la Fecha
            if (dr["Fecha"] != DBNull.Value)
            {
                if (dr["Fecha"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        // Date text is also parsed with the current culture's format rules.
                        this.fecha = Convert.ToDateTime(dr["Fecha"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            //Cargo Numero de Comprobante
            if (dr["Prefijo"] != DBNull.Value)
            {
                if (dr["Prefijo"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        // Prefijo and Numero are set separately on the existing object. A row with
                        // only one of them still updates that half, unlike PrefijoNumero(DataRow),
                        // which needs both.
                        this.numeroComprobante.Prefijo = Convert.ToInt32(dr["Prefijo"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            if (dr["Numero"] != DBNull.Value)
            {
                if (dr["Numero"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.numeroComprobante.Numero = Convert.ToInt32(dr["Numero"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            //Cargo Observaciones
            if (dr["Observaciones"] != DBNull.Value)
            {
                // Whitespace-only notes keep the empty-string default. Any other text is stored
                // untrimmed.
                if (dr["Observaciones"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.obs = dr["Observaciones"].ToString();
                    }
                    catch (Exception ex) { }
                }
            }
        }
       

        #endregion 
    }
}
