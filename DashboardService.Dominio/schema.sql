-- Tables of the pharmacy system's database that the maps name (schema data). A column that an entity
-- reads into a non-nullable value is NOT NULL, with 0 or now() as its default.
CREATE SCHEMA IF NOT EXISTS data;

CREATE TABLE data.bairro (codigobairro bigint PRIMARY KEY, nomebairro text, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.cidade (codigocidade bigint PRIMARY KEY, nomecidade text, codigoibge text, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.estado (siglaestado text PRIMARY KEY, nomeestado text, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.pais (idpais bigint PRIMARY KEY, nome text, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.filial (codigofilial bigint PRIMARY KEY, cnpjempresa text, cepempresa text, enderecoempresa text, fantasiaempresa text,
    nomefilial text, codigocidade bigint NOT NULL DEFAULT 0, dt_alter timestamp);
CREATE TABLE data.cliente (codigocliente bigint PRIMARY KEY, codigobairro bigint NOT NULL DEFAULT 0, codigocidade bigint NOT NULL DEFAULT 0,
    nomecliente text, genero text, celularcliente text, telefonecliente text, cepcliente text, enderecocliente text,
    numeroenderecocliente text, emailcliente text, obsgeralcliente text, datanascimentocliente timestamp, dt_alter timestamp,
    dt_creation timestamp, codigotipodocumento text, siglaestado text);
CREATE TABLE data.formulavenda (numeroformula bigint, numerovenda bigint, codigomedico bigint NOT NULL DEFAULT 0,
    codigovisitador bigint NOT NULL DEFAULT 0, codigofilialproducao bigint NOT NULL DEFAULT 0,
    percentualacrescimoformula numeric NOT NULL DEFAULT 0, percentualcomissaoformula numeric NOT NULL DEFAULT 0,
    percentualdescontoformula numeric NOT NULL DEFAULT 0, quantidadecalculadacapsulas integer, quantidadecapsulasformula integer,
    quantidadeformula integer, siglaunidade text, siglaunidadedose text, valoracrescimoformula numeric NOT NULL DEFAULT 0,
    valorbrutoformula numeric, valorcomplementominimo numeric, valorcustoassociacaoformula numeric, valorcustoexcipienteformula numeric,
    valorcustoformula numeric, valordescontoformula numeric NOT NULL DEFAULT 0, valorembalagemformula numeric,
    valorcustoembalagemformula numeric, valorexcipienteformula numeric, valorformaformula numeric,
    valorliquidoformula numeric NOT NULL DEFAULT 0, valorliquidovendaformula numeric NOT NULL DEFAULT 0, valorminimo numeric,
    valorunitarioformula numeric, valorvendaformula numeric NOT NULL DEFAULT 0, dataemissao timestamp, validadeformula integer,
    quantidadevezesformula integer NOT NULL DEFAULT 0, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now(),
    statusformula integer NOT NULL DEFAULT 0, codigoforma bigint NOT NULL DEFAULT 0, volumebaseformula numeric,
    PRIMARY KEY (numeroformula, numerovenda));
CREATE TABLE data.itemvenda (sequenciaitemvenda bigint, numerovenda bigint, codigogrupo bigint NOT NULL DEFAULT 0,
    codigoproduto bigint NOT NULL DEFAULT 0, codigomedico bigint NOT NULL DEFAULT 0, codigovisitador bigint NOT NULL DEFAULT 0,
    percentualacrescimoitemvenda numeric NOT NULL DEFAULT 0, percentualcomissaoitem numeric NOT NULL DEFAULT 0,
    percentualdescontoestornoitem numeric, percentualdescontoitemvenda numeric NOT NULL DEFAULT 0,
    quantidadeitemvenda bigint NOT NULL DEFAULT 0, valoracrescimoitemvenda numeric NOT NULL DEFAULT 0, valorcustoitemvenda numeric,
    valordescontoestornoitem numeric, valordescontoitemvenda numeric NOT NULL DEFAULT 0, valorliquidovendaitem numeric NOT NULL DEFAULT 0,
    valorvendaitemvenda numeric NOT NULL DEFAULT 0, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now(), siglaunidade text,
    PRIMARY KEY (numerovenda, sequenciaitemvenda));
CREATE TABLE data.venda (numerovenda bigint PRIMARY KEY, codigocliente bigint NOT NULL DEFAULT 0, codigoconvenio bigint NOT NULL DEFAULT 0,
    codigofilial bigint NOT NULL DEFAULT 0, codigovendedor bigint NOT NULL DEFAULT 0, codigovisitador bigint NOT NULL DEFAULT 0,
    percentualacrescimovenda numeric NOT NULL DEFAULT 0, percentualdescontoestornovenda numeric,
    percentualdescontovenda numeric NOT NULL DEFAULT 0, statusorcamentovenda integer NOT NULL DEFAULT 0,
    orcamentovenda integer NOT NULL DEFAULT 0, statusvenda integer NOT NULL DEFAULT 0, taxaentregavenda numeric,
    valoracrescimovenda numeric NOT NULL DEFAULT 0, valorbrutovenda numeric, valordescontoestornovenda numeric,
    valordescontovenda numeric NOT NULL DEFAULT 0, valorentradavenda numeric, valorliquidovenda numeric NOT NULL DEFAULT 0,
    valortotalvenda numeric NOT NULL DEFAULT 0, dt_alter timestamp, dataemissaovenda timestamp NOT NULL DEFAULT now(),
    horaemissaovenda text, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.medico (codigomedico bigint PRIMARY KEY, codigobairro bigint NOT NULL DEFAULT 0, codigocidade bigint NOT NULL DEFAULT 0,
    codigovisitador bigint NOT NULL DEFAULT 0, nomemedico text, genero text, celularmedico text, telefonemedico text, emailmedico text,
    dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.vendedor (codigovendedor bigint PRIMARY KEY, codigocidade bigint NOT NULL DEFAULT 0, email text, genero text,
    nomeabreviado text, nomevendedor text, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.visitador (codigovisitador bigint PRIMARY KEY, codigobairro bigint NOT NULL DEFAULT 0,
    codigocidade bigint NOT NULL DEFAULT 0, nomevisitador text, cepvisitador text, enderecovisitador text, numeroendereco text,
    complementovisitador text, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.parametro (razaosocialempresa text PRIMARY KEY, dashboardcontaid text, cnpjempresa text,
    dashboarddataultimasincronizacao timestamp, datainicialcurva timestamp, datafinalcurva timestamp, datacalculocurva timestamp,
    percentualclassea numeric, percentualclasseb numeric, percentualclassec numeric, tipogeracaocurva integer);
CREATE TABLE data.formafarmaceutica (codigoforma bigint PRIMARY KEY, descricaoforma text, valorminimoforma numeric, tipoforma bigint,
    custoadicionalforma numeric, usoforma text, codigogrupoveiculo bigint, codigoprodutoveiculo bigint, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.itemformulavenda (codigogrupo bigint, codigoproduto bigint, numerovenda bigint, numeroformula bigint,
    sequenciaitemformulavenda bigint, valortotalitem numeric, valorunitarioitem numeric, quantidade numeric,
    dt_creation timestamp NOT NULL DEFAULT now(), dt_alter timestamp, siglaunidade text, calculoitem numeric,
    quantidadecalculada numeric NOT NULL DEFAULT 0,
    PRIMARY KEY (codigogrupo, codigoproduto, numerovenda, numeroformula, sequenciaitemformulavenda));
CREATE TABLE data.movimentoproduto (codigomovimentoproduto bigint, ajustemovimentoproduto integer, codigogrupo bigint NOT NULL DEFAULT 0,
    codigoproduto bigint NOT NULL DEFAULT 0, quantidademovimentada numeric, saldoproduto numeric NOT NULL DEFAULT 0, numerovenda bigint,
    codigofilial bigint NOT NULL DEFAULT 0, dt_alter timestamp, dt_creation timestamp, datahoramovimentoproduto timestamp,
    valorcustoproduto numeric, customedioproduto numeric, PRIMARY KEY (codigomovimentoproduto, ajustemovimentoproduto));
CREATE TABLE data.produto (codigogrupo bigint, codigoproduto bigint, descricaoproduto text, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now(), siglaunidadeestoque text, estoqueminimoproduto numeric, curvaabcproduto integer,
    fatorreferenciaproduto numeric, valorcustoproduto numeric, custoreferenciaproduto numeric, customedioproduto numeric,
    PRIMARY KEY (codigogrupo, codigoproduto));
CREATE TABLE data.unidade (siglaunidade text PRIMARY KEY, tipounidade text, fatorunidade numeric, descricaounidade text, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.grupo (codigogrupo bigint PRIMARY KEY, ativacontrolelotesacabado boolean, ativacontrolelotesdrogaria boolean,
    codigogrupolp bigint, comissaogrupo numeric, descontomaximo numeric, descricaogrupo text, fatorreferenciagrupo numeric,
    percentualdescontogrupo numeric, tipogrupo text, ativapesagemgrupo boolean, dt_alter timestamp,
    dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.compras (idcompra bigint PRIMARY KEY, codigofilial bigint, curvaabc text, totalcompra numeric NOT NULL DEFAULT 0,
    data timestamp NOT NULL DEFAULT now(), dt_alter timestamp NOT NULL DEFAULT now(), dt_creation timestamp NOT NULL DEFAULT now());
CREATE TABLE data.itemcompras (idcompra bigint, iditemcompra bigint, codigogrupo bigint NOT NULL DEFAULT 0,
    codigoproduto bigint NOT NULL DEFAULT 0, estoque numeric, estoqueminimo numeric, comprar numeric, qtdevendida numeric,
    qtdecompra numeric, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now(), PRIMARY KEY (idcompra, iditemcompra));
CREATE TABLE data.notafiscalentrada (serienota text, numeronota bigint, codigofornecedor integer, idnotafiscalentrada integer,
    dataemissaonota timestamp NOT NULL DEFAULT now(), codigofilial bigint NOT NULL DEFAULT 0, valornota numeric, dt_alter timestamp,
    dt_creation timestamp, PRIMARY KEY (serienota, numeronota, codigofornecedor));
CREATE TABLE data.itemnotafiscalentrada (serienota text, numeronota bigint, horaoperacao timestamp, dataoperacao timestamp,
    codigofornecedor integer, idnotafiscalentrada integer NOT NULL DEFAULT 0, codigogrupo bigint NOT NULL DEFAULT 0,
    codigoproduto bigint NOT NULL DEFAULT 0, quantidadeunidadeestoque numeric, valorunitarioitementrada numeric,
    valortotalitementrada numeric, dt_alter timestamp, dt_creation timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (serienota, numeronota, horaoperacao, dataoperacao, codigofornecedor, codigogrupo, codigoproduto));
