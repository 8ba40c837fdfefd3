namespace Dalrazo.Sga.ReaprovisionamientoPicking
{
  partial class FormularioReaprovisionamiento
  {
    /// <summary>
    /// Variable del diseñador necesaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Limpiar los recursos que se estén utilizando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de Windows Forms

    /// <summary>
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.botonSalir = new Dalrazo.Windows.Forms.Boton();
      this.btnUbicar = new Dalrazo.Windows.Forms.Boton();
      this.marcoTitulo1 = new Dalrazo.Windows.Forms.MarcoTitulo();
      this.txtUbicacionPropuesta = new Dalrazo.Windows.Forms.EtiquetaTexto();
      this.label3 = new System.Windows.Forms.Label();
      this.txtUbicDestinoPicking = new Dalrazo.Windows.Forms.CuadroTexto();
      this.boton2 = new Dalrazo.Windows.Forms.Boton();
      this.marcoTitulo2 = new Dalrazo.Windows.Forms.MarcoTitulo();
      this.label4 = new System.Windows.Forms.Label();
      this.txtUbicPicking = new Dalrazo.Windows.Forms.EtiquetaTexto();
      this.label5 = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.txtArticulo = new Dalrazo.Windows.Forms.CuadroTexto();
      this.label2 = new System.Windows.Forms.Label();
      this.txtDescripcion = new Dalrazo.Windows.Forms.EtiquetaTexto();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.prompts = new Dalrazo.Windows.Forms.Prompts();
      this.txtCajaASacar = new Dalrazo.Rf.Componentes.CuadroTextoEANUC(this.components);
      this.marco1.SuspendLayout();
      this.marcoTitulo1.SuspendLayout();
      this.marcoTitulo2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // marco1
      // 
      this.marco1.Controls.Add(this.tableLayoutPanel1);
      this.marco1.TabIndex = 0;
      this.marco1.Text = "Reaprovisionamiento Picking";
      this.marco1.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
      // 
      // botonSalir
      // 
      this.botonSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.botonSalir.CausesValidation = false;
      this.botonSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.botonSalir.Location = new System.Drawing.Point(161, 293);
      this.botonSalir.Name = "botonSalir";
      this.botonSalir.Size = new System.Drawing.Size(75, 23);
      this.botonSalir.TabIndex = 2;
      this.botonSalir.Text = "Salir";
      this.prompts.SetItem(this.botonSalir, "boton3");
      // 
      // btnUbicar
      // 
      this.btnUbicar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUbicar.Location = new System.Drawing.Point(80, 293);
      this.btnUbicar.Name = "btnUbicar";
      this.btnUbicar.Size = new System.Drawing.Size(75, 23);
      this.btnUbicar.TabIndex = 1;
      this.btnUbicar.Text = "Ubicar";
      this.prompts.SetItem(this.btnUbicar, "boton2");
      this.btnUbicar.Click += new System.EventHandler(this.btnUbicar_Click);
      // 
      // marcoTitulo1
      // 
      this.marcoTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.marcoTitulo1.Controls.Add(this.txtCajaASacar);
      this.marcoTitulo1.Controls.Add(this.txtUbicacionPropuesta);
      this.marcoTitulo1.Controls.Add(this.label3);
      this.marcoTitulo1.Controls.Add(this.boton2);
      this.marcoTitulo1.Location = new System.Drawing.Point(20, 3);
      this.marcoTitulo1.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
      this.marcoTitulo1.Name = "marcoTitulo1";
      this.marcoTitulo1.Size = new System.Drawing.Size(180, 109);
      this.marcoTitulo1.TabIndex = 0;
      this.marcoTitulo1.Text = "Ubicación Salida";
      this.prompts.SetItem(this.marcoTitulo1, "prompt3");
      // 
      // txtUbicacionPropuesta
      // 
      this.txtUbicacionPropuesta.AutoEllipsis = true;
      this.txtUbicacionPropuesta.Location = new System.Drawing.Point(86, 26);
      this.txtUbicacionPropuesta.Name = "txtUbicacionPropuesta";
      this.txtUbicacionPropuesta.Size = new System.Drawing.Size(88, 21);
      this.txtUbicacionPropuesta.TabIndex = 1;
      this.txtUbicacionPropuesta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(3, 29);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(85, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "Ubic. propuesta:";
      this.prompts.SetItem(this.label3, "prompt4");
      // 
      // txtUbicDestinoPicking
      // 
      this.txtUbicDestinoPicking.AcceptsReturn = true;
      this.txtUbicDestinoPicking.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtUbicDestinoPicking.Location = new System.Drawing.Point(86, 49);
      this.txtUbicDestinoPicking.Name = "txtUbicDestinoPicking";
      this.txtUbicDestinoPicking.Siguiente = null;
      this.txtUbicDestinoPicking.Size = new System.Drawing.Size(88, 20);
      this.txtUbicDestinoPicking.TabIndex = 3;
      this.txtUbicDestinoPicking.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtUbicDestinoPicking.Validated += new System.EventHandler(this.txtUbicDestinoPicking_Validated);
      // 
      // boton2
      // 
      this.boton2.CausesValidation = false;
      this.boton2.Location = new System.Drawing.Point(43, 80);
      this.boton2.Name = "boton2";
      this.boton2.Size = new System.Drawing.Size(95, 23);
      this.boton2.TabIndex = 3;
      this.boton2.Text = "Nueva Propuesta";
      this.prompts.SetItem(this.boton2, "boton1");
      this.boton2.Click += new System.EventHandler(this.boton2_Click);
      // 
      // marcoTitulo2
      // 
      this.marcoTitulo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.marcoTitulo2.Controls.Add(this.label4);
      this.marcoTitulo2.Controls.Add(this.txtUbicPicking);
      this.marcoTitulo2.Controls.Add(this.label5);
      this.marcoTitulo2.Controls.Add(this.txtUbicDestinoPicking);
      this.marcoTitulo2.Location = new System.Drawing.Point(20, 118);
      this.marcoTitulo2.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
      this.marcoTitulo2.Name = "marcoTitulo2";
      this.marcoTitulo2.Size = new System.Drawing.Size(180, 75);
      this.marcoTitulo2.TabIndex = 1;
      this.marcoTitulo2.Text = "Ubicación Zona Picking";
      this.prompts.SetItem(this.marcoTitulo2, "prompt5");
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(3, 52);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(82, 13);
      this.label4.TabIndex = 2;
      this.label4.Text = "Confirmar Ubic.:";
      this.prompts.SetItem(this.label4, "prompt7");
      // 
      // txtUbicPicking
      // 
      this.txtUbicPicking.AutoEllipsis = true;
      this.txtUbicPicking.Location = new System.Drawing.Point(86, 24);
      this.txtUbicPicking.Name = "txtUbicPicking";
      this.txtUbicPicking.Size = new System.Drawing.Size(89, 21);
      this.txtUbicPicking.TabIndex = 1;
      this.txtUbicPicking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(3, 28);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(73, 13);
      this.label5.TabIndex = 0;
      this.label5.Text = "Ubic. Picking:";
      this.prompts.SetItem(this.label5, "prompt6");
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtArticulo, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.txtDescripcion, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 36);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(225, 246);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 6);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(47, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Artículo:";
      this.prompts.SetItem(this.label1, "prompt1");
      // 
      // txtArticulo
      // 
      this.txtArticulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.txtArticulo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtArticulo.Location = new System.Drawing.Point(75, 3);
      this.txtArticulo.Name = "txtArticulo";
      this.txtArticulo.Siguiente = this.txtCajaASacar;
      this.txtArticulo.Size = new System.Drawing.Size(147, 20);
      this.txtArticulo.TabIndex = 1;
      this.txtArticulo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtArticulo.Validated += new System.EventHandler(this.txtArticulo_Validated);
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(3, 30);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(66, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Descripción:";
      this.prompts.SetItem(this.label2, "prompt2");
      // 
      // txtDescripcion
      // 
      this.txtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.txtDescripcion.AutoEllipsis = true;
      this.txtDescripcion.Location = new System.Drawing.Point(75, 26);
      this.txtDescripcion.Name = "txtDescripcion";
      this.txtDescripcion.Size = new System.Drawing.Size(147, 21);
      this.txtDescripcion.TabIndex = 3;
      this.txtDescripcion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
      this.flowLayoutPanel1.Controls.Add(this.marcoTitulo1);
      this.flowLayoutPanel1.Controls.Add(this.marcoTitulo2);
      this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 47);
      this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(225, 199);
      this.flowLayoutPanel1.TabIndex = 7;
      // 
      // prompts
      // 
      this.prompts.Formato = "SGA_REAPR_PICKING";
      // 
      // txtCajaASacar
      // 
      this.txtCajaASacar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.txtCajaASacar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtCajaASacar.Location = new System.Drawing.Point(6, 54);
      this.txtCajaASacar.Name = "txtCajaASacar";
      this.txtCajaASacar.Siguiente = null;
      this.txtCajaASacar.Size = new System.Drawing.Size(168, 20);
      this.txtCajaASacar.TabIndex = 2;
      this.txtCajaASacar.Validating += new System.ComponentModel.CancelEventHandler(this.txtCajaASacar_Validating);
      this.txtCajaASacar.Validated += new System.EventHandler(this.txtCajaASacar_Validated);
      // 
      // FormularioReaprovisionamiento
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Controls.Add(this.botonSalir);
      this.Controls.Add(this.btnUbicar);
      this.Name = "FormularioReaprovisionamiento";
      this.Text = "Reaprovisionamiento Picking";
      this.prompts.SetItem(this, "prompt90");
      this.Controls.SetChildIndex(this.btnUbicar, 0);
      this.Controls.SetChildIndex(this.botonSalir, 0);
      this.Controls.SetChildIndex(this.marco1, 0);
      this.marco1.ResumeLayout(false);
      this.marcoTitulo1.ResumeLayout(false);
      this.marcoTitulo1.PerformLayout();
      this.marcoTitulo2.ResumeLayout(false);
      this.marcoTitulo2.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Dalrazo.Windows.Forms.Boton botonSalir;
    private Dalrazo.Windows.Forms.Boton btnUbicar;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label1;
    private Dalrazo.Windows.Forms.CuadroTexto txtArticulo;
    private Dalrazo.Windows.Forms.MarcoTitulo marcoTitulo2;
    private System.Windows.Forms.Label label4;
    private Dalrazo.Windows.Forms.EtiquetaTexto txtUbicPicking;
    private System.Windows.Forms.Label label5;
    private Dalrazo.Windows.Forms.CuadroTexto txtUbicDestinoPicking;
    private System.Windows.Forms.Label label2;
    private Dalrazo.Windows.Forms.MarcoTitulo marcoTitulo1;
    private Dalrazo.Windows.Forms.EtiquetaTexto txtUbicacionPropuesta;
    private System.Windows.Forms.Label label3;
    private Dalrazo.Windows.Forms.Boton boton2;
    private Dalrazo.Windows.Forms.EtiquetaTexto txtDescripcion;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private Dalrazo.Windows.Forms.Prompts prompts;
    private Dalrazo.Rf.Componentes.CuadroTextoEANUC txtCajaASacar;
  }
}
