/*
 * Builds a compiled function that maps input values to result values through an expression-tree
 * switch made from key and value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class CExpHelper
    {
        /// <summary>
        /// Unmatched input falls through to the end label's default(TResult): with cases {1:"a",
        /// 2:"b"}, int input and string results, f(2) is "b" and f(3) is null. Each key's runtime
        /// type must be T, or building throws; every call compiles anew, so keep the returned
        /// delegate.
        /// </summary>
        public static Func<T, TResult> CreateSwitch<T, TResult>(IEnumerable<KeyValuePair<object, object>> cases)
        {
            var ret = Expression.Label(typeof(TResult));
            var p = Expression.Parameter(typeof(T));

            var switchCases = cases.Select(pair => Expression.SwitchCase(Expression.Return(ret, Expression.Constant(pair.Value, typeof(TResult))), Expression.Constant(pair.Key))).ToArray();
            var @switch = Expression.Switch(p, switchCases);
            var lambda = Expression.Lambda<Func<T, TResult>>(Expression.Block(@switch, Expression.Label(ret, Expression.Constant(default(TResult), typeof(TResult)))), p);
            return lambda.Compile();
        }

        public static Func<T, TResult> CreateSwitch<T, TResult>(IEnumerable<KeyValuePair<object, object>> cases, object defaultValue)
        {
            var ret = Expression.Label(typeof(TResult));
            var p = Expression.Parameter(typeof(T));

            var switchCases = cases.Select(pair => Expression.SwitchCase(Expression.Return(ret, Expression.Constant(pair.Value, typeof(TResult))), Expression.Constant(pair.Key))).ToArray();
            // Here the switch default returns defaultValue, so the end label's default(TResult) is
            // never reached.
            var @switch = Expression.Switch(p, Expression.Return(ret, Expression.Constant(defaultValue, typeof(TResult))), switchCases);
            var lambda = Expression.Lambda<Func<T, TResult>>(Expression.Block(@switch, Expression.Label(ret, Expression.Constant(default(TResult), typeof(TResult)))), p);
            return lambda.Compile();
        }
    }
}
