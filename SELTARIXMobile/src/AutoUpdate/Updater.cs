using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace SELTARIX.Mobile.AutoUpdate
{
    /// <summary>
    /// Looks for a newer version of the program on the update server. The update file is
    ///   &lt;Actualizacion&gt;&lt;Version&gt;1.2.0.0&lt;/Version&gt;&lt;Archivo&gt;SELTARIXMobile.exe&lt;/Archivo&gt;&lt;/Actualizacion&gt;
    /// and Archivo is fetched from the same folder of the server as the update file.
    /// </summary>
    public class Updater
    {
        private string url;

        public Updater(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// When the update file names a newer version than the running program's, fetches its file
        /// into the program's folder and tells the user. When the server can't be reached or has
        /// nothing newer, does nothing: the program goes on starting.
        /// </summary>
        public void CheckForNewVersion()
        {
            try
            {
                Uri uri = new Uri(this.url);
                XmlDocument doc = new XmlDocument();
                doc.Load(new MemoryStream(bajar(uri)));
                Version nueva = new Version(doc.SelectSingleNode("/Actualizacion/Version").InnerText.Trim());
                string archivo = doc.SelectSingleNode("/Actualizacion/Archivo").InnerText.Trim();

                Assembly programa = Assembly.GetEntryAssembly() ?? typeof(Updater).Assembly;
                if (nueva <= programa.GetName().Version)
                    return;

                byte[] datos = bajar(new Uri(uri, archivo));
                string carpeta = Path.GetDirectoryName(new Uri(programa.GetName().CodeBase).LocalPath);
                string destino = Path.Combine(carpeta, Path.GetFileName(archivo));
                // Written beside it first, then put in its place: the running program's own file is
                // replaced, never overwritten while it is loaded.
                File.WriteAllBytes(destino + ".nuevo", datos);
                File.Delete(destino);
                File.Move(destino + ".nuevo", destino);

                MessageBox.Show("Se descargo la version " + nueva.ToString() + ".\r\nVuelva a abrir el programa para usarla.", "Actualizacion");
            }
            catch (Exception)
            {
                // Sin servidor o sin actualizacion valida: se sigue con la version actual.
            }
        }

        private static byte[] bajar(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Timeout = 15000;
            using (WebResponse response = request.GetResponse())
            using (Stream s = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
