/*
 * Wraps one SqlConnection to a SQL Server named by the caller's connection string, following the
 * same pattern as the mobile database class. Open connects once and sets opened, and Close
 * disposes the connection. Buscar opens lazily and fills SearchResults with SELECT * from a table,
 * optionally filtered by a pasted-in condition. Errors are shown in a message box and swallowed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
 

namespace SELTARIX.Mobile
{
    /// <summary>
    /// VDServerDataBase permite abrir conexiones con servidores SQL para consultar por pedidos, entre otras tareas.
    /// </summary>
    public class VDServerDataBase
    {
        #region Variables Privadas
        private SqlConnection connection;
        private DataTable searchResults;
        private string database;
        private string connectionString;
        private bool opened;
        #endregion

        public SqlConnection Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }
        /// <summary>
        /// Resultados de la última consulta.
        /// </summary>
        public DataTable SearchResults
        {
            get { return this.searchResults; }
            set { this.searchResults = value; }
        }
        public bool Opened
        {
            get { return this.opened; }
            set { this.opened = value; }
        }

        /// <summary>
        /// The connection string is stored unchanged and is only used when Open runs.
        /// </summary>
        public VDServerDataBase(string connstr)
        {  
            connectionString = connstr;
            opened = false;
        }
        /// <summary>
        /// Both catch branches show the same message with the same caption. After a failure opened
        /// stays false, so the next Buscar tries to connect again.
        /// </summary>
        public void Open()
        {
            if (!opened) {
                try {									 
                    connection = new SqlConnection(connectionString);	
                    connection.Open();
                    opened = true;
                } catch (SqlException ex) {					
                    System.Windows.Forms.MessageBox.Show(ex.Message,"Open Server Conn");
                } catch (Exception ex) {						
                    System.Windows.Forms.MessageBox.Show(ex.Message,"Open Server Conn");
                }				
            }			
		
        }
        public void Close()
        {
		
            if (opened) {			
                connection.Close();
                connection.Dispose();			 
                opened = false;
            }
        }
      
        /// <summary>
        /// Same string-built query as the mobile Buscar; the condition must already be valid SQL.
        /// </summary>
        public void Buscar(string tabla,string condicion)
        {
            if (!opened) { Open(); }
            try {
                // The table name is trimmed only for the DataTable's name, not in the SQL. The
                // table is created before querying, so a failure leaves SearchResults empty.
                searchResults = new DataTable(tabla.Trim() + "SearchResults");
                string sql = (condicion.Trim() != "") ? "SELECT * FROM " + tabla + " WHERE " + condicion : "SELECT * FROM " + tabla;
                SqlCommand cmd = new SqlCommand(sql, connection);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);			 
                adp.Fill(searchResults);		
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
	   
        }
          

    }
}
