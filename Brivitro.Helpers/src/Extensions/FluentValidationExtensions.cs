/*
 * Adds a uniqueness rule for collection properties to FluentValidation rule builders. Unique
 * attaches a Must check that calls IsDistinct, which projects each element with the selector and
 * stops at the first repeated key.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.Extensions
{
    public static class FluentValidationExtensions
    {
        /// <summary>
        /// Keys are compared by the HashSet's default equality for TResult; for keys 1, 2, 1 it
        /// returns false on the third element, and an empty sequence gives true.
        /// </summary>
        public static bool IsDistinct<TSource, TResult>(this IEnumerable<TSource> elements, Func<TSource, TResult> selector)
        {
            HashSet<TResult> knownKeys = new HashSet<TResult>();
            foreach (var element in elements.Select(selector))
            {
                if (!knownKeys.Contains(element))
                {
                    knownKeys.Add(element);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        public static IRuleBuilder<T, IEnumerable<TSource>> Unique<T, TSource, TResult>(this IRuleBuilder<T, IEnumerable<TSource>> ruleBuilder, Func<TSource, TResult> selector, string message = null)
        {
            // Checked when the rule is defined, so a null selector fails at setup rather than
            // during validation.
            if (selector == null)
            {
                throw new ArgumentNullException(nameof(selector), "Cannot pass a null selector.");
            }

            // Without a message the default text is used; the same builder is returned for
            // chaining.
            ruleBuilder.Must(x => x.IsDistinct(selector)).WithMessage(message ?? "Elements are not unique.");
            return ruleBuilder;
        }
    }
}
