/*
 * Keeps the handheld's settings (database login, terminal number, order and collection numbering,
 * web-service server and signed-in user) as a one-row table named Cfg in VDConfig.xml next to the
 * assembly. The constructor loads that file through cargarConfiguracion. A missing file, or a
 * table without exactly one row, makes guardarConfiguracion(true) write defaults and mark the
 * settings as not OK; otherwise the fields are read and the file is rewritten. Property changes
 * reach disk only through Save. The class also builds request URLs for the server, hands out
 * per-terminal counters from the local TerminalConfig table, and raises SyncReady on request.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using SELTARIX.Mobile.Users;

namespace SELTARIX.Mobile
{
    public class MobileConfig
    {
        private string _xmlfile;
        private short _configID;
        private string _dataserver;
        private string _database;
        private string _username;
        private string _password;
        private short _terminal;
        private int _screenWidth;
        private int _screenHeight;
        /// <summary>
        /// Order and collection numbering: a short prefix and an int number for each, persisted as
        /// PrefijoPedido/NumeroPedido and PrefijoCobro/NumeroCobro.
        /// </summary>
        private short _prefijoPedido;
        private int _pedido;
        private short _prefijoCobro;
        private int _cobro;
        private string _webServiceServer;
        private User user;
        private bool auth;
        /// <summary>
        /// True only after a file with exactly one row was read; writing defaults sets it false.
        /// </summary>
        private bool ok;
        private VDMobileDataBase db;
        private string _connectionString;
        public event MobileConfig.SyncReadyEventhandler SyncReady;
        public string DataServer
        {
            get { return _dataserver; }
            set { _dataserver = value; }
        }

        public string DataBase
        {
            get { return _database; }
            set { _database = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public short Terminal
        {
            get { return _terminal; }
            set { _terminal = value; }
        }

        public int ScreenWidth
        {
            get { return _screenWidth; }
            set { _screenWidth = value; }
        }

        public int ScreenHeight
        {
            get { return _screenHeight; }
            set { _screenHeight = value; }
        }

        public short NumeradorPrefijoPedido
        {
            get { return _prefijoPedido; }
            set { _prefijoPedido = value; }
        }

        public int NumeradorPedido
        {
            get { return _pedido; }
            set { _pedido = value; }
        }

        public short NumeradorPrefijoCobro
        {
            get { return _prefijoCobro; }
            set { _prefijoCobro = value; }
        }

        public int NumeradorCobro
        {
            get { return _cobro; }
            set { _cobro = value; }
        }

        public string WebServiceServer
        {
            get { return _webServiceServer; }
            set { _webServiceServer = value; }
        }

        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public bool IsAuthenticated
        {
            get { return auth; }
            set { auth = value; }
        }

        public bool IsConfigOk
        {
            get { return ok; }
            set { ok = value; }
        }

        /// <summary>
        /// Loads the file before returning, so every property already holds stored or default
        /// values; authentication starts as true.
        /// </summary>
        public MobileConfig(VDMobileDataBase vdd)
        {
            // CodeBase is a URI, so Uri.LocalPath turns it into a file path before the folder is
            // taken; the file name is joined with a literal backslash.
            this._xmlfile = System.IO.Path.GetDirectoryName(new Uri(this.GetType().Assembly.GetName().CodeBase).LocalPath) + @"\VDConfig.xml";
            this.db = vdd;
            this.auth = true;
            this.cargarConfiguracion();
        }

        /// <summary>
        /// The getter always recomputes the string from the four login fields and overwrites
        /// _connectionString, so a value from the setter or from the file lasts only until the next
        /// read. Server srv, database db, user u and password p give Data Source=srv;Initial
        /// Catalog=db;User ID=u;Password=p.
        /// </summary>
        public string ConnectionString
        {
            get{
                this._connectionString = "Data Source=" + _dataserver.Trim() + ";Initial Catalog=" + _database.Trim() + ";User ID=" + _username.Trim() + ";Password=" + _password.Trim();
                return _connectionString;
            }
            set{
                this._connectionString = value;
            }
        }

        #region Methods

        /// <summary>
        /// Writes the current settings to the file as one row, first replacing them with defaults
        /// when vacio is true. Defaults cover the login fields, terminal 0 and a blank user;
        /// numbering and the web-service server keep what they held. Several columns read from
        /// user, so user must be set before any save.
        /// </summary>
        private void guardarConfiguracion(bool vacio)
        {
            if (vacio)
            {
                this._dataserver = "dbserver.example";
                this._username = "DB_USERNAME";
                this._password = "DB_PASSWORD";
                this._database = "SELTARIX";
                this._terminal = 0;
                this.user = new User();
                this.user.Llave = "";
                this.user.NombreCompleto = "";
                this.user.UsuarioID = 0;
                this.user.VendedorID = 0;
                this.ok = false;
            }

            // The table is rebuilt on each save with one column per persisted value; Cfg is the
            // name cargarConfiguracion looks up on reading.
            System.Data.DataTable table = new System.Data.DataTable("Cfg");
            System.Data.DataColumn column;
            System.Data.DataRow row;

            column = new System.Data.DataColumn("ConfigID");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("DataServer");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("UserName");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("Password");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("DataBase");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("ConnectionString");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("WebServiceServer");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("Terminal");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("UsuarioID");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("VendedorID");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("NombreCompleto");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("LlaveX");
            column.DataType = System.Type.GetType("System.String");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("PrefijoPedido");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("NumeroPedido");
            column.DataType = System.Type.GetType("System.Int32");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("PrefijoCobro");
            column.DataType = System.Type.GetType("System.Int16");
            table.Columns.Add(column);

            column = new System.Data.DataColumn("NumeroCobro");
            column.DataType = System.Type.GetType("System.Int32");
            table.Columns.Add(column);


            row = table.NewRow();
            row["ConfigID"] = this._configID;
            row["DataServer"] = this._dataserver;
            row["UserName"] = this._username;
            row["Password"] = this._password;
            row["DataBase"] = this._database;
            // Goes through the getter, so the saved string is rebuilt from the current login
            // fields.
            row["ConnectionString"] = this.ConnectionString;
            row["Terminal"] = this._terminal;
            row["WebServiceServer"] = this._webServiceServer;
            row["UsuarioID"] = this.user.UsuarioID;
            row["VendedorID"] = this.user.VendedorID;
            row["NombreCompleto"] = this.user.NombreCompleto;
            row["LlaveX"] = this.user.Llave;
            row["PrefijoPedido"] = this._prefijoPedido;
            row["NumeroPedido"] = this._pedido;
            row["PrefijoCobro"] = this._prefijoCobro;
            row["NumeroCobro"] = this._cobro;

            

            table.Rows.Add(row);


            table.WriteXml(this._xmlfile);
            table.Dispose();
        }

        /// <summary>
        /// Reads the file through a DataSet that infers its schema from the XML, which brings every
        /// column back as text; that is why each number is parsed with Convert after ToString.
        /// </summary>
        private void cargarConfiguracion()
        {
            if (File.Exists(this._xmlfile))
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(this._xmlfile);
                System.Data.DataTable dt = ds.Tables["Cfg"];

                // Zero or several rows cause defaults to be written, and the
                // guardarConfiguracion(false) call below then writes those defaults a second time.
                if (dt.Rows.Count == 1)
                {
                    this._dataserver = dt.Rows[0]["DataServer"].ToString();
                    this._username = dt.Rows[0]["UserName"].ToString();
                    this._password = dt.Rows[0]["Password"].ToString();
                    this._database = dt.Rows[0]["DataBase"].ToString();
                    this._terminal = Convert.ToInt16(dt.Rows[0]["Terminal"].ToString());
                    this._connectionString = dt.Rows[0]["ConnectionString"].ToString();
                    this.user = new User(dt);
                    this._prefijoPedido = Convert.ToInt16(dt.Rows[0]["PrefijoPedido"].ToString());
                    this._pedido = Convert.ToInt32(dt.Rows[0]["NumeroPedido"].ToString());
                    this._prefijoCobro = Convert.ToInt16(dt.Rows[0]["PrefijoCobro"].ToString());
                    this._cobro = Convert.ToInt32(dt.Rows[0]["NumeroCobro"].ToString());
                    // A file without a WebServiceServer column makes this lookup throw; the catch
                    // keeps the field's previous value (null on first load) and the load still
                    // counts as OK.
                    try
                    {
                        this._webServiceServer = dt.Rows[0]["WebServiceServer"].ToString();
                    }
                    catch (Exception ex) { 
                        //pasar no paso nada es para las construcciones anteriores del programa
                    }
                    this.ok = true;
                }
                else
                {
                    this.guardarConfiguracion(true);
                }
                dt.Dispose();
                // Rewrites the file from the fields just read, so it ends up in the current column
                // layout.
                this.guardarConfiguracion(false);
            }
            else
            {
                this.guardarConfiguracion(true);
            }
        }

        public void Save()
        {
            this.guardarConfiguracion(false);
        }

        /// <summary>
        /// Discards unsaved property changes; a missing file or one without exactly one row resets
        /// everything to defaults.
        /// </summary>
        public void Reload()
        {
            this.cargarConfiguracion();
        }

        /// <summary>
        /// Shows a modal Ok-only message, passing this configuration to the form, and disposes the
        /// form after the user dismisses it.
        /// </summary>
        public void Messagebox(string texto)
        {
            MessageBoxForm msgBox = new MessageBoxForm(texto, MessageBoxFormButtons.Ok, this);
            msgBox.ShowDialog();
            msgBox.Close();
            msgBox.Dispose();
        }

        /// <summary>
        /// Builds the base from Constants.GetServerUrl, then doit.aspx with the upper-cased
        /// operation name, the terminal, the id and the user's UsuarioID. An int always prints at
        /// least one character, so ID and USER are always appended: terminal 3, id 15, user 7 end
        /// in TERMINAL=3&amp;ID=15&amp;USER=7.
        /// </summary>
        public System.Uri DoActionServerUrl(WebOperationType optype, int id)
        {
            string urlString;
            string str = Constants.GetServerUrl(this.WebServiceServer);
            string idParam = (id.ToString().Trim().Length >= 1 ? ("&ID=" + id.ToString()) : "");
            string userParam = (user.UsuarioID.ToString().Trim().Length < 1 ? "" : ("&USER=" + user.UsuarioID.ToString().Trim()));
            urlString = str + "doit.aspx?OPERACION=" + optype.ToString().ToUpper() + "&TERMINAL=" + this.Terminal.ToString() + idParam + userParam;
            return new System.Uri(urlString);
        }

        /// <summary>
        /// TomaID maps to the NumeradorProductoToma column and ProductoTomaID to
        /// NumeradorProductoTomaStock. The stored value is read, raised by one, written back and
        /// returned, so each call uses up one number; any exception inside the try, such as a null
        /// or non-numeric value, makes it return 0.
        /// </summary>
        public int GetNewID(VDMobileDataBase db, String field)
        {
            int returned = 0;
            String cmdText = "";
            String column = "";
            if (field == "TomaID") column = "NumeradorProductoToma";
            if (field == "ProductoTomaID") column = "NumeradorProductoTomaStock";
            cmdText = "SELECT " + column + " FROM TerminalConfig";
            SqlCeCommand cmd = new SqlCeCommand(cmdText, db.Connection);
            Object obj = cmd.ExecuteScalar();
            cmd.Dispose();
            try
            {
                int c = Convert.ToInt32(obj.ToString());
                // A zero or negative counter is seeded with the terminal number followed by six
                // zeros: terminal 12 starts at 12000000 and the first ID returned is 12000001.
                // Terminals above 2147 overflow an int here, so the method returns 0.
                if (c <= 0)
                {
                    c = Convert.ToInt32(this.Terminal.ToString().Trim() + "000000");
                }
                // The UPDATE has no WHERE clause, so it sets the column on every row of
                // TerminalConfig.
                cmdText = "UPDATE TerminalConfig SET " + column + " = " + (c + 1);
                cmd = new SqlCeCommand(cmdText, db.Connection);
                cmd.ExecuteScalar();
                cmd.Dispose();
                returned = (c + 1);
            }
            catch (Exception ex) { }
            return returned;
        }
        #endregion

        #region SyncReady Event

        public delegate void SyncReadyEventhandler(object sender, SyncReadyEventArgs e);

        /// <summary>
        /// Raises SyncReady for any subscribers; with none attached nothing happens.
        /// </summary>
        public void NotifySyncReady()
        {
            syncReady();
        }

        private void syncReady()
        {
            if (null != SyncReady)
            {
                SyncReady(this, new SyncReadyEventArgs());
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries no data of its own; receiving the event is the whole signal.
    /// </summary>
    public class SyncReadyEventArgs : System.EventArgs
    {
        public SyncReadyEventArgs() : base()
        {

        }
    }
}
