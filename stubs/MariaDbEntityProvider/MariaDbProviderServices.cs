// Stand-in (see MariaDbProviderFactory.cs): provider services, manifest and SQL for MariaDB.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Xml;
using MySqlConnector;

namespace Stubs.MariaDbEntityProvider
{
    public sealed class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed, and the connection is neither opened nor read; a provider that
            // tracks the server version would derive the token from it here.
            return "10";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            using (var reader = XmlReader.Create(typeof(MariaDbProviderServices).Assembly.GetManifestResourceStream("ProviderManifest.xml")))
            {
                return new MariaDbProviderManifest(reader);
            }
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            foreach (var p in commandTree.Parameters)
            {
                command.Parameters.Add(new MySqlParameter { ParameterName = p.Key });
            }
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    sealed class MariaDbProviderManifest : DbXmlEnabledProviderManifest
    {
        public MariaDbProviderManifest(XmlReader reader) : base(reader) { }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every request for store schema information throws here. Tools that read the database
            // schema through a provider get no definition from this stub, where a full provider
            // returns the schema XML.
            throw new NotSupportedException(informationType);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edm = StoreTypeNameToEdmPrimitiveType[storeType.EdmType.Name];
            switch (edm.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    Facet maxLength;
                    return storeType.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int
                        ? TypeUsage.CreateStringTypeUsage(edm, true, false, (int)maxLength.Value)
                        : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edm, 0);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var name = kind == PrimitiveTypeKind.Int32 ? "int" : kind == PrimitiveTypeKind.Int64 ? "bigint"
                : kind == PrimitiveTypeKind.Boolean ? "bool" : kind == PrimitiveTypeKind.DateTime ? "datetime"
                : kind == PrimitiveTypeKind.String ? "nvarchar" : null;
            // Only the Int32, Int64, Boolean, DateTime and String model types map to store types;
            // any other kind, such as Decimal or Guid, throws here instead of mapping.
            if (name == null) throw new NotSupportedException(kind.ToString());
            var store = StoreTypeNameToStorePrimitiveType[name];
            if (kind == PrimitiveTypeKind.String) return TypeUsage.CreateStringTypeUsage(store, true, false);
            if (kind == PrimitiveTypeKind.DateTime) return TypeUsage.CreateDateTimeTypeUsage(store, 0);
            return TypeUsage.CreateDefaultTypeUsage(store);
        }
    }

    /// <summary>
    /// SQL for the trees this application produces: scan, filter, project, sort, limit, group-by with
    /// aggregates, equality, AND, nulls, parameters and constants (sent as parameters); insert
    /// (returning the generated key) and update.
    /// </summary>
    sealed class SqlWriter
    {
        readonly MySqlCommand command;
        readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public SqlWriter(MySqlCommand command)
        {
            this.command = command;
        }

        static string Q(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        public string Write(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null) return Select(query.Query);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var table = Table(insert.Target.Expression);
                var sql = "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value))) + ")";
                var key = ((DbScanExpression)insert.Target.Expression).Target.ElementType.KeyMembers[0].Name;
                return sql + "; SELECT " + Columns(insert.Returning) + " FROM " + table + " AS " + Q(insert.Target.VariableName)
                    + " WHERE " + Q(insert.Target.VariableName) + "." + Q(key) + " = LAST_INSERT_ID()";
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                return "UPDATE " + Table(update.Target.Expression) + " AS " + Q(update.Target.VariableName) + " SET "
                    + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                    + " WHERE " + Scalar(update.Predicate);
            }
            // Delete trees and function trees are not written; they throw here, where a full
            // provider emits SQL for them.
            throw new NotSupportedException(tree.GetType().Name);
        }

        static string Table(DbExpression scan)
        {
            return Q(((DbScanExpression)scan).Target.Name);
        }

        string Source(DbExpression input, string variable)
        {
            return (input is DbScanExpression ? Table(input) : "(" + Select(input) + ")") + " AS " + Q(variable);
        }

        string Select(DbExpression e)
        {
            var project = e as DbProjectExpression;
            if (project != null) return "SELECT " + Columns(project.Projection) + " FROM " + Source(project.Input.Expression, project.Input.VariableName);
            var filter = e as DbFilterExpression;
            if (filter != null) return "SELECT * FROM " + Source(filter.Input.Expression, filter.Input.VariableName) + " WHERE " + Scalar(filter.Predicate);
            var sort = e as DbSortExpression;
            if (sort != null) return "SELECT * FROM " + Source(sort.Input.Expression, sort.Input.VariableName) + OrderBy(sort.SortOrder);
            var limit = e as DbLimitExpression;
            if (limit != null)
            {
                sort = limit.Argument as DbSortExpression;
                return (sort != null ? Select(sort) : "SELECT * FROM " + Source(limit.Argument, "Limit" + command.Parameters.Count))
                    + " LIMIT " + Scalar(limit.Limit);
            }
            var group = e as DbGroupByExpression;
            if (group != null)
            {
                aliases[group.Input.GroupVariableName] = group.Input.VariableName;
                var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
                var columns = group.Keys.Select(Scalar).Concat(group.Aggregates.Select(a =>
                {
                    var function = (DbFunctionAggregate)a;
                    return function.Function.Name.ToUpperInvariant() + "(" + Scalar(function.Arguments[0]) + ")";
                })).Select((c, i) => c + " AS " + Q(names[i].Name));
                return "SELECT " + string.Join(", ", columns) + " FROM " + Source(group.Input.Expression, group.Input.VariableName)
                    + (group.Keys.Count > 0 ? " GROUP BY " + string.Join(", ", group.Keys.Select(Scalar)) : "");
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string OrderBy(IList<DbSortClause> clauses)
        {
            return " ORDER BY " + string.Join(", ", clauses.Select(c => Scalar(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
        }

        string Columns(DbExpression projection)
        {
            var row = (DbNewInstanceExpression)projection;
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Scalar(a) + " AS " + Q(names[i].Name)));
        }

        string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Scalar(property.Instance) + "." + Q(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    string name = ((DbVariableReferenceExpression)e).VariableName, alias;
                    return Q(aliases.TryGetValue(name, out alias) ? alias : name);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var parameter = new MySqlParameter("@sc" + command.Parameters.Count, ((DbConstantExpression)e).Value);
                    command.Parameters.Add(parameter);
                    return parameter.ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.And:
                    var and = (DbAndExpression)e;
                    return "(" + Scalar(and.Left) + " AND " + Scalar(and.Right) + ")";
                case DbExpressionKind.Equals:
                    var equals = (DbComparisonExpression)e;
                    return "(" + Scalar(equals.Left) + " = " + Scalar(equals.Right) + ")";
            }
            // Expressions other than property, variable, parameter, constant, null, AND and
            // equality throw here, so OR, LIKE and ordering comparisons are not supported by this
            // stub.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }
    }
}
