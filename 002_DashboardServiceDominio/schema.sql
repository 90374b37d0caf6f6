-- Tables of the pharmacy system's database that the maps name (schema data).
CREATE SCHEMA IF NOT EXISTS data;

CREATE TABLE data.bairro (codigobairro bigint PRIMARY KEY, nomebairro text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.cidade (codigocidade bigint PRIMARY KEY, nomecidade text, codigoibge text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.estado (siglaestado text PRIMARY KEY, nomeestado text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.pais (idpais bigint PRIMARY KEY, nome text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.filial (codigofilial bigint PRIMARY KEY, cnpjempresa text, cepempresa text, enderecoempresa text, fantasiaempresa text,
    nomefilial text, codigocidade bigint, dt_alter timestamp);
CREATE TABLE data.cliente (codigocliente bigint PRIMARY KEY, codigobairro bigint, codigocidade bigint, nomecliente text, genero text,
    celularcliente text, telefonecliente text, cepcliente text, enderecocliente text, numeroenderecocliente text, emailcliente text,
    obsgeralcliente text, datanascimentocliente timestamp, dt_alter timestamp, dt_creation timestamp, codigotipodocumento text, siglaestado text);
CREATE TABLE data.formulavenda (numeroformula bigint, numerovenda bigint, codigomedico bigint, codigovisitador bigint,
    codigofilialproducao bigint, percentualacrescimoformula numeric, percentualcomissaoformula numeric, percentualdescontoformula numeric,
    quantidadecalculadacapsulas integer, quantidadecapsulasformula integer, quantidadeformula integer, siglaunidade text, siglaunidadedose text,
    valoracrescimoformula numeric, valorbrutoformula numeric, valorcomplementominimo numeric, valorcustoassociacaoformula numeric,
    valorcustoexcipienteformula numeric, valorcustoformula numeric, valordescontoformula numeric, valorembalagemformula numeric,
    valorcustoembalagemformula numeric, valorexcipienteformula numeric, valorformaformula numeric, valorliquidoformula numeric,
    valorliquidovendaformula numeric, valorminimo numeric, valorunitarioformula numeric, valorvendaformula numeric, dataemissao timestamp,
    validadeformula integer, quantidadevezesformula integer, dt_alter timestamp, dt_creation timestamp, statusformula integer,
    codigoforma bigint, volumebaseformula numeric, PRIMARY KEY (numeroformula, numerovenda));
CREATE TABLE data.itemvenda (sequenciaitemvenda bigint, numerovenda bigint, codigogrupo bigint, codigoproduto bigint, codigomedico bigint,
    codigovisitador bigint, percentualacrescimoitemvenda numeric, percentualcomissaoitem numeric, percentualdescontoestornoitem numeric,
    percentualdescontoitemvenda numeric, quantidadeitemvenda bigint, valoracrescimoitemvenda numeric, valorcustoitemvenda numeric,
    valordescontoestornoitem numeric, valordescontoitemvenda numeric, valorliquidovendaitem numeric, valorvendaitemvenda numeric,
    dt_alter timestamp, dt_creation timestamp, siglaunidade text, PRIMARY KEY (numerovenda, sequenciaitemvenda));
CREATE TABLE data.venda (numerovenda bigint PRIMARY KEY, codigocliente bigint, codigoconvenio bigint, codigofilial bigint, codigovendedor bigint,
    codigovisitador bigint, percentualacrescimovenda numeric, percentualdescontoestornovenda numeric, percentualdescontovenda numeric,
    statusorcamentovenda integer, orcamentovenda integer, statusvenda integer, taxaentregavenda numeric, valoracrescimovenda numeric,
    valorbrutovenda numeric, valordescontoestornovenda numeric, valordescontovenda numeric, valorentradavenda numeric,
    valorliquidovenda numeric, valortotalvenda numeric, dt_alter timestamp, dataemissaovenda timestamp, horaemissaovenda text, dt_creation timestamp);
CREATE TABLE data.medico (codigomedico bigint PRIMARY KEY, codigobairro bigint, codigocidade bigint, codigovisitador bigint, nomemedico text,
    genero text, celularmedico text, telefonemedico text, emailmedico text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.vendedor (codigovendedor bigint PRIMARY KEY, codigocidade bigint, email text, genero text, nomeabreviado text,
    nomevendedor text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.visitador (codigovisitador bigint PRIMARY KEY, codigobairro bigint, codigocidade bigint, nomevisitador text, cepvisitador text,
    enderecovisitador text, numeroendereco text, complementovisitador text, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.parametro (razaosocialempresa text PRIMARY KEY, dashboardcontaid text, cnpjempresa text,
    dashboarddataultimasincronizacao timestamp, datainicialcurva timestamp, datafinalcurva timestamp, datacalculocurva timestamp,
    percentualclassea numeric, percentualclasseb numeric, percentualclassec numeric, tipogeracaocurva integer);
CREATE TABLE data.formafarmaceutica (codigoforma bigint PRIMARY KEY, descricaoforma text, valorminimoforma numeric, tipoforma bigint,
    custoadicionalforma numeric, usoforma text, codigogrupoveiculo bigint, codigoprodutoveiculo bigint, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.itemformulavenda (codigogrupo bigint, codigoproduto bigint, numerovenda bigint, numeroformula bigint,
    sequenciaitemformulavenda bigint, valortotalitem numeric, valorunitarioitem numeric, quantidade numeric, dt_creation timestamp,
    dt_alter timestamp, siglaunidade text, calculoitem numeric, quantidadecalculada numeric,
    PRIMARY KEY (codigogrupo, codigoproduto, numerovenda, numeroformula, sequenciaitemformulavenda));
CREATE TABLE data.movimentoproduto (codigomovimentoproduto bigint, ajustemovimentoproduto integer, codigogrupo bigint, codigoproduto bigint,
    quantidademovimentada numeric, saldoproduto numeric, numerovenda bigint, codigofilial bigint, dt_alter timestamp, dt_creation timestamp,
    datahoramovimentoproduto timestamp, valorcustoproduto numeric, customedioproduto numeric,
    PRIMARY KEY (codigomovimentoproduto, ajustemovimentoproduto));
CREATE TABLE data.produto (codigogrupo bigint, codigoproduto bigint, descricaoproduto text, dt_alter timestamp, dt_creation timestamp,
    siglaunidadeestoque text, estoqueminimoproduto numeric, curvaabcproduto integer, fatorreferenciaproduto numeric,
    valorcustoproduto numeric, custoreferenciaproduto numeric, customedioproduto numeric, PRIMARY KEY (codigogrupo, codigoproduto));
CREATE TABLE data.unidade (siglaunidade text PRIMARY KEY, tipounidade text, fatorunidade numeric, descricaounidade text,
    dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.grupo (codigogrupo bigint PRIMARY KEY, ativacontrolelotesacabado boolean, ativacontrolelotesdrogaria boolean,
    codigogrupolp bigint, comissaogrupo numeric, descontomaximo numeric, descricaogrupo text, fatorreferenciagrupo numeric,
    percentualdescontogrupo numeric, tipogrupo text, ativapesagemgrupo boolean, dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.compras (idcompra bigint PRIMARY KEY, codigofilial bigint, curvaabc text, totalcompra numeric, data timestamp,
    dt_alter timestamp, dt_creation timestamp);
CREATE TABLE data.itemcompras (idcompra bigint, iditemcompra bigint, codigogrupo bigint, codigoproduto bigint, estoque numeric,
    estoqueminimo numeric, comprar numeric, qtdevendida numeric, qtdecompra numeric, dt_alter timestamp, dt_creation timestamp,
    PRIMARY KEY (idcompra, iditemcompra));
CREATE TABLE data.notafiscalentrada (serienota text, numeronota bigint, codigofornecedor integer, idnotafiscalentrada integer,
    dataemissaonota timestamp, codigofilial bigint, valornota numeric, dt_alter timestamp, dt_creation timestamp,
    PRIMARY KEY (serienota, numeronota, codigofornecedor));
CREATE TABLE data.itemnotafiscalentrada (serienota text, numeronota bigint, horaoperacao timestamp, dataoperacao timestamp,
    codigofornecedor integer, idnotafiscalentrada integer, codigogrupo bigint, codigoproduto bigint, quantidadeunidadeestoque numeric,
    valorunitarioitementrada numeric, valortotalitementrada numeric, dt_alter timestamp, dt_creation timestamp,
    PRIMARY KEY (serienota, numeronota, horaoperacao, dataoperacao, codigofornecedor));
