//------------------------------------------------------------------------------
// The client of the central server's SyncService.asmx web service (SOAP 1.1, document/literal,
// wrapped, namespace http://tempuri.org/), written as a web reference generates it, with only the
// calls the program makes. The server can't be had here; stubs/SyncServer stands in for it.
//------------------------------------------------------------------------------

namespace SELTARIX.Mobile.SyncService
{
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SyncServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class SyncService : SoapHttpClientProtocol
    {
        public SyncService()
        {
            this.Url = "http://sync.example/sync/SyncService.asmx";
        }

        /// <summary>True when the server is up. Throws (WebException) when it can't be reached.</summary>
        [SoapDocumentMethod("http://tempuri.org/ServiceAliveMobile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ServiceAliveMobile(string user, string password)
        {
            object[] results = this.Invoke("ServiceAliveMobile", new object[] { user, password });
            return ((bool)(results[0]));
        }

        /// <summary>The user whose key is llave: a table with its one row, or with no row.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetUserData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetUserData(string user, string password, string llave)
        {
            object[] results = this.Invoke("GetUserData", new object[] { user, password, llave });
            return ((DataTable)(results[0]));
        }

        /// <summary>The catalogue for the seller: a DataSet XML (with its schema) compressed with Comprimir.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetDataSetByteArray", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetDataSetByteArray(string user, string password, int vendedorID)
        {
            object[] results = this.Invoke("GetDataSetByteArray", new object[] { user, password, vendedorID });
            return ((byte[])(results[0]));
        }

        /// <summary>The server's clock, in UTC.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetDateTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public System.DateTime GetDateTime(string user, string password)
        {
            object[] results = this.Invoke("GetDateTime", new object[] { user, password });
            return ((System.DateTime)(results[0]));
        }

        /// <summary>Sends the seller's orders: data is a DataSet XML (with its schema) holding the
        /// tables Pedido and PedidoItem, compressed with Comprimir. True when the server stored them.</summary>
        [SoapDocumentMethod("http://tempuri.org/SendOrders", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SendOrders(string user, string password, int vendedorID, [XmlElement(DataType = "base64Binary")] byte[] data)
        {
            object[] results = this.Invoke("SendOrders", new object[] { user, password, vendedorID, data });
            return ((bool)(results[0]));
        }
    }

    /// <summary>The service's sign-in header. The program keeps its user name and password here and
    /// passes them to each call as arguments.</summary>
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class AuthenticationHeader : SoapHeader
    {
        private string userNameField;
        private string passwordField;

        public string UserName
        {
            get { return this.userNameField; }
            set { this.userNameField = value; }
        }

        public string Password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
    }
}
