// Stand-in for the Dalrazo framework, namespace Dalrazo.Rf.Componentes: the initial focus of a form
// and the text box for scanned GS1-128 (EAN/UCC) codes.
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dalrazo.Windows.Forms;

namespace Dalrazo.Rf.Componentes
{
  /// <summary>Gives the control focus when the form is shown.</summary>
  public class FocoInicial
  {
    public FocoInicial(Form p_formulario, Control p_control)
    {
      p_formulario.Shown += (s, e) => p_control.Focus();
    }
  }

  public class CuadroTextoEANUC : CuadroTexto
  {
    const char GS = '\x1D';

    public CuadroTextoEANUC(IContainer p_contenedor) { p_contenedor.Add(this); }

    /// <summary>
    /// The value of the application identifier in the scanned code, written with or without
    /// parentheses round the identifiers, or null when the code holds none.
    /// </summary>
    public object ObtenerValorClave(string p_clave)
    {
      string v_codigo = Text.Trim();
      if (v_codigo.StartsWith("("))
      {
        foreach (Match v_elemento in Regex.Matches(v_codigo, @"\((\d{2,4})\)([^(]*)"))
          if (v_elemento.Groups[1].Value == p_clave) return v_elemento.Groups[2].Value.TrimEnd(GS);
        return null;
      }
      int i = 0;
      while (i + 2 <= v_codigo.Length)
      {
        // Fixed lengths of the identifiers a logistic label carries; the measures 31nn to 36nn have
        // four-digit identifiers; any other value ends at a GS or at the end of the code.
        string v_clave = v_codigo.Substring(i, 2);
        int v_largo = 0;
        switch (v_clave)
        {
          case "00": v_largo = 18; break;
          case "01": case "02": v_largo = 14; break;
          case "11": case "12": case "13": case "15": case "16": case "17": v_largo = 6; break;
          case "20": v_largo = 2; break;
          case "31": case "32": case "33": case "34": case "35": case "36":
            v_clave = v_codigo.Substring(i, System.Math.Min(4, v_codigo.Length - i)); v_largo = 6; break;
        }
        i += v_clave.Length;
        int v_fin = v_largo > 0 ? System.Math.Min(i + v_largo, v_codigo.Length) : v_codigo.IndexOf(GS, i);
        if (v_fin < 0) v_fin = v_codigo.Length;
        if (v_clave == p_clave) return v_codigo.Substring(i, v_fin - i);
        i = v_fin < v_codigo.Length && v_codigo[v_fin] == GS ? v_fin + 1 : v_fin;
      }
      return null;
    }
  }
}
