using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Parsers.Domain;
using Parsers.Exceptions;
using Parsers.Extensions.Postgres;
using Parsers.Helpers;

namespace Parsers.Extensions;

/// <summary>
/// Extension methods to help with <see cref="ParserRuleContext"/>.
/// </summary>
public static class ParserRuleContextExtensions
{
    /// <summary>
    /// Computes the source position of a context, shifting PostgreSQL contexts by the offset of the
    /// enclosing function body so positions read relative to the parent script rather than to the
    /// body text.
    /// </summary>
    internal static Position GetPosition(this ParserRuleContext context)
    {
        // Alter_fileContext       13:0-15:4
        // - CreatefunctionContext 15:0-15:4
        // - - CreatefuncOptContext(createfuncOpt: BODY) 15:4-15:4 <----------------------------------------------- 
        // - - NonanyidentifierContext 1:7-1:10                                                                   | using this pos, the output is 1:7
        // - - BlocksContext(b: [BlockContext]) 17:0-20:1       <---------------------------------------------- <--
        var postgreBodyCorrection = context.GetType().DeclaringType == typeof(PostgreSQLParser) 
            ? CreatefuncOptList.ParentScriptRelativePosition
            : (0, 0);

        // Other dialects pass (0, 0), so their positions are the raw token values.
        return GetPosition(context, postgreBodyCorrection);
    }

    /// <summary>
    /// Returns null instead of throwing when the start or stop token is missing or a value cannot
    /// be read.
    /// </summary>
    private static Position GetPosition(this ParserRuleContext context, (int, int) postgreBodyCorrection)
    {
        try
        {
            // The correction moves line numbers and character indexes; columns are left unshifted.
            var startLine = context.Start.Line + postgreBodyCorrection.Item1;
            var endLine = context.Stop.Line + postgreBodyCorrection.Item1;

            var startIndex = context.Start.StartIndex + postgreBodyCorrection.Item2;
            var endIndex = context.Stop.StopIndex + postgreBodyCorrection.Item2;

            var startColumn = context.Start.Column;
            // End column is one past the last character of the stop token, e.g. a 4-character
            // token at column 10 gives 14.
            var endColumn = context.Stop.Column + (context.Stop.StopIndex - context.Stop.StartIndex + 1);

            return new Position(
                (uint)startLine,
                (uint)endLine,
                (uint)startIndex,
                (uint)endIndex,
                (uint)startColumn,
                (uint)endColumn
            );
        }
        catch
        {
            // ignored
        }

        return null;
    }

    /// <summary>
    /// This function allows us to unpack &lt;T&gt; from the following call stack.
    /// [program block]
    /// -> <see cref="T"/>
    /// -> [program block]
    /// -> <see cref="T"/>
    /// -> ...
    /// </summary>
    /// <param name="context">The current <see cref="ParserRuleContext"/></param>
    /// <typeparam name="T">An implementation of <see cref="ParserRuleContext"/></typeparam>
    /// <returns>null or the first context matching T</returns>
    internal static T UnpackRecursion<T>(this T context)
        where T : ParserRuleContext
    {
        if (context == null)
        {
            return null;
        }

        // Guards the recursive descent against an overly deep tree before going one level further.
        context.ThrowIfAboveCallStackCap();

        // Only the first child is checked, so unwrapping stops as soon as the nesting breaks at
        // position 0.
        var child = context.GetChild<T>(0);

        return child == null
            ? context
            : UnpackRecursion(child);
    }

    /// <summary>
    /// Recursively search upwards for a parent of a certain type.
    /// </summary>
    /// <param name="context">The context object we start from.</param>
    /// <param name="parent">The found parent context object.</param>
    /// <typeparam name="T">The type we want the parent context to be.</typeparam>
    /// <returns>true if a parent objec of type <typeparam name="T"></typeparam> was found.</returns>
    public static bool TryGetParentOfType<T>(this RuleContext context, out ParserRuleContext parent)
        where T : RuleContext
    {
        parent = null;

        if (context == null)
        {
            return false;
        }

        var nextParent = context.Parent;

        if (nextParent == null)
        {
            return false;
        }

        if (nextParent is T)
        {
            // Returns the node whose parent is T, not the T parent itself, so the caller gets the
            // child just below the match.
            parent = context as ParserRuleContext;

            return parent != null;
        }

        // Climbs one level per call until a T parent is found or the root is reached.
        return TryGetParentOfType<T>(context.Parent, out parent);
    }
    
    /// <summary>
    /// This function searches for every direct child of type T in <paramref name="context"/>
    /// and stops after the first that does not match the given type.
    /// </summary>
    /// <param name="context">The parent object we want to search from.</param>
    /// <typeparam name="T">The type we want to find in the <paramref name="context"/></typeparam>
    /// <returns>A <see cref="IList"/> of the elements found.</returns>
    public static IEnumerable<T> GetDirectChildren<T>(this ParserRuleContext context) 
        where T: ParserRuleContext
    {
        if (context == null) {
            yield break;
        }

        if (context.ChildCount == 0) {
            yield break;
        }
        
        // GetChild<T>(c) counts only children of type T, so c walks the T-typed children in order
        // and stops at the first index with none left.
        var c = 0;

        while (c != -1) {
            var child = context.GetChild<T>(c);

            if (child != null) {
                yield return child;
                c++;
                continue;
            }

            yield break;
        }
    }

    /// <summary>
    /// Collects every T among the direct children and then recurses into all rule children; a T
    /// found directly is also searched inside, so nested T nodes are all returned.
    /// </summary>
    public static IList<T> GetEveryChild<T>(this ParserRuleContext context)
        where T : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0)
        {
            return Array.Empty<T>();
        }

        var elements = context.GetDirectChildren<T>().ToList();

        foreach (var child in context.children)
        {
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }
            
            var children = childRuleContext.GetEveryChild<T>();
            
            // The recursion never returns null, so this early exit does not trigger in practice.
            if (children == null)
            {
                return elements;
            }
            
            elements.AddRange(children);
        }

        return elements;
    }

    /// <summary>
    /// This function will bypass any rule-context till
    /// a child of type <see cref="T" /> is reached.
    /// The order of children is being considered.
    /// Before investigating the first child, the current
    /// context will be checked for children of type T.
    /// </summary>
    /// <param name="context">The parent object we want to search from.</param>
    /// <typeparam name="T">The type that we are looking for.</typeparam>
    /// <returns>The found <see cref="T" /> or null</returns>
    public static T GetFirstDescendant<T>(this ParserRuleContext context)
        where T : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return null;
        }
        
        // Direct children win over deeper ones, so a T at depth one is returned even if an earlier
        // sibling holds a T deeper down.
        var elements = context.GetDirectChildren<T>().ToList();

        if (elements.Count > 0) {
            return elements[0];
        }

        foreach (var child in context.children)
        {
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }
            
            var childFound = childRuleContext.GetFirstDescendant<T>();

            if (childFound != null)
            {
                return childFound;
            }
        }

        return null;
    }

    /// <summary>
    /// This function will bypass any rule-context till
    /// a child of type <see cref="T" /> is reached.
    /// The order of children is being considered.
    /// Before investigating the first child, the current
    /// context will be checked for children of type T.
    /// </summary>
    /// <param name="context">The context object that will be searched.</param>
    /// <param name="found">The found element cast into the type of <typeparam name="T"/></param>
    /// <returns>true if found, otherwise false</returns>
    internal static bool TryGetFirstDescendant<T>(this ParserRuleContext context, out T found) 
        where T : ParserRuleContext
    {
        found = null;
        
        if (context?.children == null || context.ChildCount == 0) {
            return false;
        }

        var elements = context.GetDirectChildren<T>().ToList();

        if (elements.Count > 0) {
            found = elements[0];
            return true;
        }

        foreach (var child in context.children)
        {
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }
            
            // Recursion goes through GetFirstDescendant, giving the same result as that method.
            var childFound = childRuleContext.GetFirstDescendant<T>();

            if (childFound != null)
            {
                found = childFound;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// This function will bypass any rule-context till
    /// a child <see cref="T" /> (and not type <see cref="TExcept" />) is reached.
    /// This can be used to pass e.g. expressions.
    /// The order of children is being considered.
    /// Before investigating the first child, the current
    /// context will be checked for children of type T.
    /// </summary>
    /// <param name="context">The parent object we want to search from.</param>
    /// <typeparam name="T">The type that we are looking for.</typeparam>
    /// <typeparam name="TExcept">The type to skip.</typeparam>
    /// <returns>The found <see cref="T" /> or null</returns>
    public static T GetFirstDescendantExcept<T, TExcept>(this ParserRuleContext context)
        where T : ParserRuleContext
        where TExcept : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return null;
        }

        var elements = context.GetDirectChildren<T>().ToList();

        if (elements.Count > 0) {
            return elements[0];
        }

        foreach (var child in context.children)
        {
            // Skipped subtrees are not searched at all, so a T inside a TExcept node is never
            // returned, though a direct T child is still found first.
            if (child is TExcept)
            {
                continue;
            }
            
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }
            
            var childFound = childRuleContext.GetFirstDescendantExcept<T, TExcept>();

            if (childFound != null)
            {
                return childFound;
            }
        }

        return null;
    }

    internal static T1 GetFirstDescendantExcept<T1, T2, T3>(this ParserRuleContext context)
        where T1 : ParserRuleContext
        where T2 : ParserRuleContext
        where T3 : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return null;
        }

        var elements = context.GetDirectChildren<T1>().ToList();

        if (elements.Count > 0) {
            return elements[0];
        }

        foreach (var child in context.children)
        {
            // Either excluded type prunes the whole subtree below it.
            if (child is T2 or T3)
            {
                continue;
            }
            
            var childFound = child is ParserRuleContext childRuleContext
                ? childRuleContext.GetFirstDescendantExcept<T1, T2, T3>()
                : null;

            if (childFound != null)
            {
                return childFound;
            }
        }

        return null;
    }
    
    /// <summary>
    /// This function searches for every child of type <typeparamref name="T1"/> 
    /// in the scope of <paramref name="context"/>.
    /// Every instance of <typeparamref name="T2"/> <param name="context"/> is excluded and will not be searched.
    /// </summary>
    /// <param name="context">The context we want to investigate.</param>
    /// <typeparam name="T1">The type that we want to retrieve.</typeparam>
    /// <typeparam name="T2">The type that will be skipped.</typeparam>
    /// <returns>A <see cref="IList"/> of type <typeparamref name="T1"/> consisting of every instance of <paramref name="context"/> found</returns>
    public static IList<T1> GetEveryChildExcept<T1, T2>(this ParserRuleContext context)
        where T1 : ParserRuleContext
        where T2 : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return Array.Empty<T1>();
        }

        var elements = context.GetDirectChildren<T1>().ToList();

        foreach (var child in context.children)
        {
            // Exclusion applies only to recursion; direct T1 children were already gathered above
            // even if they are also T2.
            if (child is T2)
            {
                continue;
            }
            
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }
            
            var childEverything = childRuleContext.GetEveryChildExcept<T1, T2>();
            
            if (childEverything == null)
            {
                return elements;
            }

            elements.AddRange(childEverything);
        }

        return elements;
    }
    
    /// <summary>
    /// This function searches for every child of type <typeparamref name="T1"/> 
    /// in the scope of <paramref name="context"/>.
    /// Instances of <typeparamref name="T2"/> or <typeparamref name="T3"/> where <typeparamref name="T2"/> != <typeparamref name="T3"/> in <paramref name="context"/> are excluded and will not be searched.
    /// </summary>
    /// <param name="context">The context we want to investigate.</param>
    /// <typeparam name="T1">The type that we want to retrieve.</typeparam>
    /// <typeparam name="T2">The type that will be skipped.</typeparam>
    /// <typeparam name="T3">The type that will be skipped.</typeparam>
    /// <returns>A <see cref="IList"/> of type <typeparamref name="T1"/> consisting of every instance of <paramref name="context"/> found</returns>
    public static IList<T1> GetEveryChildExcept<T1, T2, T3>(this ParserRuleContext context)
        where T1 : ParserRuleContext
        where T2 : ParserRuleContext
        where T3 : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return Array.Empty<T1>();
        }
        
        var elements = context.GetDirectChildren<T1>().ToList();
        
        foreach (var child in context.children)
        {
            if (child is T2 or T3)
            {
                continue;
            }
            
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }

            var everything = childRuleContext.GetEveryChildExcept<T1, T2, T3>();
            
            if (everything == null)
            {
                return elements;
            }

            elements.AddRange(everything);
        }

        return elements;
    }
    
    /// <summary>
    /// This function searches for every child of type <typeparamref name="T1"/> 
    /// in the scope of <paramref name="context"/>.
    /// Instances of <typeparamref name="T2"/>, <typeparamref name="T3"/>, or <typeparamref name="T4"/> where <typeparamref name="T2"/> != <typeparamref name="T3"/> != <typeparamref name="T4"/> in <paramref name="context"/> are excluded and will not be searched.
    /// </summary>
    /// <param name="context">The context we want to investigate.</param>
    /// <typeparam name="T1">The type that we want to retrieve.</typeparam>
    /// <typeparam name="T2">The type that will be skipped.</typeparam>
    /// <typeparam name="T3">The type that will be skipped.</typeparam>
    /// <typeparam name="T4">The type that will be skipped.</typeparam>
    /// <returns>A <see cref="IList"/> of type <typeparamref name="T1"/> consisting of every instance of <paramref name="context"/> found</returns>
    public static IList<T1> GetEveryChildExcept<T1, T2, T3, T4>(this ParserRuleContext context)
        where T1 : ParserRuleContext
        where T2 : ParserRuleContext
        where T3 : ParserRuleContext
        where T4 : ParserRuleContext
    {
        if (context?.children == null || context.ChildCount == 0) {
            return Array.Empty<T1>();
        }
        
        var elements = context.GetDirectChildren<T1>().ToList();
        
        foreach (var child in context.children)
        {
            if (child is T2 or T3 or T4)
            {
                continue;
            }
            
            if (child is not ParserRuleContext childRuleContext)
            {
                continue;
            }

            var everything = childRuleContext.GetEveryChildExcept<T1, T2, T3, T4>();
            
            if (everything == null)
            {
                return elements;
            }

            elements.AddRange(everything);
        }

        return elements;
    }

    /// <summary>
    /// This function is using the char stream to find the full text of a rule context.
    /// </summary>
    /// <param name="context">The rule-context we want the full text from.</param>
    /// <returns>An empty string or the full text within the given context</returns>
    public static string GetFullText(this ParserRuleContext context)
    {
        if (context?.Start == null || context.Stop == null)
        {
            return string.Empty;
        }
        
        var start = context.Start.StartIndex;
        var stop = context.Stop.StopIndex;
        
        // A stop token before the start token means the tree is inconsistent, so this throws
        // rather than returning a partial slice.
        if (start > stop)
        {
            throw new InvalidTreeStructureException($"Invalid tree structure at position: {context.GetPosition()}");
        }
        
        // Negative indexes mean the tokens have no place in the char stream, so the joined token
        // text is used instead, which drops whitespace and hidden-channel text.
        if (start < 0 || stop < 0)
        {
            return context.GetText();
        }

        // Reading the char stream keeps the original spacing and comments between tokens, which
        // GetText on the tree would lose.
        var text = context.Start.InputStream.GetText(
            Interval.Of(context.Start.StartIndex, context.Stop.StopIndex)
        );
        
        return text;
    }
    
    /// <summary>
    /// This function searches the children of <see cref="context"/>
    /// and checks if any of the direct children is an <see cref="ITerminalNode"/>
    /// named literally the way we pass it.
    /// </summary>
    /// <param name="context">The rule-context we want to check</param>
    /// <param name="tokenType">The token type we are looking for (should be passed from the given grammar only! This is NOT TSQLParser.TABLE but TSQLParser.T__1)</param>
    /// <returns>A boolean value depending on whether or not the terminal node was found.</returns>
    public static bool HasChildOfTokenType(this ParserRuleContext context, int tokenType)
    {
        // Only direct terminal children are checked; a null children list throws here rather than
        // returning false.
        return context.children
            .OfType<ITerminalNode>()
            .Any(node => node.Symbol.Type == tokenType);
    }
}
