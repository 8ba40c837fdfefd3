// Stand-in for the Dalrazo framework, namespace Dalrazo.Rf.Componentes.WinForms: form utilities.
using System.Windows.Forms;

namespace Dalrazo.Rf.Componentes.WinForms
{
  public static class UtilidadesForms
  {
    /// <summary>Gives the control focus when the form is shown.</summary>
    public static FocoInicial EstablecerFoco(Form p_formulario, Control p_control)
    {
      return new FocoInicial(p_formulario, p_control);
    }
  }
}
