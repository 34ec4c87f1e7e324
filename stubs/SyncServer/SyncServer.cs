// Stand-in for the central sync server, which can't be had here: its SyncService.asmx web service
// (SOAP 1.1, document/literal, namespace http://tempuri.org/) and its update folder
// /sync/mobileupdate/. It answers from Datos.xml beside it (users and catalogue), keeps the orders
// it receives in PedidosRecibidos.xml beside it, and takes whatever user name and password it gets.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace SELTARIX.Mobile.SyncServer
{
    public class Servidor
    {
        private const string Ns = "http://tempuri.org/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string CarpetaUpdate = "/sync/mobileupdate/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string carpeta;
        private Thread hilo;

        /// <summary>Listens on every address of this machine at puerto (so that requests for the
        /// server's host names sent through http_proxy reach it) and keeps its files in carpeta.</summary>
        public Servidor(int puerto, string carpeta)
        {
            this.carpeta = carpeta;
            listener.Prefixes.Add("http://*:" + puerto + "/");
        }

        public string ArchivoDatos
        {
            get { return Path.Combine(carpeta, "Datos.xml"); }
        }

        public string ArchivoPedidos
        {
            get { return Path.Combine(carpeta, "PedidosRecibidos.xml"); }
        }

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8731;
            Servidor servidor = new Servidor(puerto, AppDomain.CurrentDomain.BaseDirectory);
            servidor.Iniciar();
            Console.WriteLine("SyncServer: http://*:" + puerto + "/ datos " + servidor.ArchivoDatos);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Iniciar()
        {
            listener.Start();
            hilo = new Thread(atender);
            hilo.IsBackground = true;
            hilo.Start();
        }

        public void Detener()
        {
            listener.Close();
            hilo.Join();
        }

        private void atender()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // Detener
                }
                try
                {
                    responder(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        private void responder(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url);
            // Only POST reaches the service. GET or any other method on SyncService.asmx gives
            // 404, whereas an ASP.NET .asmx service answers GET with its help page, or with ?WSDL,
            // its description.
            if (ctx.Request.HttpMethod == "POST" && path.EndsWith("/SyncService.asmx", StringComparison.OrdinalIgnoreCase))
                soap(ctx);
            else if (ctx.Request.HttpMethod == "GET" && path.StartsWith(CarpetaUpdate, StringComparison.OrdinalIgnoreCase))
                archivoUpdate(ctx, Uri.UnescapeDataString(path.Substring(CarpetaUpdate.Length)));
            else
                ctx.Response.StatusCode = 404;
        }

        /// <summary>A file of the folder mobileupdate beside the server (update.xml and what it names).</summary>
        private void archivoUpdate(HttpListenerContext ctx, string nombre)
        {
            string archivo = Path.Combine(Path.Combine(carpeta, "mobileupdate"), Path.GetFileName(nombre));
            if (!File.Exists(archivo))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] datos = File.ReadAllBytes(archivo);
            ctx.Response.ContentType = archivo.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml" : "application/octet-stream";
            ctx.Response.OutputStream.Write(datos, 0, datos.Length);
        }

        private void soap(HttpListenerContext ctx)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(ctx.Request.InputStream);
            XmlNamespaceManager nsm = new XmlNamespaceManager(envelope.NameTable);
            nsm.AddNamespace("soap", SoapNs);
            XmlElement llamada = (XmlElement)envelope.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
            // The method is chosen by the body element's local name alone, and neither SOAPAction
            // nor the element's namespace is read, whereas ASP.NET dispatches .asmx calls by the
            // SOAPAction header by default.
            string metodo = llamada.LocalName;
            Console.WriteLine("  " + metodo);

            Action<XmlWriter> resultado = null;
            string falla = null;
            try
            {
                switch (metodo)
                {
                    case "ServiceAliveMobile":
                        resultado = w => w.WriteString("true");
                        break;
                    case "GetDateTime":
                        DateTime ahora = DateTime.UtcNow;
                        resultado = w => w.WriteString(XmlConvert.ToString(ahora, XmlDateTimeSerializationMode.Utc));
                        break;
                    case "GetUserData":
                        DataTable usuario = buscarUsuario(argumento(llamada, "llave"));
                        resultado = w => { usuario.WriteXmlSchema(w); usuario.WriteXml(w, XmlWriteMode.DiffGram); };
                        break;
                    case "GetDataSetByteArray":
                        byte[] paquete = armarPaquete(int.Parse(argumento(llamada, "vendedorID")));
                        resultado = w => w.WriteBase64(paquete, 0, paquete.Length);
                        break;
                    case "SendOrders":
                        bool guardado = guardarPedidos(int.Parse(argumento(llamada, "vendedorID")), argumento(llamada, "data"));
                        resultado = w => w.WriteString(guardado ? "true" : "false");
                        break;
                    default:
                        falla = "Metodo desconocido: " + metodo;
                        break;
                }
            }
            catch (Exception ex)
            {
                falla = ex.Message;
            }

            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(ms, settings))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                if (falla == null)
                {
                    w.WriteStartElement(metodo + "Response", Ns);
                    w.WriteStartElement(metodo + "Result", Ns);
                    resultado(w);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                else
                {
                    ctx.Response.StatusCode = 500;
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", falla);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
        }

        private static string argumento(XmlElement llamada, string nombre)
        {
            XmlElement e = llamada[nombre, Ns];
            return e == null ? null : e.InnerText;
        }

        /// <summary>Datos.xml is read on every call, so a change to it shows at once.</summary>
        private DataSet leerDatos()
        {
            DataSet datos = new DataSet();
            datos.ReadXml(ArchivoDatos, XmlReadMode.ReadSchema);
            return datos;
        }

        /// <summary>The table Usuario with the row whose Llave is llave (trimmed, any case), or no row.</summary>
        private DataTable buscarUsuario(string llave)
        {
            DataTable usuarios = leerDatos().Tables["Usuario"];
            DataTable resultado = usuarios.Clone();
            foreach (DataRow fila in usuarios.Rows)
            {
                if (string.Equals(fila["Llave"].ToString().Trim(), (llave ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                    resultado.ImportRow(fila);
            }
            return resultado;
        }

        /// <summary>The catalogue tables with only the seller's clients (Cliente.VendedorID, which is
        /// not sent), as a DataSet XML with its schema compressed with Comprimir.</summary>
        private byte[] armarPaquete(int vendedorID)
        {
            DataSet datos = leerDatos();
            datos.Tables.Remove("Usuario");
            DataTable clientes = datos.Tables["Cliente"];
            for (int i = clientes.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToInt32(clientes.Rows[i]["VendedorID"]) != vendedorID)
                    clientes.Rows.RemoveAt(i);
            }
            clientes.Columns.Remove("VendedorID");

            string xml = Path.GetTempFileName();
            string comprimido = Path.GetTempFileName();
            try
            {
                datos.WriteXml(xml, XmlWriteMode.WriteSchema);
                if (!Comprimir.Compress(xml, comprimido))
                    throw new IOException("No se pudo comprimir el paquete");
                return File.ReadAllBytes(comprimido);
            }
            finally
            {
                File.Delete(xml);
                File.Delete(comprimido);
            }
        }

        /// <summary>Adds the orders in data (base64 of a compressed DataSet XML with tables Pedido and
        /// PedidoItem) to PedidosRecibidos.xml, each row marked with the seller. An order sent again
        /// (same seller and PedidoID / PedidoItemID) replaces the stored one. False when data is not
        /// such a package.</summary>
        private bool guardarPedidos(int vendedorID, string data)
        {
            string comprimido = Path.GetTempFileName();
            string xml = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(comprimido, Convert.FromBase64String(data));
                if (!Comprimir.Decompress(comprimido, xml))
                    return false;
                DataSet recibido = new DataSet();
                recibido.ReadXml(xml);
                DataTable pedidos = recibido.Tables["Pedido"];
                DataTable items = recibido.Tables["PedidoItem"];
                if (pedidos == null || items == null)
                    return false;

                DataSet guardados = new DataSet("PedidosRecibidos");
                if (File.Exists(ArchivoPedidos))
                    guardados.ReadXml(ArchivoPedidos, XmlReadMode.ReadSchema);
                agregar(guardados, pedidos, "PedidoID", vendedorID);
                agregar(guardados, items, "PedidoItemID", vendedorID);
                guardados.WriteXml(ArchivoPedidos, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                File.Delete(comprimido);
                File.Delete(xml);
            }
        }

        private static void agregar(DataSet guardados, DataTable recibida, string clave, int vendedorID)
        {
            DataTable tabla = guardados.Tables[recibida.TableName];
            if (tabla == null)
            {
                tabla = recibida.Clone();
                tabla.Constraints.Clear();
                tabla.Columns.Add("VendedorID", typeof(int));
                tabla.PrimaryKey = new DataColumn[] { tabla.Columns["VendedorID"], tabla.Columns[clave] };
                guardados.Tables.Add(tabla);
            }
            foreach (DataRow fila in recibida.Rows)
            {
                DataRow anterior = tabla.Rows.Find(new object[] { vendedorID, fila[clave] });
                if (anterior != null)
                    tabla.Rows.Remove(anterior);
                DataRow nueva = tabla.NewRow();
                foreach (DataColumn columna in recibida.Columns)
                {
                    if (tabla.Columns.Contains(columna.ColumnName))
                        nueva[columna.ColumnName] = fila[columna];
                }
                nueva["VendedorID"] = vendedorID;
                tabla.Rows.Add(nueva);
            }
        }
    }
}
