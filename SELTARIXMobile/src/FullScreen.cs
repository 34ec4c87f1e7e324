using System.Windows.Forms;

/// <summary>
/// Pantalla completa para los formularios. En el dispositivo esto ocultaba la barra de tareas y el
/// botón del teclado (FullScreenFlags); aquí el formulario cubre la pantalla, sin borde.
/// </summary>
public static class FullScreen
{
    public static void StartFullScreen(Form form)
    {
        form.FormBorderStyle = FormBorderStyle.None;
        form.Bounds = Screen.FromControl(form).Bounds;
    }

    public static void StopFullScreen(Form form)
    {
        form.FormBorderStyle = FormBorderStyle.Sizable;
    }
}
