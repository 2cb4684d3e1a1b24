// Stand-in for an Entity Framework 6 provider (SQL Server's can't run here): runs the repositories' command trees on SQLite through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Mono.Data.Sqlite;

namespace MRDBmvc.Stubs
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed, whatever the connection, while SQL Server's provider derives it
            // from the server's version.
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var file = new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource;
            return File.Exists(file.Replace("|DataDirectory|", (string)AppDomain.CurrentDomain.GetData("DataDirectory")));
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            foreach (var parameter in commandTree.Parameters)
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            return CreateCommandDefinition(command);
        }
    }

    internal class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        private const string Types = "<ProviderManifest Namespace=\"SQLite\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"int\" PrimitiveTypeKind=\"Int32\" /><Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength Constant=\"true\" DefaultValue=\"2147483647\" />"
            + "<Unicode Constant=\"true\" DefaultValue=\"true\" /><FixedLength Constant=\"true\" DefaultValue=\"false\" /></FacetDescriptions></Type></Types></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Types))) { }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information request throws, where SQL Server's manifest returns XML for the
            // store schema definition and mapping.
            throw new NotSupportedException(informationType);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            // Every non-string EDM type maps to the store type int, so dates, decimals and the
            // like get no type of their own, unlike SQL Server's provider.
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[kind == PrimitiveTypeKind.String ? "text" : "int"]);
        }
    }

    internal class SqlGenerator
    {
        private readonly SqliteCommand command;

        public SqlGenerator(SqliteCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(query.Query);
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + Table(update.Target) + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate);
            var insert = (DbInsertCommandTree)tree;
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            var sql = "INSERT INTO " + ((DbScanExpression)insert.Target.Expression).Target.Name + " (" + string.Join(", ", clauses.Select(c => Column(c.Property)))
                + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")";
            // With generated keys, the inserted row is read back by SQLite's last_insert_rowid, so
            // the new id reaches the entity.
            return insert.Returning == null ? sql : sql + "; SELECT " + Sql(insert.Returning) + " FROM " + Table(insert.Target) + " WHERE rowid = last_insert_rowid()";
        }

        private string Table(DbExpressionBinding binding)
        {
            var filter = binding.Expression as DbFilterExpression;
            var source = filter == null ? ((DbScanExpression)binding.Expression).Target.Name : "(SELECT * FROM " + Table(filter.Input) + " WHERE " + Sql(filter.Predicate) + ")";
            return source + " AS " + binding.VariableName;
        }

        private static string Column(DbExpression property)
        {
            return ((DbPropertyExpression)property).Property.Name;
        }

        private string Sql(DbExpression e)
        {
            var binary = e as DbBinaryExpression;
            if (binary != null && (e.ExpressionKind == DbExpressionKind.Equals || e.ExpressionKind == DbExpressionKind.And || e.ExpressionKind == DbExpressionKind.Or))
                return "(" + Sql(binary.Left) + (e.ExpressionKind == DbExpressionKind.Equals ? " = " : " " + e.ExpressionKind.ToString().ToUpper() + " ") + Sql(binary.Right) + ")";
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Sql(project.Projection) + " FROM " + Table(project.Input);
                case DbExpressionKind.NewInstance:
                    var columns = ((RowType)e.ResultType.EdmType).Properties;
                    return string.Join(", ", ((DbNewInstanceExpression)e).Arguments.Select((argument, i) => Sql(argument) + " AS " + columns[i].Name));
                case DbExpressionKind.Property:
                    return Sql(((DbPropertyExpression)e).Instance) + "." + Column(e);
                case DbExpressionKind.VariableReference:
                    return ((DbVariableReferenceExpression)e).VariableName;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "@p" + command.Parameters.Count;
                    command.Parameters.Add(new SqliteParameter(name, ((DbConstantExpression)e).Value));
                    return name;
                case DbExpressionKind.Function:
                    var function = (DbFunctionExpression)e;
                    if (function.Function.Name == "IndexOf")
                        return "instr(lower(" + Sql(function.Arguments[1]) + "), lower(" + Sql(function.Arguments[0]) + "))";
                    break;
            }
            // Only the kinds handled above are translated; any other, such as Sort, Limit or Like,
            // throws, while SQL Server's generator handles them.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }
    }
}
