// Stand-in for the EntityFramework6.Npgsql package: the store types that the entities' columns use.
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "15";

        /// <summary>
        /// Only six store types are listed here; the EntityFramework6.Npgsql manifest declares many
        /// more PostgreSQL types.
        /// </summary>
        private const string Tipos = @"<ProviderManifest Namespace=""Npgsql"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""bigint"" PrimitiveTypeKind=""Int64"" />
<Type Name=""integer"" PrimitiveTypeKind=""Int32"" />
<Type Name=""boolean"" PrimitiveTypeKind=""Boolean"" />
<Type Name=""numeric"" PrimitiveTypeKind=""Decimal""><FacetDescriptions>
<Precision Minimum=""1"" Maximum=""1000"" DefaultValue=""28"" Constant=""false"" /><Scale Minimum=""0"" Maximum=""1000"" DefaultValue=""8"" Constant=""false"" />
</FacetDescriptions></Type>
<Type Name=""text"" PrimitiveTypeKind=""String""><FacetDescriptions>
<MaxLength DefaultValue=""1073741823"" Constant=""true"" /><Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" />
</FacetDescriptions></Type>
<Type Name=""timestamp"" PrimitiveTypeKind=""DateTime""><FacetDescriptions>
<Precision Minimum=""0"" Maximum=""6"" DefaultValue=""6"" Constant=""false"" />
</FacetDescriptions></Type>
</Types></ProviderManifest>";

        public NpgsqlProviderManifest() : base(XmlReader.Create(new StringReader(Tipos)))
        {
        }

        public override bool SupportsInExpression()
        {
            return true;
        }

        /// <summary>
        /// This and GetStoreType keep none of the type's facets in this stub, so a numeric(10,2) or
        /// limited text column comes back with default precision, scale and length, unlike the
        /// package's manifest.
        /// </summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var tipo = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            return TypeUsage.CreateDefaultTypeUsage(tipo);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var nome = NpgsqlSqlGenerator.NomeTipo(((PrimitiveType)edmType.EdmType).PrimitiveTypeKind);
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[nome]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            return null;
        }
    }
}
