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
            return returning == null ? "" : " RETURNING " + Columns((DbNewInstanceExpression)returning);
        }

        private string Columns(DbNewInstanceExpression row)
        {
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Expr(a) + " AS " + NpgsqlServices.Quote(names[i].Name)));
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
                    var row = project.Projection as DbNewInstanceExpression;
                    if (row == null)
                    {
                        break;
                    }
                    return "SELECT " + Columns(row) + Source(project.Input);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return "SELECT *" + Source(sort.Input) + OrderBy(sort.SortOrder);
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)e;
                    return "SELECT *" + Source(skip.Input) + OrderBy(skip.SortOrder) + " OFFSET " + Expr(skip.Count);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM " + From(limit.Argument) + " AS \"Limit\" LIMIT " + Expr(limit.Limit);
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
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
                    return "NULL";
                case DbExpressionKind.VariableReference:
                    return NpgsqlServices.Quote(((DbVariableReferenceExpression)e).VariableName);
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Expr(property.Instance) + "." + NpgsqlServices.Quote(property.Property.Name);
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
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.LessThan, "<" }, { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.GreaterThan, ">" }, { DbExpressionKind.GreaterThanOrEquals, ">=" },
        };
    }
}
