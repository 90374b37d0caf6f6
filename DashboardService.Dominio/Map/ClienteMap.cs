/*
 * Maps the Cliente entity to the "cliente" table in the "data" schema, keyed on Codigo. Location
 * codes, contact details and dates are plain scalar columns. No relationships are configured, so
 * the bairro, cidade and estado codes are stored only as values.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class ClienteMap : EntityTypeConfiguration<Cliente>
    {
        public ClienteMap()
        {
            this.ToTable("cliente", "data");

            this.HasKey(p => p.Codigo);

            this.Property(p => p.Codigo).HasColumnName("codigocliente");
            // The bairro and cidade codes use the same column names as the keys in BairroMap and
            // CidadeMap, but no navigation or foreign key is declared.
            this.Property(p => p.CodigoBairro).HasColumnName("codigobairro");
            this.Property(p => p.CodigoCidade).HasColumnName("codigocidade");            
            this.Property(p => p.NomeCliente).HasColumnName("nomecliente");
            // The property name and column name differ here: Sexo is stored in the "genero"
            // column.
            this.Property(p => p.Sexo).HasColumnName("genero");
            this.Property(p => p.CelularCliente).HasColumnName("celularcliente");
            this.Property(p => p.TelefoneCliente).HasColumnName("telefonecliente");
            this.Property(p => p.CepCliente).HasColumnName("cepcliente");
            this.Property(p => p.EnderecoCliente).HasColumnName("enderecocliente");
            this.Property(p => p.NumeroEnderecoCliente).HasColumnName("numeroenderecocliente");
            this.Property(p => p.EmailCliente).HasColumnName("emailcliente");
            this.Property(p => p.ObsgeralCliente).HasColumnName("obsgeralcliente");
            this.Property(p => p.DataNascimentoCliente).HasColumnName("datanascimentocliente");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            this.Property(p => p.CodigoTipoDocumento).HasColumnName("codigotipodocumento");
            // SiglaEstado matches the key column name of the estado table, though only as an
            // unlinked scalar.
            this.Property(p => p.SiglaEstado).HasColumnName("siglaestado");
        }
    }
}
