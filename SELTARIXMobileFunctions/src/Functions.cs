/*
 * Gathers helpers for a device client: mapping the OS version to an enum and a display name,
 * classifying a search string, packing a rubro and code into one product number and back, fetching
 * a URL as text, inserting an audit row into a SQL Server Compact database, and driving an iPAQ
 * wireless radio through a native library. The product-number helpers share one layout, five
 * digits of rubro then five of code, so productoID2Rubro and productoID2Codigo undo
 * rubcod2productoID. Each radio method first calls GetDeviceType, which probes the native library,
 * and on other devices returns a fixed answer without touching the radio.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// GetOsVersion returns only the first five members; Unknown covers any version it does not
    /// list.
    /// </summary>
    public enum OsType
    {
        WindowsMobile6,
        WindowsMobile5,
        WindowsMobile2003,
        WindowsCE,
        Unknown,
        // Names the forms test for; GetOsVersion does not detect them.
        WindowsMobile,
        MobileOS,
        WinCEPocketPC2002,
        xDataWedge
    }

    public enum SearchType
    {
        CodigoBarra,
        Descripcion,
        RubroCodigo,
        Ninguna
    }

    public enum WebOperationType
    {
        SQL2DBF_Stock,
        SQL2DBF_Codes,
        DBF2SQL_Carga,
        Nothing
    }

    public class Functions
    {
        /// <summary>
        /// These native entry points pass an int by reference: the getters write their result into
        /// it, and the setter passes the requested state, 1 for on and 0 for off.
        /// </summary>
        [DllImport("iPAQUtil.dll", SetLastError = true)]
        private static extern bool iPAQSetWLANRadio(ref int status);

        [DllImport("iPAQUtil.dll", SetLastError = true)]
        private static extern bool iPAQGetWLANRadioPresent(ref int status);

        [DllImport("iPAQUtil.dll", SetLastError = true)]
        private static extern bool iPAQGetWLANRadioStatus(ref int status);

        public enum DeviceRadioStatus
        {
            On,
            Off
        }

        public enum DeviceType
        {
            iPAQ,
            Other
        }

        public static bool DesignMode()
        {
            return false;
        }

        /// <summary>
        /// Inserts one RepartoAudit row stamped by the database's own clock through GETDATE, not
        /// the device's. The caller owns conn and must have opened it; a null operacion throws at
        /// Trim before anything runs.
        /// </summary>
        public static bool SaveMobileRepartoAudit(SqlCeConnection conn, int repartoid,
        int productoid, string operacion, short usuarioid)
        {
            string cmdInsert;
            cmdInsert = "INSERT INTO RepartoAudit (RepartoID, ProductoID, Operacion, UsuarioID, Hora)\r\n" +
                        "                            VALUES (@repartoid, @productoid, @operacion, @usuarioid, GETDATE() )";
            SqlCeCommand cmd = new SqlCeCommand(cmdInsert, conn);
            cmd.Parameters.AddWithValue("@repartoid", repartoid);
            cmd.Parameters.AddWithValue("@productoid", productoid);
            cmd.Parameters.AddWithValue("@operacion", operacion.Trim());
            cmd.Parameters.AddWithValue("@usuarioid", usuarioid);
            // The scalar result is discarded; a SQL error propagates as an exception, so a
            // returned true only means the insert ran.
            cmd.ExecuteScalar();
            cmd.Dispose();
            return true;
        }

        /// <summary>
        /// The checks are separate ifs, but no two version pairs overlap, so at most one assigns.
        /// Minor is an integer, so 4.2 and 4.20 are distinct versions; both, and 4.21, map to
        /// WindowsMobile2003, while 5.2 gives WindowsMobile6 and 5.0 gives WindowsCE.
        /// </summary>
        public static OsType GetOsVersion()
        {
            OsType osVersion = OsType.Unknown;
            if (Environment.OSVersion.Version.Major == 5 &&
                    Environment.OSVersion.Version.Minor == 2)
            {
                osVersion = OsType.WindowsMobile6;
            }
            if (Environment.OSVersion.Version.Major == 5 &&
                    Environment.OSVersion.Version.Minor == 1)
            {
                osVersion = OsType.WindowsMobile5;
            }
            if (Environment.OSVersion.Version.Major == 4 &&
                    Environment.OSVersion.Version.Minor == 21)
            {
                osVersion = OsType.WindowsMobile2003;
            }
            if (Environment.OSVersion.Version.Major == 4 &&
                    Environment.OSVersion.Version.Minor == 2)
            {
                osVersion = OsType.WindowsMobile2003;
            }
            if (Environment.OSVersion.Version.Major == 4 &&
                    Environment.OSVersion.Version.Minor == 20)
            {
                osVersion = OsType.WindowsMobile2003;
            }
            if (Environment.OSVersion.Version.Major == 5 &&
                    Environment.OSVersion.Version.Minor == 0)
            {
                osVersion = OsType.WindowsCE;
            }
            return osVersion;
        }

        /// <summary>
        /// Calls GetOsVersion again for each check. Every value GetOsVersion can return has a
        /// branch here, so the initial value is always replaced.
        /// </summary>
        public static string GetOsVersionString()
        {
            string osVersionString = "";
            if (GetOsVersion() == OsType.Unknown)
            {
                osVersionString = "Unknown";
            }
            if (GetOsVersion() == OsType.WindowsCE)
            {
                osVersionString = "Windows CE";
            }
            if (GetOsVersion() == OsType.WindowsMobile2003)
            {
                osVersionString = "PocketPC 2003";
            }
            if (GetOsVersion() == OsType.WindowsMobile5)
            {
                osVersionString = "Windows Mobile 5.0";
            }
            if (GetOsVersion() == OsType.WindowsMobile6)
            {
                osVersionString = "Windows Mobile 6";
            }
            return osVersionString;
        }

        /// <summary>
        /// A slash anywhere means RubroCodigo; otherwise text that parses as a 64-bit integer is a
        /// CodigoBarra, and anything else is a Descripcion. Examples: "12/345" gives RubroCodigo,
        /// "7790001" or "-5" gives CodigoBarra, "leche" gives Descripcion. A null string throws.
        /// </summary>
        public static SearchType EvaluarCadenaBuscar(string buscar)
        {
            SearchType answer = SearchType.Ninguna;
            long lcodigo = 0;
            if (buscar.Contains('/'))
            {
                //Chequear RubroCodigo
                answer = SearchType.RubroCodigo;
            }
            else
            {
                try
                {
                    lcodigo = Convert.ToInt64(buscar.ToString());
                    //Chequear CodigoBarra
                    answer = SearchType.CodigoBarra;
                }
                catch (Exception)
                {
                }
            }
            // Ninguna survives to here only when the parse threw, for instance on words or on
            // digits past the Int64 range; a parsed "0" keeps CodigoBarra.
            if (lcodigo == 0 && answer == SearchType.Ninguna)
            {
                //Chequear Descripcion
                answer = SearchType.Descripcion;
            }
            return answer;
        }

        /// <summary>
        /// True when the DNS lookup returns without throwing; the addresses it finds are not
        /// inspected, and every failure reads as false.
        /// </summary>
        public static bool ServerResolve(string host)
        {
            bool resolve = false;
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(host);
                resolve = true;
            }
            catch (Exception ex)
            {
            }
            return resolve;
        }

        /// <summary>
        /// Splits at the first slash and appends the code, left-padded with zeros to five digits,
        /// to the rubro before parsing as Int32. Example: "12/345" becomes "12" + "00345" =
        /// 1200345. Input with no slash, a non-numeric part, or a result past Int32 such as
        /// "21475/0" gives 0.
        /// </summary>
        public static int rubcod2productoID(string rubcod)
        {
            int ProductoID = 0;
            char car = '/';
            if (rubcod.Contains(car))
            {
                try
                {
                    string sr = rubcod.Trim().Substring(0, rubcod.IndexOf(car));
                    int l = (rubcod.Trim().Length) - (rubcod.IndexOf(car) + 1);
                    string sc = rubcod.Trim().Substring(rubcod.IndexOf(car) + 1, l);
                    string si = sr.Trim() + sc.Trim().PadLeft(5, '0');
                    ProductoID = Convert.ToInt32(si);
                }
                catch (Exception) { }
            }
            return ProductoID;
        }

        /// <summary>
        /// Pads the number to ten digits and reads the first five as the rubro: 1200345 becomes
        /// "0001200345", giving 12.
        /// </summary>
        public static int productoID2Rubro(int pID)
        {
            int iRubro = 0;
            try
            {
                string sProducto = pID.ToString().Trim().PadLeft(10, '0');
                string sR = sProducto.Substring(0, 5);
                iRubro = Convert.ToInt32(sR);
            }
            catch (Exception)
            {
            }
            return iRubro;
        }

        /// <summary>
        /// Reads the last five of the ten padded digits, so 1200345 gives 345; together with
        /// productoID2Rubro this recovers the two parts rubcod2productoID joined.
        /// </summary>
        public static int productoID2Codigo(int pID)
        {
            int iCodigo = 0;
            try
            {
                string sProducto = pID.ToString().Trim().PadLeft(10, '0');
                string sC = sProducto.Substring(5, 5);
                iCodigo = Convert.ToInt32(sC);
            }
            catch (Exception)
            {
            }
            return iCodigo;
        }

        /// <summary>
        /// Issues a GET and returns the whole body as text. Any failure, including a non-success
        /// HTTP status that GetResponse raises as WebException, returns instead an HTML page
        /// showing ERROR! and the exception message, so callers get a string either way and can
        /// only tell the cases apart by content.
        /// </summary>
        public static string webrequest(Uri url)
        {
            string answer = "";
            System.Net.HttpWebResponse resp = null;
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                resp = (System.Net.HttpWebResponse)req.GetResponse();
                // Reads in 8 KB chunks until Read returns 0. Bytes are decoded as UTF-8, as the
                // server sends them; the decoder keeps a character split between two chunks.
                byte[] byteArray = new byte[8192];
                System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
                // Sized for the most characters one full buffer can decode to, so GetChars never
                // overruns chars.
                char[] chars = new char[System.Text.Encoding.UTF8.GetMaxCharCount(byteArray.Length)];
                StringBuilder sb = new StringBuilder();
                System.IO.Stream objStream = resp.GetResponseStream();
                string output = null;
                int count = 0;
                do
                {
                    count = objStream.Read(byteArray, 0, byteArray.Length);
                    if (count != 0)
                    {
                        output =
                                   new string(chars, 0, decoder.GetChars(byteArray, 0, count, chars, 0));
                        sb.Append(output);
                    }
                } while (count > 0);
                answer = sb.ToString();
            }
            catch (Exception ex)
            {
                answer = "<html>\r\n" +
                "                        <head>\r\n" +
                "                            <title></title>\r\n" +
                "                            <style type='text/css'>\r\n" +
                "                                .style1\r\n" +
                "                                {\r\n" +
                "                                    color: #FF0000;\r\n" +
                "                                }\r\n" +
                "                                .style2\r\n" +
                "                                {\r\n" +
                "                                    color: #000000;\r\n" +
                "                                    font-size: small;\r\n" +
                "                                }\r\n" +
                "                            </style>\r\n" +
                "                        </head>\r\n" +
                "                        <body>\r\n" +
                "                            <p class='style1' style='text-align: center'>\r\n" +
                "                                ERROR!</p>\r\n" +
                "                            <p class='style2' style='text-align: center'>\r\n" +
                "                                " + ex.Message + "</p> \r\n" +
                "                        </body>\r\n" +
                "                        </html>";
            }
            finally
            {
                // Closes the response whether reading finished or threw, releasing the connection;
                // resp stays null when the request failed before a response arrived.
                if (resp != null)
                {
                    resp.Close();
                }
            }
            return answer;
        }

        /// <summary>
        /// A device counts as an iPAQ when the native call runs without throwing; where the DLL is
        /// absent the call throws and the device is Other. The call's return value is ignored.
        /// </summary>
        public static DeviceType GetDeviceType()
        {
            DeviceType answer = DeviceType.Other;
            try
            {
                int value = Convert.ToInt32(false);
                iPAQGetWLANRadioPresent(ref value);
                answer = DeviceType.iPAQ;
            }
            catch (Exception ex)
            {
            }
            return answer;
        }

        /// <summary>
        /// Other devices are assumed to have a radio. On an iPAQ the radio counts as present only
        /// when the call succeeds and writes back a non-zero value.
        /// </summary>
        public static bool GetWLanRadioPresent()
        {
            bool answer = true;
            if (Functions.GetDeviceType() == DeviceType.iPAQ)
            {
                // Starting at 0 means a call that leaves the value untouched reads as absent.
                int value = Convert.ToInt32(false);
                answer = iPAQGetWLANRadioPresent(ref value) && value != 0;
            }
            return answer;
        }

        /// <summary>
        /// Other devices always report Off, as does an iPAQ whose status call fails.
        /// </summary>
        public static DeviceRadioStatus GetWLanRadioStatus()
        {
            DeviceRadioStatus answer = DeviceRadioStatus.Off;
            if (Functions.GetDeviceType() == DeviceType.iPAQ)
            {
                int value = Convert.ToInt32(false);
                // The status is the value the call writes back, read only when the call succeeds.
                bool res = iPAQGetWLANRadioStatus(ref value);
                if (res && value != 0)
                {
                    answer = DeviceRadioStatus.On;
                }
            }
            return answer;
        }

        /// <summary>
        /// Returns false on other devices without any native call; on an iPAQ it returns the native
        /// call's success, with 1 passed for On and 0 for Off.
        /// </summary>
        public static bool SetWLanRadio(DeviceRadioStatus st)
        {
            bool answer = false;
            if (Functions.GetDeviceType() == DeviceType.iPAQ)
            {
                bool bst;
                if (st == DeviceRadioStatus.On)
                {
                    bst = true;
                }
                else
                {
                    bst = false;
                }
                int value = Convert.ToInt32(bst);
                bool retl = iPAQSetWLANRadio(ref value);
                if (retl)
                {
                    answer = true;
                }
            }
            return answer;
        }
    }
}
