/*
 * Runs a picking-replenishment dialog for one article in one warehouse. The constructor reads
 * company parameters once and, when an article is supplied, loads the source locations that hold
 * its boxes; otherwise the article field's validation does that load. The operator pages through
 * proposed source locations, scans a box, gets a proposed picking location and confirms a
 * destination. Validating the box sets cajaTraspasada, and btnUbicar_Click uses it to record the
 * transfer before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dalrazo.Datos;
using Dalrazo.Datos.Entidades;
using Dalrazo.Rf;
using Dalrazo.Rf.Componentes.WinForms;
using Dalrazo.Rf.Componentes;
using Dalrazo.Sga.CambioUbicacion;
using static Dalrazo.Datos.UtilidadesRf_sga_pkg;
using static Dalrazo.Datos.UtilidadesContexto;
using static Dalrazo.Datos.Entidades.UtilidadesParametroDalrazo;
using Dalrazo.Sga.ReaprovisionamientoPicking.Bd;

namespace Dalrazo.Sga.ReaprovisionamientoPicking
{
  [ParametrosNecesariosAttribute
  (
    "PDA_SEPARADOR_PED",
    "PDA_UNIDAD2_SN",
    "GACAJA_GAALMNOM_DEF",
    "SGA_GAUNITIP_VISUAL",
    "SGA_EXTRAER_F_CAD_TRATAR",
    "SGA_EXTRAER_F_CAD_GACLATIP_COD",
    "SGA_EXTRAER_F_CAD_DEF_GACLATIP",
    "SGA_EXTRAER_F_CAD_DIAS_DEF"
  )]
  public partial class FormularioReaprovisionamiento : FormularioBase
  {    
    string nombre;
    Image icono;
    IConector conector;
    IEmpresa empresa;
    Articulo articulo;
    Almacen almacen;

    string paramPDA_SEPARADOR_PED;
    bool paramPDA_UNIDAD2_SN;
    string paramGACAJA_GAALMNOM_DEF;
    string paramSGA_GAUNITIP_VISUAL;
    string paramSGA_EXTRAER_F_CAD_TRATAR;
    string paramSGA_EXTRAER_F_CAD_GACLATIP_COD;
    string paramSGA_EXTRAER_F_CAD_DEF_GACLATIP;
    string paramSGA_EXTRAER_F_CAD_DIAS_DEF;

    string codigo_caja;

    Caja[] cajas;
    Caja cajaTraspasada;
    /// <summary>
    /// Starts as an empty list so that paging before any load shows the "no more locations" message
    /// instead of failing.
    /// </summary>
    IList<CajasPorUbicacion> cajasPorUbicacion = new List<CajasPorUbicacion>();
    /// <summary>
    /// Position in cajasPorUbicacion of the next location to propose; the first one is shown on
    /// load, so the load sets this to 1.
    /// </summary>
    int indice;
    Dalrazo.Rf.Componentes.FocoInicial focoInicial;


    DateTime? galotes_min_f_cad = null;

    /// <summary>
    /// Customer code and order date, passed unchanged into the extraction query in
    /// CargarCajasPorUbicacion.
    /// </summary>
    int? ggclipr_cod;
    DateTime? f_ped;

    public FormularioReaprovisionamiento()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Builds the form, shows it modally and disposes it before returning its result; the Salir
    /// button gives Cancel and a completed transfer gives OK.
    /// </summary>
    public static DialogResult Abrir(string p_nombre, Image p_icono, IConector p_conector, IEmpresa p_empresa, Articulo p_articulo, Almacen p_almacen, int? p_ggclipr_cod = null, DateTime? p_f_ped = null)
    {
      System.Diagnostics.Trace.WriteLine("=> Dalrazo.Sga.ReaprovisionamientoPicking.FormularioReaprovisionamiento");
      DialogResult v_result;
      using (FormularioReaprovisionamiento v_formulario = new FormularioReaprovisionamiento(p_nombre, p_icono, p_conector, p_empresa, p_articulo, p_almacen, p_ggclipr_cod, p_f_ped))
        v_result = v_formulario.ShowDialog();
      System.Diagnostics.Trace.WriteLine("<= Dalrazo.Sga.ReaprovisionamientoPicking.FormularioReaprovisionamiento");
      return v_result;
    }

    public FormularioReaprovisionamiento(string p_nombre, Image p_icono, IConector p_conector, IEmpresa p_empresa, Articulo p_articulo, Almacen p_almacen, int? p_ggclipr_cod = null, DateTime? p_f_ped = null)
      : base(p_nombre, p_icono)
    {
      InitializeComponent();

      nombre = p_nombre;
      icono = p_icono;
      conector = p_conector;
      empresa = p_empresa;
      articulo = p_articulo;
      almacen = p_almacen;
      ggclipr_cod = p_ggclipr_cod;
      f_ped = p_f_ped;

      // All parameters are read in a single Ejecutar call. PDA_UNIDAD2_SN becomes true only for
      // the value "S", and SGA_GAUNITIP_VISUAL falls back to "UNI1".
      var v_param = p_conector.Ejecutar(contexto =>
        new
        {
          PDA_SEPARADOR_PED = ObtenerParametroDalrazo(contexto, "PDA_SEPARADOR_PED", empresa).Valor,
          PDA_UNIDAD2_SN = ObtenerParametroDalrazo(contexto, "PDA_UNIDAD2_SN", empresa).Valor == "S",
          GACAJA_GAALMNOM_DEF = ObtenerParametroDalrazo(contexto, "GACAJA_GAALMNOM_DEF", empresa).Valor,
          SGA_GAUNITIP_VISUAL = ObtenerParametroDalrazo(contexto, "SGA_GAUNITIP_VISUAL", empresa, "UNI1").Valor,
          SGA_EXTRAER_F_CAD_TRATAR = ObtenerParametroDalrazo(contexto, "SGA_EXTRAER_F_CAD_TRATAR", empresa).Valor,
          SGA_EXTRAER_F_CAD_GACLATIP_COD = ObtenerParametroDalrazo(contexto, "SGA_EXTRAER_F_CAD_GACLATIP_COD", empresa).Valor,
          SGA_EXTRAER_F_CAD_DEF_GACLATIP = ObtenerParametroDalrazo(contexto, "SGA_EXTRAER_F_CAD_DEF_GACLATIP", empresa).Valor,
          SGA_EXTRAER_F_CAD_DIAS_DEF = ObtenerParametroDalrazo(contexto, "SGA_EXTRAER_F_CAD_DIAS_DEF", empresa).Valor
        });

      paramPDA_SEPARADOR_PED = v_param.PDA_SEPARADOR_PED;
      paramPDA_UNIDAD2_SN = v_param.PDA_UNIDAD2_SN;
      paramGACAJA_GAALMNOM_DEF = v_param.GACAJA_GAALMNOM_DEF;
      paramSGA_GAUNITIP_VISUAL = v_param.SGA_GAUNITIP_VISUAL;
      paramSGA_EXTRAER_F_CAD_TRATAR = v_param.SGA_EXTRAER_F_CAD_TRATAR;
      paramSGA_EXTRAER_F_CAD_GACLATIP_COD = v_param.SGA_EXTRAER_F_CAD_GACLATIP_COD;
      paramSGA_EXTRAER_F_CAD_DEF_GACLATIP = v_param.SGA_EXTRAER_F_CAD_DEF_GACLATIP;
      paramSGA_EXTRAER_F_CAD_DIAS_DEF = v_param.SGA_EXTRAER_F_CAD_DIAS_DEF;

      if (articulo != null)
      {
        txtArticulo.Text = articulo.Codigo;
        txtDescripcion.Text = articulo.Descripcion;

        CargarCajasPorUbicacion(articulo.Codigo);
      }

      // Starts on the article field when none was given; otherwise it skips straight to the box
      // field.
      if (articulo == null) focoInicial = UtilidadesForms.EstablecerFoco(this, txtArticulo);
      else focoInicial = UtilidadesForms.EstablecerFoco(this, txtCajaASacar);

      // With the default false result, the destination field is chained to btnUbicar; a true
      // result leaves the Siguiente of null set by the designer.
      if (!MantenerFocoEnUbicacion())
      {
        txtUbicDestinoPicking.Siguiente = btnUbicar;
      }

    }


    private void txtArticulo_Validated(object sender, EventArgs e)
    {
      // An empty code leaves the description and the location list as they are.
      if (string.IsNullOrEmpty(txtArticulo.Text)) return;

      articulo = CargarArticulo(txtArticulo.Text);
      txtDescripcion.Text = articulo.Descripcion;
      CargarCajasPorUbicacion(articulo.Codigo);

    }

    private Articulo CargarArticulo(string p_gaart_cod)
    {
      return conector.Ejecutar(contexto => UtilidadesArticulo.ObtenerArticulo(contexto, empresa.Grupo, p_gaart_cod));
    }



    private void CargarCajasPorUbicacion(string p_gaart_cod)
    {
      // The minimum expiry date of the article whose boxes are loaded bounds the extraction query.
      galotes_min_f_cad = conector.Ejecutar(p_contexto => p_contexto.Rf_sga_pkg.DAME_GALOTES_MIN_F_CADUCIDAD(empresa.Grupo.Codigo, empresa.Codigo, p_gaart_cod, "V", null, null, paramSGA_EXTRAER_F_CAD_TRATAR, paramSGA_EXTRAER_F_CAD_GACLATIP_COD, paramSGA_EXTRAER_F_CAD_DEF_GACLATIP, paramSGA_EXTRAER_F_CAD_DIAS_DEF));

      // Extraction rows are grouped by location code, and each group counts its distinct box
      // codes, with null codes counted as "". For example, rows (A,c1), (A,c1), (A,c2) and
      // (B,null) give A with 2 boxes and B with 1.
      cajasPorUbicacion = conector.Ejecutar(contexto => 
      {
        IConversorUnidadesArticulo v_conversor_unidades_pk = ObtenerConversor(contexto, empresa.Grupo, p_gaart_cod, default(TipoUnidadArticulo), paramSGA_GAUNITIP_VISUAL);

        return DAME_DATOS_EXTRACCION_PRIOR_C(contexto.Rf_sga_pkg, v_conversor_unidades_pk, empresa.Grupo.Codigo, p_gaart_cod, almacen.Codigo, null, null, null, null, empresa.Codigo, "V", ggclipr_cod, f_ped, galotes_min_f_cad, null, null, null, null, null, null, paramSGA_EXTRAER_F_CAD_TRATAR).
          GroupBy(r => r.GAUBIC_COD ?? "").
          Select(r => new CajasPorUbicacion(Ubicacion.Crear(r.Key), r.Select(i => i.GACAJA_COD ?? "").Distinct().Count())).
          ToList();
      });

      // When the query returns no locations, the proposed text and indice keep their previous
      // values.
      if (cajasPorUbicacion.Count > 0)
      {
        txtUbicacionPropuesta.Text = cajasPorUbicacion[0].CodigoUbicacion;
        indice = 1;
      }
    }

    private class CajasPorUbicacion
    {
      public Ubicacion Ubicacion { get; private set; }
      public int NumeroCajas { get; private set; }

      public CajasPorUbicacion(Ubicacion ubicacion, int numeroCajas)
      {
        Ubicacion = ubicacion;
        NumeroCajas = numeroCajas;
      }

      public string CodigoUbicacion { get { return Ubicacion.Codigo; } }
    }

    /// <summary>
    /// Shows the next location on each click and does not wrap around; after the last one it only
    /// reports that no more remain. With three locations, indice goes 1→2→3, and the fourth click
    /// shows the message.
    /// </summary>
    private void boton2_Click(object sender, EventArgs e)
    {
      if (indice < cajasPorUbicacion.Count)
      {
        txtUbicacionPropuesta.Text = cajasPorUbicacion[indice].CodigoUbicacion;
        indice++;
      }
      else
      {
        CuadroMensaje.Abrir(this, "No hay mas ubicaciones");
      }

    }

    /// <summary>
    /// Runs only after txtCajaASacar_Validating has passed, so the box is known to be active and
    /// not in dispatch. The key "00" is read from the scanned code.
    /// </summary>
    private void txtCajaASacar_Validated(object sender, EventArgs e)
    {
      codigo_caja = (string)txtCajaASacar.ObtenerValorClave("00");
      cajas = conector.Ejecutar(contexto =>
      {
        IConversorUnidades conversor = ObtenerConversor(contexto, empresa.Grupo, paramSGA_GAUNITIP_VISUAL);
        return DATOS_CAJA(contexto.Rf_sga_pkg, conversor, empresa.Grupo.Codigo, codigo_caja).
          Select(t => new Caja(t.COD, t.GAART_COD, t.GVPALLETIP_COD, t.GAALMNOM_ACT, t.GAUBIC_ACT, t.LOTE, t.CANTIDAD1, t.CANTIDAD2)).
          ToArray();
      }
      );

      if (cajas.Length == 0)
      {
        CuadroMensaje.Abrir(this, "La caja no existe.");
        BorrarCaja();
        return;
      }
      else
      {
        // Only the first returned box is checked, and its article must equal the text in the
        // article field.
        Caja cajaActual = cajas.First();

        if (cajaActual.Articulo != txtArticulo.Text)
        {
          CuadroMensaje.Abrir(this, "Artículo de la caja distinto al que reaprovisionar.");
          BorrarCaja();
          return;
        }

        // ORA-20900 from the proposal call is shown as "no empty picking locations". The return
        // inside the catch leaves only the lambda, so cajaTraspasada is still set after that
        // message. Other errors propagate.
        conector.Ejecutar(contexto =>
        {
          try
          {
            txtUbicPicking.Text = contexto.Rf_sga_pkg.GAUBIC_PROPONER(empresa.Grupo.Codigo, cajaActual.Codigo, null, almacen.Codigo, "PICKING");
          }
          catch (Exception v_ex)
          {
            if (v_ex.Message.Contains("ORA-20900"))
            {
              CuadroMensaje.Abrir(this, "No hay ubicaciones vacías en la zona de picking.");
              return;
            }
            else
              throw;
          }
        });
        cajaTraspasada = cajaActual;
      }
    }



    private void Ubicar()
    {
      // This is null until a box has passed validation and the article check, and again once a box is rejected.
      if (cajaTraspasada == null)
      {
        CuadroMensaje.Abrir(this, "No se ha indicado palé para el reaprovisionamiento.");
        txtCajaASacar.Focus();
        return;
      }

      string v_mensaje_info = null;

      // The destination comes straight from the text field; the request output is discarded, and
      // any information message returned is shown to the operator.
      conector.Ejecutar(contexto =>
      {
        string v_peticion; // no lo devolvemos porque no sé para que vale     
        contexto.Rf_sga_pkg.GRABAR_MOVI_TRASP(empresa.Grupo.Codigo, cajaTraspasada.Codigo, null, empresa.Codigo, null, null, null, txtUbicDestinoPicking.Text, null, null, out v_peticion, out v_mensaje_info);
      });

      if (!string.IsNullOrEmpty(v_mensaje_info)) CuadroMensaje.Abrir(this, v_mensaje_info);

    }


    /// <summary>
    /// Resets the box state so that Ubicar refuses to proceed until a new box has been validated,
    /// then puts focus back on the box field.
    /// </summary>
    private void BorrarCaja()
    {
      cajas = null;
      cajaTraspasada = null;
      txtCajaASacar.Clear();
      txtCajaASacar.Focus();
    }

    private void btnUbicar_Click(object sender, EventArgs e)
    {
      string ubicacionDestino = txtUbicDestinoPicking.Text;

      // The warehouse's picking-location condition is fetched and then evaluated against the typed
      // destination; only "S" counts as a match. Nothing is written when the check fails.
      bool v_validacion = UtilidadesBd.Ejecutar(conector.Conexion, contexto => Cs_sql_dinamico_pkg.CUMPLE_COND_COLUMN(contexto, Gaalmnom_pkg.DAME_SGA_COND_GAUBIC_PICKING(contexto, empresa.Grupo.Codigo, almacen.Codigo), ubicacionDestino) == "S");
      if (!v_validacion)
      {
        CuadroMensaje.Abrir(this, "No es una ubicación de picking.");
        return;
      }

      Ubicar();
      // Ubicar has already shown its message when no box was set, so the dialog stays open in that
      // case.
      if (cajaTraspasada == null) return;

      DialogResult = DialogResult.OK;
      Close();

    }

    private void txtCajaASacar_Validating(object sender, CancelEventArgs e)
    {
      // Cancelling keeps focus in the box field. A pallet passes only if it is active ("S") and
      // not in dispatch ("N").
      string codigoPale = (string)txtCajaASacar.ObtenerValorClave("00");

      bool v_validacion = codigoPale != null;
      v_validacion = conector.Ejecutar(contexto => contexto.Rf_sga_pkg.EXISTE_CAJA_ACTIVA_SN(empresa.Grupo.Codigo, codigoPale) == "S" && contexto.Rf_sga_pkg.DIME_ESTA_EN_EXPEDICION_SN(empresa.Grupo.Codigo, empresa.Codigo, codigoPale) == "N");

      e.Cancel = !v_validacion;
    }

    /// <summary>
    /// Hook for derived forms; the constructor checks it once to decide how the destination field
    /// chains focus.
    /// </summary>
    protected virtual bool MantenerFocoEnUbicacion()
    {
      return false;
    }

    private void txtUbicDestinoPicking_Validated(object sender, EventArgs e)
    {
      // Surrounding spaces are removed, and the caret moves to the end. For example, " A01 "
      // becomes "A01" with SelectionStart 3. The text is assigned only when it actually changes.
      var v_cod_sin_blancos = txtUbicDestinoPicking.Text.Trim();

      if (txtUbicDestinoPicking.Text != v_cod_sin_blancos)
      {
        txtUbicDestinoPicking.Text = v_cod_sin_blancos;
        txtUbicDestinoPicking.SelectionStart = v_cod_sin_blancos.Length;
      }
    }

  }
}
