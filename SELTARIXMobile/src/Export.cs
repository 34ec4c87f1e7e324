using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using SELTARIX.Mobile.SyncService;

namespace SELTARIX.Mobile
{
    public class Export
    {

        /// <summary>
        /// Delegado para eventos de proceso.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ProcessStartEventhandler(object sender, ProcessStartEventArgs e);
        /// <summary>
        /// As in Import, the four events are raised synchronously on the thread that calls
        /// DoExport.
        /// </summary>
        public delegate void ProcessProgressEventhandler(object sender, ProcessProgressEventArgs e);
        public delegate void ProcessEndEventhandler(object sender, ProcessEndEventArgs e);
        public delegate void InternetUseEventhandler(object sender, InternetUseEventArgs e);

        SELTARIX.Mobile.SyncService.SyncService svc = new SELTARIX.Mobile.SyncService.SyncService();
        SELTARIX.Mobile.SyncService.AuthenticationHeader auth = new SELTARIX.Mobile.SyncService.AuthenticationHeader();

        /// <summary>
        /// True only when the server answered that it stored the orders.
        /// </summary>
        private bool envioOk;

        public bool EnvioOk
        {
            get { return envioOk; }
        }

        private short vendedorID;
        /// <summary>
        /// Null when the orders come from a DataSet (a backup sent again).
        /// </summary>
        private VDMobileDataBase vdDatabase;
        private DataSet ds;

        /// <summary>
        /// Envia los pedidos de la base (tablas Pedido y PedidoItem), guardando antes una copia.
        /// </summary>
        public Export(VDMobileDataBase db, short vendedorID, ref MobileConfig cfg)
        {
            envioOk = false;
            vdDatabase = db;
            this.vendedorID = vendedorID;
            this.auth.UserName = "<SYNC_USER>";
            this.auth.Password = "<SYNC_PASSWORD>";
        }

        /// <summary>
        /// Reenvia los pedidos de una copia ya leida (tablas Pedido y PedidoItem).
        /// </summary>
        public Export(DataSet ds, ref MobileConfig cfg)
            : this(null, Convert.ToInt16(cfg.User.VendedorID), ref cfg)
        {
            this.ds = ds;
        }

        private string getTempFolder()
        {
            return System.IO.Path.GetDirectoryName(new Uri(GetType().Assembly.GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Nombre de la copia: BACKUP y la fecha yyyyMMddHHmmss, como la lee SyncForm al reenviar.
        /// </summary>
        private string getBackupFileName()
        {
            return this.getTempFolder() + "\\BACKUP" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".VDZ";
        }

        /// <summary>
        /// Metodo que hace la exportación.
        /// </summary>
        public void DoExport()
        {
            processstart();
            string m = String.Empty;

            #region Lectura de los pedidos
            if (vdDatabase != null)
            {
                processprogress("Leyendo");
                try
                {
                    ds = new DataSet("Pedidos");
                    ds.Tables.Add(leerTabla("Pedido"));
                    ds.Tables.Add(leerTabla("PedidoItem"));
                }
                catch (Exception le)
                {
                    m = le.Message;
                    ds = null;
                }
            }
            #endregion

            #region Compresion y envio
            if (ds != null)
            {
                processprogress("Comprimiendo");
                // The XML is a temporary file ("tmp", which SyncForm clears before each sync). From
                // the database the compressed file is the backup and stays; a resend keeps none.
                string tmpname = this.getTempFolder() + "\\tmp" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                string xmlname = tmpname + "up.XML";
                string zipname = (vdDatabase != null) ? this.getBackupFileName() : tmpname + "up.VDZ";
                byte[] bytes = null;
                try
                {
                    ds.WriteXml(xmlname, XmlWriteMode.WriteSchema);
                    if (Comprimir.Compress(xmlname, zipname))
                        bytes = File.ReadAllBytes(zipname);
                    else
                        m = "No se pudo comprimir";
                    File.Delete(xmlname);
                    if (vdDatabase == null)
                        File.Delete(zipname);
                }
                catch (Exception ce)
                {
                    m = ce.Message;
                }

                if (bytes != null)
                {
                    processprogress("Enviando");
                    try
                    {
                        internetuse(true);
                        envioOk = svc.SendOrders(this.auth.UserName, this.auth.Password, this.vendedorID, bytes);
                        if (!envioOk)
                            m = "El servidor no guardo los pedidos";
                    }
                    catch (Exception ws)
                    {
                        m = ws.Message;
                    }
                    internetuse(false);
                }
            }
            #endregion

            // The order tables are left as they are: the Import that follows a good send empties
            // them, and a failed send keeps them for the next sync.
            if (envioOk)
            {
                m = "Ok";
            }
            processend(m);
        }

        private DataTable leerTabla(string tabla)
        {
            // Table names cannot be SQL parameters; they come only from DoExport.
            DataTable dt = new DataTable(tabla);
            SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM " + tabla, this.vdDatabase.Connection);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            da.Fill(dt);
            da.Dispose();
            cmd.Dispose();
            return dt;
        }


        #region Evento de comienzo de proceso ....

        /// <summary>
        /// Evento para indicar el comiento de proceso.
        /// </summary>
        public event ProcessStartEventhandler ProcessStart;

        private void processstart()
        {
            if (ProcessStart != null)
            {
                ProcessStart(this, new ProcessStartEventArgs());
            }
        }

        #endregion

        #region Evento de progreso del proceso
        /// <summary>
        /// Evento para indicar el progreso del proceso.
        /// </summary>
        public event ProcessProgressEventhandler ProcessProgress;

        private void processprogress(string text)
        {
            if (ProcessProgress != null)
            {
                ProcessProgress(this, new ProcessProgressEventArgs(text));
            }
        }

        #endregion

        #region Evento de fin de proceso
        /// <summary>
        /// Evento para indicar el fin del proceso: "Ok", o el motivo por el que no se envio.
        /// </summary>
        public event ProcessEndEventhandler ProcessEnd;

        private void processend(string text)
        {
            if (ProcessEnd != null)
            {
                ProcessEnd(this, new ProcessEndEventArgs(text));
            }
        }

        #endregion

        #region Evento de uso de Internet

        /// <summary>
        /// Evento de uso de Internet: true antes de llamar al servicio, false al terminar.
        /// </summary>
        public event InternetUseEventhandler InternetUse;

        private void internetuse(bool use)
        {
            if (InternetUse != null)
            {
                InternetUse(this, new InternetUseEventArgs(use));
            }
        }

        #endregion
    }
}
