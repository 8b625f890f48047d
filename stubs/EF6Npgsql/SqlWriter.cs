// Part of the Entity Framework 6 provider stand-in (see NpgsqlServices.cs): turns the command
// trees that the lobby's jobs use into PostgreSQL, every value as a parameter.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using Npgsql;

namespace EF6Npgsql
{
    internal class SqlWriter
    {
        private readonly NpgsqlCommand _command;
        // The group variable of a GroupBy names the same rows as its input variable.
        private readonly Dictionary<string, string> _groups = new Dictionary<string, string>();

        public SqlWriter(NpgsqlCommand command)
        {
            _command = command;
        }

        public string Write(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Select(query.Query);
            }
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                return "INSERT INTO " + Target(insert.Target) + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Expr(c.Value))) + ")" + Returning(insert.Returning);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                return "UPDATE " + Target(update.Target) + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Expr(c.Value)))
                    + " WHERE " + Expr(update.Predicate) + Returning(update.Returning);
            }
            var delete = tree as DbDeleteCommandTree;
            if (delete != null)
            {
                return "DELETE FROM " + Target(delete.Target) + " WHERE " + Expr(delete.Predicate);
            }
            throw new NotSupportedException(tree.CommandTreeKind.ToString());
        }

        private string Target(DbExpressionBinding target)
        {
            return From(target.Expression) + " AS " + NpgsqlServices.Quote(target.VariableName);
        }

        private static string Column(DbExpression property)
        {
            return NpgsqlServices.Quote(((DbPropertyExpression)property).Property.Name);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Columns(returning);
        }

        private string From(DbExpression collection)
        {
            var scan = collection as DbScanExpression;
            if (scan != null)
            {
                return NpgsqlServices.Quote(scan.Target.Table ?? scan.Target.Name);
            }
            return "(" + Select(collection) + ")";
        }

        private string Source(DbExpressionBinding input)
        {
            return " FROM " + From(input.Expression) + " AS " + NpgsqlServices.Quote(input.VariableName);
        }

        private string OrderBy(IEnumerable<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Expr(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        // Every query is written as nested selects. A select's columns are the primitive members of
        // its element type, nested members named by their path ("Extent1.ChannelID"), so a chain of
        // properties from a variable names one column of that variable's select.
        private string Select(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + From(e);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT *" + Source(filter.Input) + " WHERE " + Expr(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Columns(project.Projection) + Source(project.Input);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return "SELECT *" + Source(sort.Input) + OrderBy(sort.SortOrder);
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)e;
                    return "SELECT *" + Source(skip.Input) + OrderBy(skip.SortOrder) + " OFFSET " + Expr(skip.Count);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    // DbLimitExpression.WithTies is ignored, so a limit with ties gets a plain
                    // LIMIT. EF's SQL Server provider writes TOP ... WITH TIES for it.
                    return "SELECT * FROM " + From(limit.Argument) + " AS \"Limit\" LIMIT " + Expr(limit.Limit);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    var join = (DbJoinExpression)e;
                    var columns = new List<string>();
                    Columns(join.Left.Variable, join.Left.VariableName, columns);
                    Columns(join.Right.Variable, join.Right.VariableName, columns);
                    return "SELECT " + string.Join(", ", columns) + Source(join.Left) + " " + Joins[e.ExpressionKind] + " " + From(join.Right.Expression)
                        + " AS " + NpgsqlServices.Quote(join.Right.VariableName) + " ON " + Expr(join.JoinCondition);
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    var names = ((RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    _groups[group.Input.GroupVariableName] = group.Input.VariableName;
                    var keys = group.Keys.Select(Expr).ToList();
                    var aggregates = group.Aggregates.Cast<DbFunctionAggregate>().Select(a => Aggregate(a));
                    return "SELECT " + string.Join(", ", keys.Concat(aggregates).Select((c, i) => c + " AS " + NpgsqlServices.Quote(names[i].Name)))
                        + " FROM " + From(group.Input.Expression) + " AS " + NpgsqlServices.Quote(group.Input.VariableName)
                        + (keys.Count == 0 ? "" : " GROUP BY " + string.Join(", ", keys));
                case DbExpressionKind.NewInstance:
                    // A collection written out in the tree, such as the single row that a scalar result is selected from.
                    return string.Join(" UNION ALL ", ((DbNewInstanceExpression)e).Arguments.Select(a => "SELECT " + Columns(a)));
            }
            // Other kinds throw here, among them CrossJoin, FullOuterJoin, CrossApply, OuterApply,
            // Distinct, UnionAll, Intersect, Except and Element. EF's SQL Server provider writes
            // all of these.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private string Aggregate(DbFunctionAggregate aggregate)
        {
            var arguments = aggregate.Arguments.Select(Expr).ToList();
            return "CAST(" + aggregate.Function.Name.ToUpperInvariant() + "(" + (aggregate.Distinct ? "DISTINCT " : "") + string.Join(", ", arguments) + ") AS " + Type(aggregate.ResultType) + ")";
        }

        private string Columns(DbExpression e)
        {
            var columns = new List<string>();
            Columns(e, "", columns);
            return string.Join(", ", columns);
        }

        private void Columns(DbExpression e, string prefix, List<string> columns)
        {
            if (e.ResultType.EdmType is PrimitiveType)
            {
                columns.Add(Expr(e) + " AS " + Alias(prefix));
                return;
            }
            var row = e as DbNewInstanceExpression;
            if (row != null)
            {
                var members = ((StructuralType)e.ResultType.EdmType).Members;
                for (var i = 0; i < row.Arguments.Count; i++)
                {
                    Columns(row.Arguments[i], Name(prefix, members[i].Name), columns);
                }
                return;
            }
            columns.AddRange(Paths(e.ResultType).Select(p => Column(e, p) + " AS " + Alias(Name(prefix, p))));
        }

        // The column that a chain of properties from a variable, followed by the path below it, names.
        private string Column(DbExpression e, string path)
        {
            while (e.ExpressionKind == DbExpressionKind.Property)
            {
                path = Name(((DbPropertyExpression)e).Property.Name, path);
                e = ((DbPropertyExpression)e).Instance;
            }
            var variable = e as DbVariableReferenceExpression;
            if (variable == null)
            {
                throw new NotSupportedException(e.ExpressionKind.ToString());
            }
            string group;
            return NpgsqlServices.Quote(_groups.TryGetValue(variable.VariableName, out group) ? group : variable.VariableName) + "." + Alias(path);
        }

        // The primitive members of a type by path; "" for a primitive type itself.
        private static IEnumerable<string> Paths(TypeUsage type)
        {
            var structural = type.EdmType as StructuralType;
            if (structural == null)
            {
                return new[] { "" };
            }
            return structural.Members.Where(m => m is EdmProperty).SelectMany(m => Paths(((EdmProperty)m).TypeUsage).Select(p => Name(m.Name, p)));
        }

        private static string Name(string prefix, string path)
        {
            return prefix == "" ? path : path == "" ? prefix : prefix + "." + path;
        }

        // A select of primitive values names its one column "Value".
        private static string Alias(string path)
        {
            return NpgsqlServices.Quote(path == "" ? "Value" : path);
        }

        private string Expr(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    var name = "p" + _command.Parameters.Count;
                    _command.Parameters.Add(NpgsqlServices.NewParameter(name, e.ResultType, ((DbConstantExpression)e).Value));
                    return "@" + name;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + Type(e.ResultType) + ")";
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                    return Column(e, "");
                case DbExpressionKind.And:
                    return "(" + Expr(((DbAndExpression)e).Left) + " AND " + Expr(((DbAndExpression)e).Right) + ")";
                case DbExpressionKind.Or:
                    return "(" + Expr(((DbOrExpression)e).Left) + " OR " + Expr(((DbOrExpression)e).Right) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Expr(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Expr(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                    var comparison = (DbComparisonExpression)e;
                    return "(" + Expr(comparison.Left) + " " + Operators[e.ExpressionKind] + " " + Expr(comparison.Right) + ")";
                case DbExpressionKind.Case:
                    var when = (DbCaseExpression)e;
                    return "CASE" + string.Concat(when.When.Select((w, i) => " WHEN " + Expr(w) + " THEN " + Expr(when.Then[i]))) + " ELSE " + Expr(when.Else) + " END";
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    return "(" + Expr(like.Argument) + " LIKE " + Expr(like.Pattern) + (like.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Expr(like.Escape)) + ")";
                case DbExpressionKind.In:
                    var @in = (DbInExpression)e;
                    return "(" + Expr(@in.Item) + " IN (" + string.Join(", ", @in.List.Select(Expr)) + "))";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Select(((DbIsEmptyExpression)e).Argument) + "))";
            }
            // Cast, arithmetic (Plus, Minus, Multiply, Divide, Modulo, UnaryMinus) and Function
            // expressions throw here. EF's SQL Server provider translates all of them.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private static string Type(TypeUsage type)
        {
            return Types[((PrimitiveType)type.EdmType).PrimitiveTypeKind];
        }

        private static readonly Dictionary<PrimitiveTypeKind, string> Types = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Boolean, "boolean" }, { PrimitiveTypeKind.Byte, "smallint" }, { PrimitiveTypeKind.Int16, "smallint" },
            { PrimitiveTypeKind.Int32, "integer" }, { PrimitiveTypeKind.Int64, "bigint" }, { PrimitiveTypeKind.Double, "double precision" },
            { PrimitiveTypeKind.Decimal, "numeric" }, { PrimitiveTypeKind.String, "text" }, { PrimitiveTypeKind.DateTime, "timestamp" },
            { PrimitiveTypeKind.Binary, "bytea" },
        };

        private static readonly Dictionary<DbExpressionKind, string> Joins = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.InnerJoin, "INNER JOIN" }, { DbExpressionKind.LeftOuterJoin, "LEFT OUTER JOIN" },
        };

        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.LessThan, "<" }, { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.GreaterThan, ">" }, { DbExpressionKind.GreaterThanOrEquals, ">=" },
        };
    }
}
