/*
 * Reads a public instance property, named by a lambda such as x => x.Name, from one object or from
 * every leaf of a nested list. The name is taken from the lambda and looked up on typeof(T), not
 * on the object's runtime type; the list form repeats this per element and keeps the nesting.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;

namespace FenvoLin.AlvaNex.Reflected
{
    public static class BLPropertyRetriever
    {
        private static string GetPropertyName<Tobject, TProp>(Expression<Func<Tobject, TProp>> expression)
        {
            if (expression.Body is MemberExpression)
            {
                MemberExpression body = expression.Body as MemberExpression;
                if (body != null)
                {
                    return body.Member.Name;
                }
            }
            else if (expression.Body is UnaryExpression)
            {
                // A unary body appears when the member access is wrapped in a conversion, for
                // example when TProp is object and the property is a value type; its operand holds
                // the member.
                UnaryExpression body = expression.Body as UnaryExpression;
                if (body != null)
                {
                    return ((MemberExpression)body.Operand).Member.Name;
                }
            }
            return string.Empty;
        }

        private static object GetValueByPropertyName<T>(string propertyName, object element)
        {
            var type = typeof(T);
            PropertyInfo property =
                type.GetProperty(
                    propertyName,
                    BindingFlags.Instance |
                    BindingFlags.Public);


            // If no public instance property of T has this name, property is null here and the
            // GetValue call throws.
            return property.GetValue(element);
        }

        private static object GetValueByPropertyName<T>(string propertyName, IList element)
        {
            IList Result = new ArrayList();
            foreach (var elt in element)
            {
                if (elt is IList)
                    Result.Add(GetValueByPropertyName<T>(propertyName, (IList)elt));
                else
                    Result.Add(GetValueByPropertyName<T>(propertyName, elt));
            }
            return Result;
        }

        #region Publics methods
        public static object GetValueByPropExpression<T, TProp>
                                (Expression<Func<T, TProp>> Expression, object element)
        {
            var name = GetPropertyName(Expression);
            return GetValueByPropertyName<T>(name, element);
        }

        /// <summary>
        /// Chosen only when the caller's static type is IList; a list passed as object takes the
        /// overload above and is read as a single element.
        /// </summary>
        public static object GetValueByPropExpression<T, TRes>
                                (Expression<Func<T, TRes>> Expression, IList element)
        {
            var name = GetPropertyName(Expression);
            return GetValueByPropertyName<T>(name, element);
        }
        #endregion

    }

}
