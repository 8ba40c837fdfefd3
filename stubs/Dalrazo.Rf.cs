// Stand-in for the Dalrazo framework, namespace Dalrazo.Rf: the base form of the 240x320 radio
// terminals, its attribute and the modal message box.
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalrazo.Windows.Forms;

namespace Dalrazo.Rf
{
  /// <summary>The company parameters that a form reads.</summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class ParametrosNecesariosAttribute : Attribute
  {
    public ParametrosNecesariosAttribute(params string[] p_nombres) { Nombres = p_nombres; }
    public string[] Nombres { get; private set; }
  }

  /// <summary>
  /// A 240x320 form whose frame marco1 holds the content and leaves the bottom row (y = 293) to the
  /// form's buttons. The name given is its title, the icon given its icon.
  /// </summary>
  public class FormularioBase : Form
  {
    protected MarcoTitulo marco1;
    readonly string nombre;

    public FormularioBase()
    {
      marco1 = new MarcoTitulo { Name = "marco1", Location = new Point(0, 0), Size = new Size(240, 290) };
      marco1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      ClientSize = new Size(240, 320);
      Controls.Add(marco1);
    }

    public FormularioBase(string p_nombre, Image p_icono) : this()
    {
      nombre = p_nombre;
      if (p_icono != null) Icon = Icon.FromHandle(new Bitmap(p_icono).GetHicon());
    }

    protected override void OnLoad(EventArgs e)
    {
      if (nombre != null) Text = nombre;
      base.OnLoad(e);
    }
  }

  public static class CuadroMensaje
  {
    /// <summary>Shows the message modally over its owner until the operator accepts it.</summary>
    public static DialogResult Abrir(Form p_propietario, string p_mensaje)
    {
      using (Form v_cuadro = new Form { Name = "CuadroMensaje", Text = p_propietario.Text, ClientSize = new Size(220, 120) })
      {
        v_cuadro.StartPosition = FormStartPosition.CenterParent;
        v_cuadro.FormBorderStyle = FormBorderStyle.FixedDialog;
        Button v_aceptar = new Button { Name = "Aceptar", Text = "Aceptar", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        v_cuadro.Controls.Add(new Label { Name = "Mensaje", Text = p_mensaje, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        v_cuadro.Controls.Add(v_aceptar);
        v_cuadro.AcceptButton = v_aceptar;
        return v_cuadro.ShowDialog(p_propietario);
      }
    }
  }
}
