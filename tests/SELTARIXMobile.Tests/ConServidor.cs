extern alias servidor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Servidor = servidor::SELTARIX.Mobile.SyncServer.Servidor;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>
    /// Tests against the server stand-in on a free port, reached as the start command reaches it:
    /// the server names of the code through a proxy on this machine (what http_proxy does).
    /// </summary>
    public abstract class ConServidor : IDisposable
    {
        protected readonly string carpeta;
        protected readonly Servidor servidor;
        private readonly IWebProxy proxyAnterior = WebRequest.DefaultWebProxy;
        protected readonly IWebProxy proxyServidor;

        protected ConServidor()
        {
            carpeta = Path.Combine(Path.GetTempPath(), "syncserver" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(carpeta, "mobileupdate"));
            File.Copy(Path.Combine(CarpetaDe(typeof(Servidor).Assembly), "Datos.xml"), Path.Combine(carpeta, "Datos.xml"));
            int puerto = puertoLibre();
            servidor = new Servidor(puerto, carpeta);
            servidor.Iniciar();
            proxyServidor = new WebProxy("http://127.0.0.1:" + puerto + "/");
            WebRequest.DefaultWebProxy = proxyServidor;
        }

        public virtual void Dispose()
        {
            WebRequest.DefaultWebProxy = proxyAnterior;
            servidor.Detener();
            Directory.Delete(carpeta, true);
        }

        /// <summary>Points the server names at a port where nothing answers.</summary>
        protected static void ServidorCaido()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + puertoLibre() + "/");
        }

        private static int puertoLibre()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        protected static string CarpetaDe(Assembly a)
        {
            return Path.GetDirectoryName(new Uri(a.GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Runs accion, answering every modal window of type T it opens (a message) by closing it;
        /// returns the text of each one's label, or its title where it has none (Mono's message box
        /// keeps its text in the field msgbox_text, with no label).
        /// </summary>
        internal static List<string> Mensajes<T>(Action accion) where T : Form
        {
            List<string> textos = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (!(f is T) || !f.Modal) continue;
                    string texto = f.Text;
                    foreach (Control c in f.Controls) if (c is Label) texto = c.Text;
                    FieldInfo caja = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (caja != null) texto = (string)caja.GetValue(f);
                    textos.Add(texto);
                    f.Close();
                }
            };
            timer.Start();
            try { accion(); }
            finally { timer.Dispose(); }
            return textos;
        }
    }
}
