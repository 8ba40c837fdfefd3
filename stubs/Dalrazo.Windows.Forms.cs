// Stand-in for the Dalrazo framework, namespace Dalrazo.Windows.Forms: the controls of the radio
// terminals' forms.
using System.ComponentModel;
using System.Windows.Forms;

namespace Dalrazo.Windows.Forms
{
  public class Boton : Button { }

  public class MarcoTitulo : GroupBox { }

  /// <summary>A read-only text.</summary>
  public class EtiquetaTexto : Label
  {
    public EtiquetaTexto() { BorderStyle = BorderStyle.FixedSingle; }
  }

  public class CuadroTexto : TextBox
  {
    /// <summary>The control that gets focus when the operator confirms the field with Enter.</summary>
    public Control Siguiente { get; set; }

    /// <summary>
    /// Enter moves focus on to Siguiente, validating the field on the way; with no Siguiente it
    /// validates the field where it stands.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      if (e.KeyCode != Keys.Enter) return;
      e.Handled = true;
      if (Siguiente != null)
      {
        Siguiente.Focus();
        return;
      }
      CancelEventArgs v_validacion = new CancelEventArgs();
      OnValidating(v_validacion);
      if (!v_validacion.Cancel) OnValidated(System.EventArgs.Empty);
    }
  }

  /// <summary>Plain stand-in for the prompts of a format: the designer's texts stay as they are.</summary>
  public class Prompts : Component
  {
    public string Formato { get; set; }

    public void SetItem(Control p_control, string p_item) { }
  }
}
