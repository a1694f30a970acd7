using System;
using System.Linq.Expressions;

namespace Syvelin.Utilities
{
    /// <summary>
    /// Nome do membro em que termina uma expressão, p.ex. NameOf(() => x.Prop) devolve "Prop".
    /// </summary>
    public static class Member
    {
        public static string NameOf<T>(Expression<Func<T>> expression)
        {
            if (expression == null) throw new ArgumentNullException("expression");

            Expression body = expression.Body;
            // Com o cast para Expression<Func<object>> os tipos valor chegam dentro de um Convert
            while (body is UnaryExpression unary &&
                   (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;

            MemberExpression member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("A expressão não termina num membro.", "expression");
            return member.Member.Name;
        }
    }
}
