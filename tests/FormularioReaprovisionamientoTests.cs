// Drives the picking replenishment dialog as the example opens it, through its controls, against
// the stand-in warehouse database, which every test loads afresh.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Dalrazo.Datos;
using Dalrazo.Datos.Entidades;
using Dalrazo.Datos40;
using Dalrazo.Sga.ReaprovisionamientoPicking;
using Dalrazo.Sga.ReaprovisionamientoPicking.Bd;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor reloads the database script every
/// time. Parallel runs are disabled for the assembly because all tests share one database and the
/// process-wide list Application.OpenForms.
/// </summary>
public class FormularioReaprovisionamientoTests : IDisposable
{
  /// <summary>
  /// Sql opens its own connection with this string. Setup and checks therefore never run inside the
  /// conector's transactions.
  /// </summary>
  const string CadenaConexion = "Host=127.0.0.1;Database=sga;Username=sga;Password=sga";
  readonly NpgsqlConnection conexion = new NpgsqlConnection(CadenaConexion);
  readonly IConector conector;
  readonly IEmpresa empresa = new Empresa(new Grupo("G1"), "E1");
  /// <summary>
  /// Holds the text of each message box in the order shown, across every dialog a test opens. Tests
  /// compare the whole list.
  /// </summary>
  readonly List<string> mensajes = new List<string>();

  public FormularioReaprovisionamientoTests()
  {
    conector = new Conector(conexion);
    // Walks up from the build output folder until stubs/bd/sga.sql exists. If it is never found,
    // GetDirectoryName returns null at the root and Path.Combine throws.
    string v_carpeta = AppDomain.CurrentDomain.BaseDirectory;
    while (!File.Exists(Path.Combine(v_carpeta, "stubs/bd/sga.sql"))) v_carpeta = Path.GetDirectoryName(v_carpeta);
    // The whole script runs as a single command. The scalar that Sql returns is ignored here.
    Sql(File.ReadAllText(Path.Combine(v_carpeta, "stubs/bd/sga.sql")));
  }

  /// <summary>
  /// Only the conector's connection needs closing, because Sql disposes each of its own
  /// connections.
  /// </summary>
  public void Dispose() { conexion.Dispose(); }

  [Fact]
  public void Abrir_muestra_el_articulo_y_su_primera_ubicacion_por_caducidad()
  {
    Abrir("ART1", "A1", f =>
    {
      Assert.Equal("ART1", Texto(f, "txtArticulo"));
      Assert.Equal("Tornillo M6 (caja 100)", Texto(f, "txtDescripcion"));
      // R-02 is proposed before R-01; the next test shows that R-01 follows it.
      Assert.Equal("R-02", Texto(f, "txtUbicacionPropuesta"));
      Assert.True(Control(f, "txtCajaASacar").Focused);
    });
  }

  [Fact]
  public void Articulo_tecleado_muestra_su_descripcion_y_ubicacion()
  {
    Abrir(null, "A1", f =>
    {
      Assert.True(Control(f, "txtArticulo").Focused);
      Teclear(f, "txtArticulo", "ART1");
      Assert.Equal("Tornillo M6 (caja 100)", Texto(f, "txtDescripcion"));
      Assert.Equal("R-02", Texto(f, "txtUbicacionPropuesta"));
    });
  }

  [Fact]
  public void Nueva_propuesta_ofrece_la_siguiente_hasta_la_ultima()
  {
    Abrir("ART1", "A1", f =>
    {
      // The first press moves on to R-01. The second press, at the last location, keeps R-01 and
      // shows the first "No hay mas ubicaciones".
      Pulsar(f, "boton2");
      Assert.Equal("R-01", Texto(f, "txtUbicacionPropuesta"));
      Pulsar(f, "boton2");
      Assert.Equal("R-01", Texto(f, "txtUbicacionPropuesta"));
    });
    // With no article the button gives the same message. Both messages land in the one list.
    Abrir(null, "A1", f => Pulsar(f, "boton2"));
    Assert.Equal(new[] { "No hay mas ubicaciones", "No hay mas ubicaciones" }, mensajes);
  }

  [Fact]
  public void Sin_tratar_la_caducidad_cuentan_tambien_los_lotes_que_caducan_pronto()
  {
    // Sql names its values p0, p1 and so on by position, so @p0 binds the first value.
    Sql("UPDATE sga.parametros SET valor = 'N' WHERE nombre = @p0", "SGA_EXTRAER_F_CAD_TRATAR");
    Abrir("ART1", "A1", f => Assert.Equal("R-03", Texto(f, "txtUbicacionPropuesta")));
  }

  [Fact]
  public void Caja_escaneada_propone_la_ubicacion_de_picking_vacia()
  {
    Abrir("ART1", "A1", f =>
    {
      // The code 00 followed by 18 digits carries the box 384000000000000011, the box later
      // checked in sga.gacaja.
      Teclear(f, "txtCajaASacar", "00384000000000000011");
      Assert.Equal("P-01", Texto(f, "txtUbicPicking"));
    });
    Assert.Empty(mensajes);
  }

  [Fact]
  public void Caja_inactiva_en_expedicion_inexistente_o_de_otro_articulo_se_rechaza()
  {
    Abrir("ART1", "A1", f =>
    {
      foreach (string v_codigo in new[] { "00384000000000000059", "00384000000000000066", "00384000000000000999", "10L1" })
      {
        Teclear(f, "txtCajaASacar", v_codigo);
        // Focus is moved away on purpose so that the field's validation runs. A refused code
        // cancels the move, and focus stays in the box field. The code is passed to the assertion
        // to name the failing case.
        Control(f, "txtUbicDestinoPicking").Focus();
        Assert.True(Control(f, "txtCajaASacar").Focused, v_codigo);
      }
      // After this code both fields are empty. The final list shows that only one message box
      // appeared across all five codes.
      Teclear(f, "txtCajaASacar", "00384000000000000073");
      Assert.Equal("", Texto(f, "txtCajaASacar"));
      Assert.Equal("", Texto(f, "txtUbicPicking"));
    });
    Assert.Equal(new[] { "Artículo de la caja distinto al que reaprovisionar." }, mensajes);
  }

  [Fact]
  public void Sin_ubicacion_de_picking_vacia_lo_dice()
  {
    // Warehouse A2 has no empty picking location in the loaded data.
    Abrir("ART1", "A2", f =>
    {
      Teclear(f, "txtCajaASacar", "00384000000000000080");
      Assert.Equal("", Texto(f, "txtUbicPicking"));
    });
    Assert.Equal(new[] { "No hay ubicaciones vacías en la zona de picking." }, mensajes);
  }

  [Fact]
  public void Confirmar_destino_quita_los_blancos_y_pasa_a_Ubicar_salvo_que_la_subclase_lo_impida()
  {
    Abrir("ART1", "A1", f =>
    {
      Teclear(f, "txtCajaASacar", "00384000000000000011");
      // Surrounding blanks are trimmed, and focus moves on to btnUbicar.
      Teclear(f, "txtUbicDestinoPicking", "  P-01 ");
      Assert.Equal("P-01", Texto(f, "txtUbicDestinoPicking"));
      Assert.True(Control(f, "btnUbicar").Focused);
    });
    Articulo v_articulo = conector.Ejecutar(c => UtilidadesArticulo.ObtenerArticulo(c, empresa.Grupo, "ART1"));
    // The subclass is built directly so that its override applies. Its ShowDialog is handed to
    // Guion as the way to open it.
    using (FormularioQueMantieneFoco v_formulario = new FormularioQueMantieneFoco(conector, empresa, v_articulo))
      Guion<FormularioQueMantieneFoco>(v_formulario.ShowDialog, f =>
      {
        Teclear(f, "txtCajaASacar", "00384000000000000011");
        Teclear(f, "txtUbicDestinoPicking", "P-01 ");
        Assert.Equal("P-01", Texto(f, "txtUbicDestinoPicking"));
        // Returning true from MantenerFocoEnUbicacion keeps focus in the destination field even
        // after a valid entry.
        Assert.True(Control(f, "txtUbicDestinoPicking").Focused);
      });
  }

  [Fact]
  public void Ubicar_graba_el_traspaso_y_cierra_con_OK()
  {
    DialogResult v_resultado = Abrir("ART1", "A1", f =>
    {
      // The same box as before, written with parentheses round the identifier.
      Teclear(f, "txtCajaASacar", "(00)384000000000000011");
      Teclear(f, "txtUbicDestinoPicking", "P-02");
      Pulsar(f, "btnUbicar");
    });
    Assert.Equal(DialogResult.OK, v_resultado);
    // P-02 already held another box. This only produces a message, and the transfer is still
    // recorded.
    Assert.Equal(new[] { "La ubicación P-02 ya tenía otra caja." }, mensajes);
    // The movement runs from the box's location R-02 to P-02, and the box's current location
    // becomes P-02.
    Assert.Equal("R-02 P-02", Sql("SELECT gaubic_origen || ' ' || gaubic_destino FROM sga.movimientos WHERE gacaja_cod = @p0", "384000000000000011"));
    Assert.Equal("P-02", Sql("SELECT gaubic_act FROM sga.gacaja WHERE cod = @p0", "384000000000000011"));
  }

  [Fact]
  public void Ubicar_sin_ubicacion_de_picking_o_sin_caja_deja_el_dialogo_abierto()
  {
    Abrir("ART1", "A1", f =>
    {
      Teclear(f, "txtCajaASacar", "00384000000000000011");
      // R-01 is refused as a destination because it is not a picking location.
      Teclear(f, "txtUbicDestinoPicking", "R-01");
      Pulsar(f, "btnUbicar");
      Assert.Equal(DialogResult.None, f.DialogResult);
    });
    Abrir(null, "A1", f =>
    {
      // With no box given, Ubicar refuses and sends focus back to the box field.
      Teclear(f, "txtUbicDestinoPicking", "P-01");
      Pulsar(f, "btnUbicar");
      Assert.Equal(DialogResult.None, f.DialogResult);
      Assert.True(Control(f, "txtCajaASacar").Focused);
    });
    Assert.Equal(new[] { "No es una ubicación de picking.", "No se ha indicado palé para el reaprovisionamiento." }, mensajes);
    // Neither refused attempt recorded a movement.
    Assert.Equal("0", Sql("SELECT count(*) FROM sga.movimientos"));
  }

  [Fact]
  public void Salir_cierra_con_Cancel_desde_el_campo_de_caja_vacio()
  {
    Assert.Equal(DialogResult.Cancel, Abrir("ART1", "A1", f => Pulsar(f, "botonSalir")));
  }

  [Fact]
  public void Descrip_devuelve_la_forma_de_envio_y_nombra_la_funcion_si_no_existe()
  {
    // Calls the package wrapper directly in a transaction, with no dialog. An unknown code makes
    // the call fail, and the exception names the function.
    Assert.Equal("Agencia de transporte", UtilidadesBd.Ejecutar(conexion, t => Ggmenvio_pkg.DESCRIP(t, "AGE")));
    DalrazoException v_error = Assert.Throws<DalrazoException>(() => UtilidadesBd.Ejecutar(conexion, t => Ggmenvio_pkg.DESCRIP(t, "NADA")));
    Assert.Equal("GGMENVIO_PKG.DESCRIP", v_error.Funcion);
  }

  class FormularioQueMantieneFoco : FormularioReaprovisionamiento
  {
    public FormularioQueMantieneFoco(IConector p_conector, IEmpresa p_empresa, Articulo p_articulo)
      : base("Reaprovisionamiento", null, p_conector, p_empresa, p_articulo, new Almacen("A1")) { }

    /// <summary>
    /// Always true, so the dialog never moves focus on from the destination field.
    /// </summary>
    protected override bool MantenerFocoEnUbicacion() { return true; }
  }

  DialogResult Abrir(string p_articulo, string p_almacen, Action<FormularioReaprovisionamiento> p_guion)
  {
    // The article is read through the conector before the dialog opens. No code means a null
    // article.
    Articulo v_articulo = p_articulo == null ? null : conector.Ejecutar(c => UtilidadesArticulo.ObtenerArticulo(c, empresa.Grupo, p_articulo));
    return Guion(() => FormularioReaprovisionamiento.Abrir("Reaprovisionamiento", null, conector, empresa, v_articulo, new Almacen(p_almacen)), p_guion);
  }

  /// <summary>
  /// Opens the dialog and runs the script on it inside its modal loop once it is shown; each message
  /// box is read and accepted. A dialog that the script leaves open is closed with Abort.
  /// </summary>
  DialogResult Guion<T>(Func<DialogResult> p_abrir, Action<T> p_guion) where T : Form
  {
    // An exception from the script is captured in the timer handler. It is rethrown with its
    // original stack on the test's own call, after the dialog has returned.
    ExceptionDispatchInfo v_fallo = null;
    // These are WinForms timers, so their Tick runs on the UI thread inside ShowDialog's modal
    // loop. That is the only way the script can run while p_abrir blocks.
    using (Timer v_mensajes = new Timer { Interval = 20 })
    using (Timer v_inicio = new Timer { Interval = 100 })
    {
      // The script runs synchronously in the other timer's Tick. A message box it raises nests a
      // modal loop in which this 20 ms timer still ticks and answers it.
      v_mensajes.Tick += (s, e) =>
      {
        // ToList takes a copy first because answering a box closes it and changes OpenForms. The
        // DialogResult.None filter keeps a box already answered from being read twice.
        foreach (Form v_cuadro in Application.OpenForms.Cast<Form>().Where(f => f.Name == "CuadroMensaje" && f.Visible && f.DialogResult == DialogResult.None).ToList())
        {
          mensajes.Add(v_cuadro.Controls["Mensaje"].Text);
          v_cuadro.DialogResult = DialogResult.OK;
        }
      };
      v_inicio.Tick += (s, e) =>
      {
        // OfType<T> also matches subclasses. Nothing happens until a visible dialog exists.
        T v_formulario = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (v_formulario == null) return;
        // Stopped before the script runs, so the script runs once even if its nested loops let
        // this timer tick again.
        v_inicio.Stop();
        try { p_guion(v_formulario); }
        catch (Exception v_excepcion) { v_fallo = ExceptionDispatchInfo.Capture(v_excepcion); }
        // Abort ends ShowDialog when the script leaves the dialog open. If the script closed it,
        // that result is returned instead.
        if (v_formulario.Visible && v_formulario.DialogResult == DialogResult.None) v_formulario.DialogResult = DialogResult.Abort;
      };
      v_mensajes.Start();
      v_inicio.Start();
      DialogResult v_resultado = p_abrir();
      v_fallo?.Throw();
      return v_resultado;
    }
  }

  /// <summary>
  /// Searches the whole control tree. Single throws unless exactly one control has the name.
  /// </summary>
  static Control Control(Form p_formulario, string p_nombre) { return p_formulario.Controls.Find(p_nombre, true).Single(); }

  static string Texto(Form p_formulario, string p_nombre) { return Control(p_formulario, p_nombre).Text; }

  /// <summary>The operator moves to the field, types the text and confirms it with Enter.</summary>
  static void Teclear(Form p_formulario, string p_nombre, string p_texto)
  {
    Control v_campo = Control(p_formulario, p_nombre);
    v_campo.Focus();
    // If the previous field cancels its validation, it keeps focus. The test then fails here,
    // naming the field.
    Assert.True(v_campo.Focused, p_nombre);
    v_campo.Text = p_texto;
    // OnKeyDown is protected, so it is reached by reflection. Invoke dispatches virtually, so
    // CuadroTexto's override handles the Enter.
    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v_campo, new object[] { new KeyEventArgs(Keys.Enter) });
  }

  /// <summary>A click: focus goes to the button unless the field that holds it refuses, then the button acts.</summary>
  static void Pulsar(Form p_formulario, string p_nombre)
  {
    Button v_boton = (Button)Control(p_formulario, p_nombre);
    v_boton.Focus();
    // If the field with focus refuses to give it up, the click is skipped, as a real click would
    // be.
    if (v_boton.Focused) v_boton.PerformClick();
  }

  string Sql(string p_sql, params object[] p_valores)
  {
    using (NpgsqlConnection v_conexion = new NpgsqlConnection(CadenaConexion))
    using (NpgsqlCommand v_comando = new NpgsqlCommand(p_sql, v_conexion))
    {
      v_conexion.Open();
      // Values are named p0 upwards to match the @p0 placeholders in the tests' SQL.
      for (int i = 0; i < p_valores.Length; i++) v_comando.Parameters.AddWithValue("p" + i, p_valores[i]);
      // A null or DBNull result becomes "". A count comes back as a number, for example "0".
      return Convert.ToString(v_comando.ExecuteScalar());
    }
  }
}
