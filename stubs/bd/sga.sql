-- Stand-in for the warehouse database: PostgreSQL in place of the original server. Each package
-- is a schema and each of its functions a function there, so SELECT PKG.FUNC(...) runs as written.
-- The tables hold only the columns that the functions use. Loaded afresh by cargar.sh.
SET client_min_messages = warning;
DROP SCHEMA IF EXISTS sga, dalrazo, ggmenvio_pkg, gaalmnom_pkg, cs_sql_dinamico_pkg, rf_sga_pkg CASCADE;
CREATE SCHEMA sga;
CREATE SCHEMA dalrazo;
CREATE SCHEMA ggmenvio_pkg;
CREATE SCHEMA gaalmnom_pkg;
CREATE SCHEMA cs_sql_dinamico_pkg;
CREATE SCHEMA rf_sga_pkg;

CREATE TABLE sga.parametros (grupo text, empresa text, nombre text, valor text, PRIMARY KEY (grupo, empresa, nombre));
CREATE TABLE sga.gaart (grupo text, cod text, descrip text, PRIMARY KEY (grupo, cod));
CREATE TABLE sga.gaalmnom (grupo text, cod text, cond_gaubic_picking text, PRIMARY KEY (grupo, cod));
CREATE TABLE sga.gaubic (grupo text, gaalmnom_cod text, cod text, zona text, PRIMARY KEY (grupo, gaalmnom_cod, cod));
CREATE TABLE sga.galotes (grupo text, gaart_cod text, lote text, f_caducidad date, PRIMARY KEY (grupo, gaart_cod, lote));
CREATE TABLE sga.gacaja (grupo text, cod text, gaart_cod text, gvpalletip_cod text, gaalmnom_act text, gaubic_act text,
  lote text, cantidad1 numeric, cantidad2 numeric, activa text, expedicion text, PRIMARY KEY (grupo, cod));
CREATE TABLE sga.movimientos (numero serial PRIMARY KEY, grupo text, gacaja_cod text, gaubic_origen text, gaubic_destino text);
CREATE TABLE sga.ggmenvio (cod text PRIMARY KEY, descrip text);

-- The framework's own reads: a company's parameter (NULL when it has none) and an article.
CREATE FUNCTION dalrazo.parametro(p_grupo text, p_empresa text, p_nombre text) RETURNS text LANGUAGE sql AS $$
  SELECT valor FROM sga.parametros WHERE grupo = p_grupo AND empresa = p_empresa AND nombre = p_nombre $$;

CREATE FUNCTION dalrazo.articulo_descrip(p_grupo text, p_cod text) RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_descrip text;
BEGIN
  SELECT descrip INTO v_descrip FROM sga.gaart WHERE grupo = p_grupo AND cod = p_cod;
  IF NOT FOUND THEN RAISE EXCEPTION 'El artículo % no existe.', p_cod; END IF;
  RETURN v_descrip;
END $$;

CREATE FUNCTION ggmenvio_pkg.descrip(p_ggmenvio_cod text) RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_descrip text;
BEGIN
  SELECT descrip INTO STRICT v_descrip FROM sga.ggmenvio WHERE cod = p_ggmenvio_cod;
  RETURN v_descrip;
END $$;

CREATE FUNCTION gaalmnom_pkg.dame_sga_cond_gaubic_picking(p_grupo text, p_gaalmnom_cod text) RETURNS text LANGUAGE sql AS $$
  SELECT cond_gaubic_picking FROM sga.gaalmnom WHERE grupo = p_grupo AND cod = p_gaalmnom_cod $$;

-- The word COLUMN in the condition stands for the value, which is bound as a parameter.
CREATE FUNCTION cs_sql_dinamico_pkg.cumple_cond_column(p_condicion text, p_valor text) RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_cumple text;
BEGIN
  EXECUTE 'SELECT CASE WHEN ' || regexp_replace(p_condicion, '\mCOLUMN\M', '$1', 'gi') || ' THEN ''S'' ELSE ''N'' END'
    INTO v_cumple USING p_valor;
  RETURN v_cumple;
END $$;

CREATE FUNCTION rf_sga_pkg.existe_caja_activa_sn(p_grupo text, p_caja text) RETURNS text LANGUAGE sql AS $$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM sga.gacaja WHERE grupo = p_grupo AND cod = p_caja AND activa = 'S') THEN 'S' ELSE 'N' END $$;

CREATE FUNCTION rf_sga_pkg.dime_esta_en_expedicion_sn(p_grupo text, p_caja text) RETURNS text LANGUAGE sql AS $$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM sga.gacaja WHERE grupo = p_grupo AND cod = p_caja AND expedicion IS NOT NULL) THEN 'S' ELSE 'N' END $$;

CREATE FUNCTION rf_sga_pkg.dame_galotes_min_f_caducidad(p_tratar text, p_dias text) RETURNS date LANGUAGE sql AS $$
  SELECT CASE WHEN p_tratar = 'S' THEN current_date + coalesce(p_dias::int, 0) END $$;

CREATE FUNCTION rf_sga_pkg.dame_datos_extraccion_prior_c(p_grupo text, p_gaart_cod text, p_gaalmnom_cod text, p_min_f_caducidad timestamp)
RETURNS TABLE (gaubic_cod text, gacaja_cod text) LANGUAGE sql AS $$
  SELECT c.gaubic_act, c.cod
  FROM sga.gacaja c
  LEFT JOIN sga.gaubic u ON u.grupo = c.grupo AND u.gaalmnom_cod = c.gaalmnom_act AND u.cod = c.gaubic_act
  LEFT JOIN sga.galotes l ON l.grupo = c.grupo AND l.gaart_cod = c.gaart_cod AND l.lote = c.lote
  WHERE c.grupo = p_grupo AND c.gaart_cod = p_gaart_cod AND c.gaalmnom_act = p_gaalmnom_cod AND c.activa = 'S'
    AND c.expedicion IS NULL AND coalesce(u.zona, '') <> 'PICKING'
    AND (p_min_f_caducidad IS NULL OR l.f_caducidad >= p_min_f_caducidad)
  ORDER BY l.f_caducidad, c.gaubic_act, c.cod $$;

CREATE FUNCTION rf_sga_pkg.datos_caja(p_grupo text, p_caja text) RETURNS SETOF sga.gacaja LANGUAGE sql AS $$
  SELECT * FROM sga.gacaja WHERE grupo = p_grupo AND cod = p_caja $$;

CREATE FUNCTION rf_sga_pkg.gaubic_proponer(p_grupo text, p_gaalmnom_cod text, p_zona text) RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_gaubic_cod text;
BEGIN
  SELECT u.cod INTO v_gaubic_cod FROM sga.gaubic u
  WHERE u.grupo = p_grupo AND u.gaalmnom_cod = p_gaalmnom_cod AND u.zona = p_zona
    AND NOT EXISTS (SELECT 1 FROM sga.gacaja c WHERE c.grupo = u.grupo AND c.gaalmnom_act = u.gaalmnom_cod AND c.gaubic_act = u.cod AND c.activa = 'S')
  ORDER BY u.cod LIMIT 1;
  IF NOT FOUND THEN RAISE EXCEPTION 'ORA-20900: No hay ubicaciones vacías en la zona %.', p_zona; END IF;
  RETURN v_gaubic_cod;
END $$;

CREATE FUNCTION rf_sga_pkg.grabar_movi_trasp(p_grupo text, p_caja text, p_gaubic_destino text, OUT p_peticion integer, OUT p_mensaje_info text)
LANGUAGE plpgsql AS $$
DECLARE v_caja sga.gacaja;
BEGIN
  SELECT * INTO STRICT v_caja FROM sga.gacaja WHERE grupo = p_grupo AND cod = p_caja;
  IF EXISTS (SELECT 1 FROM sga.gacaja WHERE grupo = p_grupo AND gaalmnom_act = v_caja.gaalmnom_act AND gaubic_act = p_gaubic_destino AND activa = 'S' AND cod <> p_caja) THEN
    p_mensaje_info := 'La ubicación ' || p_gaubic_destino || ' ya tenía otra caja.';
  END IF;
  INSERT INTO sga.movimientos (grupo, gacaja_cod, gaubic_origen, gaubic_destino)
  VALUES (p_grupo, p_caja, v_caja.gaubic_act, p_gaubic_destino) RETURNING numero INTO p_peticion;
  UPDATE sga.gacaja SET gaubic_act = p_gaubic_destino WHERE grupo = p_grupo AND cod = p_caja;
END $$;

-- Sample data: group G1, company E1; warehouse A1 with storage (R-) and picking (P-) locations,
-- warehouse A2 whose picking zone is full. Article ART1 has boxes in R-01 and R-02 with lots of
-- different expiry, one lot expiring too soon, a box not active and one in an expedition.
INSERT INTO sga.parametros VALUES
  ('G1', 'E1', 'PDA_SEPARADOR_PED', '-'), ('G1', 'E1', 'PDA_UNIDAD2_SN', 'N'), ('G1', 'E1', 'GACAJA_GAALMNOM_DEF', 'A1'),
  ('G1', 'E1', 'SGA_GAUNITIP_VISUAL', 'UNI1'), ('G1', 'E1', 'SGA_EXTRAER_F_CAD_TRATAR', 'S'),
  ('G1', 'E1', 'SGA_EXTRAER_F_CAD_GACLATIP_COD', 'CAD'), ('G1', 'E1', 'SGA_EXTRAER_F_CAD_DEF_GACLATIP', 'S'),
  ('G1', 'E1', 'SGA_EXTRAER_F_CAD_DIAS_DEF', '30');
INSERT INTO sga.gaart VALUES ('G1', 'ART1', 'Tornillo M6 (caja 100)'), ('G1', 'ART2', 'Tuerca M6 (caja 100)');
INSERT INTO sga.gaalmnom VALUES ('G1', 'A1', 'COLUMN LIKE ''P-%'''), ('G1', 'A2', 'COLUMN LIKE ''P-%''');
INSERT INTO sga.gaubic VALUES
  ('G1', 'A1', 'R-01', 'ALMACEN'), ('G1', 'A1', 'R-02', 'ALMACEN'), ('G1', 'A1', 'R-03', 'ALMACEN'),
  ('G1', 'A1', 'P-01', 'PICKING'), ('G1', 'A1', 'P-02', 'PICKING'), ('G1', 'A2', 'R-01', 'ALMACEN'), ('G1', 'A2', 'P-01', 'PICKING');
INSERT INTO sga.galotes VALUES
  ('G1', 'ART1', 'L1', current_date + 365), ('G1', 'ART1', 'L2', current_date + 200), ('G1', 'ART1', 'L3', current_date + 10),
  ('G1', 'ART2', 'L9', current_date + 300);
INSERT INTO sga.gacaja VALUES
  ('G1', '384000000000000011', 'ART1', 'EUR', 'A1', 'R-02', 'L2', 100, 0, 'S', NULL),
  ('G1', '384000000000000028', 'ART1', 'EUR', 'A1', 'R-01', 'L1', 100, 0, 'S', NULL),
  ('G1', '384000000000000035', 'ART1', 'EUR', 'A1', 'R-01', 'L1', 100, 0, 'S', NULL),
  ('G1', '384000000000000042', 'ART1', 'EUR', 'A1', 'R-03', 'L3', 100, 0, 'S', NULL),
  ('G1', '384000000000000059', 'ART1', 'EUR', 'A1', 'R-03', 'L1', 100, 0, 'N', NULL),
  ('G1', '384000000000000066', 'ART1', 'EUR', 'A1', 'R-03', 'L1', 100, 0, 'S', 'EXP1'),
  ('G1', '384000000000000073', 'ART2', 'EUR', 'A1', 'R-03', 'L9', 50, 0, 'S', NULL),
  ('G1', '384000000000000103', 'ART2', 'EUR', 'A1', 'P-02', 'L9', 50, 0, 'S', NULL),
  ('G1', '384000000000000080', 'ART1', 'EUR', 'A2', 'R-01', 'L1', 100, 0, 'S', NULL),
  ('G1', '384000000000000097', 'ART2', 'EUR', 'A2', 'P-01', 'L9', 50, 0, 'S', NULL);
INSERT INTO sga.ggmenvio VALUES ('AGE', 'Agencia de transporte'), ('PROP', 'Medios propios');
