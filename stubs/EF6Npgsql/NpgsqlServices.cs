// Stand-in for an Entity Framework 6 provider for PostgreSQL (no such provider is served here).
// It hands every command on to Npgsql. The manifest is EF's own SQL Server one, so the store
// metadata keeps SQL Server type names. It writes SQL only for what the lobby's jobs use: scans,
// filters, projections, sorts, skip and take, the joins and applies that Include, explicit and lazy
// loads make, CASE and CAST, aggregates (Count, Min, Max, Sum), EXISTS (Any), LIKE (a string's
// Contains, StartsWith, EndsWith), IN (a list's Contains), inserts, updates, deletes and calls of
// functions. Values always travel as parameters. Anything else throws NotSupportedException.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace EF6Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest("2012");
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            var function = commandTree as DbFunctionCommandTree;
            if (function != null)
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = Quote(function.EdmFunction.Name);
                foreach (var p in function.EdmFunction.Parameters)
                {
                    var parameter = NewParameter(p.Name, p.TypeUsage, null);
                    parameter.Direction = p.Mode == ParameterMode.Out ? ParameterDirection.Output
                        : p.Mode == ParameterMode.InOut ? ParameterDirection.InputOutput : ParameterDirection.Input;
                    command.Parameters.Add(parameter);
                }
            }
            else
            {
                foreach (var p in commandTree.Parameters)
                {
                    command.Parameters.Add(NewParameter(p.Key, p.Value, null));
                }
                command.CommandText = new SqlWriter(command).Write(commandTree);
            }
            return CreateCommandDefinition(command);
        }

        internal static NpgsqlParameter NewParameter(string name, TypeUsage type, object value)
        {
            var parameter = new NpgsqlParameter(name, value ?? DBNull.Value);
            var primitive = type.EdmType as PrimitiveType;
            if (primitive != null)
            {
                switch (primitive.PrimitiveTypeKind)
                {
                    case PrimitiveTypeKind.Int64: parameter.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                    case PrimitiveTypeKind.Int32: parameter.NpgsqlDbType = NpgsqlDbType.Integer; break;
                    case PrimitiveTypeKind.Int16:
                    case PrimitiveTypeKind.Byte: parameter.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                    case PrimitiveTypeKind.Boolean: parameter.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                    case PrimitiveTypeKind.String: parameter.NpgsqlDbType = NpgsqlDbType.Text; break;
                    case PrimitiveTypeKind.DateTime: parameter.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                    case PrimitiveTypeKind.Double: parameter.NpgsqlDbType = NpgsqlDbType.Double; break;
                    case PrimitiveTypeKind.Binary: parameter.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                }
            }
            return parameter;
        }

        internal static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
