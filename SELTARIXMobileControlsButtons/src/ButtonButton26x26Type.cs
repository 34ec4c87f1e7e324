/*
 * Enumeration of 29 members numbered from zero; digit members carry a leading underscore because
 * C# identifiers cannot begin with a digit.
 */
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public enum ButtonButton26x26Type { Calculadora, Cancelar, Cerrar, Configuracion, Editar, Teclado, Nuevo, Buscar, Sincronizar, Guardar, ConexionWebServiceOk, ConexionWebServiceBad,Asistente, Eliminar,Pesos,Minimizar,BackSpace,Caja, _0,_1,_2,_3,_4,_5,_6,_7,_8,_9,_Punto}
}
