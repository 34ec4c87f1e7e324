using System;
using System.Data;

namespace SELTARIX.Mobile.Users
{
    /// <summary>
    /// El usuario (vendedor) del dispositivo, tal como lo guarda la configuración o lo devuelve el servidor.
    /// </summary>
    public class User
    {
        private string llave = string.Empty;
        private string nombreCompleto = string.Empty;
        private int usuarioID;
        private int vendedorID;

        public string Llave
        {
            get { return llave; }
            set { llave = value; }
        }

        public string NombreCompleto
        {
            get { return nombreCompleto; }
            set { nombreCompleto = value; }
        }

        public int UsuarioID
        {
            get { return usuarioID; }
            set { usuarioID = value; }
        }

        public int VendedorID
        {
            get { return vendedorID; }
            set { vendedorID = value; }
        }

        public User()
        {
        }

        /// <summary>
        /// La fila Cfg de VDConfig.xml, donde la llave se guarda como LlaveX.
        /// </summary>
        public User(DataTable cfg) : this(cfg.Rows[0])
        {
        }

        /// <summary>
        /// Una fila con el usuario: la de la configuración o la que devuelve el servidor.
        /// </summary>
        public User(DataRow dr)
        {
            DataColumnCollection columnas = dr.Table.Columns;
            this.llave = dr[columnas.Contains("LlaveX") ? "LlaveX" : "Llave"].ToString().Trim();
            this.nombreCompleto = dr["NombreCompleto"].ToString().Trim();
            this.vendedorID = Convert.ToInt32(dr["VendedorID"].ToString());
            if (columnas.Contains("UsuarioID") && dr["UsuarioID"].ToString().Trim().Length >= 1)
            {
                this.usuarioID = Convert.ToInt32(dr["UsuarioID"].ToString());
            }
        }
    }
}
