/*
 * Parses a table value constructor and three kinds of windowed function call, plus the smaller
 * pieces they share: expression lists, an optionally prefixed expression, the over clause and its
 * row or range part. Each method creates its context and registers it with EnterRule. It then
 * works through its tokens by matching fixed token types or by peeking with LA(1) and
 * AdaptivePredict, and calls sibling rules such as expression_list, all_distinct_expression and
 * over_clause for nested parts. Every method catches RecognitionException, records it on the
 * context, reports it and recovers, and calls ExitRule in a finally block so the parser's context
 * stack stays balanced.
 */
using Antlr4.Runtime;

public partial class TSqlParser : Parser
{
    /// <summary>
    /// Parses token 200 followed by one or more bracketed expression lists separated by commas.
    /// Each list is appended to _exps, while _expression_list keeps only the last one parsed.
    /// Example: three bracketed groups leave _exps with a count of 3.
    /// </summary>
    [RuleVersion(0)]
    public Table_value_constructorContext table_value_constructor()
    {
        Table_value_constructorContext _localctx = new Table_value_constructorContext(Context, State);
        // EnterRule pushes this context as the current one with its state and rule index; the
        // ExitRule in the finally block undoes it.
        EnterRule(_localctx, 1018, 509);
        try
        {
            // There is only one alternative, so alternative 1 is entered without any prediction.
            EnterOuterAlt(_localctx, 1);
            // Each State assignment marks the grammar position about to be parsed, which error
            // reporting and recovery read to work out the expected tokens.
            State = 11921;
            Match(200);
            State = 11922;
            Match(LR_BRACKET);
            State = 11923;
            _localctx._expression_list = expression_list();
            // The Add is needed because _expression_list is overwritten by each later group;
            // without it only the last group would be reachable from the context.
            _localctx._exps.Add(_localctx._expression_list);
            State = 11924;
            Match(RR_BRACKET);
            State = 11932;
            // Sync lets the error strategy check the lookahead at the loop entry and deal with an
            // unexpected token before the prediction is made.
            ErrorHandler.Sync(this);
            // Decision 1638 returns 1 for another comma-led group and 2 for leaving the loop; 0,
            // the invalid alternative number, also ends the loop.
            int _alt = Interpreter.AdaptivePredict(TokenStream, 1638, Context);
            while (_alt != 2 && _alt != 0)
            {
                if (_alt == 1)
                {
                    State = 11925;
                    Match(COMMA);
                    State = 11926;
                    Match(LR_BRACKET);
                    State = 11927;
                    _localctx._expression_list = expression_list();
                    _localctx._exps.Add(_localctx._expression_list);
                    State = 11928;
                    Match(RR_BRACKET);
                }
                // The parser syncs and predicts again after every group, so the loop stops at the
                // first token that cannot begin another group.
                State = 11934;
                ErrorHandler.Sync(this);
                _alt = Interpreter.AdaptivePredict(TokenStream, 1638, Context);
            }
        }
        catch (RecognitionException re)
        {
            // The exception is kept on the context so tree walkers can tell this subtree had
            // errors. Recover then skips tokens until it reaches one that an enclosing rule can
            // resume at.
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            // ExitRule runs even when an exception escapes, so Context is restored to the parent
            // rule.
            ExitRule();
        }
        // The context is returned even after an error, possibly only partly filled and with
        // exception set.
        return _localctx;
    }

    /// <summary>
    /// Parses a comma-separated list of at least one expression, collecting each into _exp;
    /// _expression ends up holding the last element. Example: "a, b, c" runs expression(0) three
    /// times and leaves _exp with 3 entries.
    /// </summary>
    [RuleVersion(0)]
    public Expression_listContext expression_list()
    {
        Expression_listContext _localctx = new Expression_listContext(Context, State);
        EnterRule(_localctx, 1020, 510);
        try
        {
            EnterOuterAlt(_localctx, 1);
            State = 11935;
            // Argument 0 is the lowest precedence level, so the whole expression, including any
            // binary operators, is consumed here.
            _localctx._expression = expression(0);
            _localctx._exp.Add(_localctx._expression);
            State = 11940;
            ErrorHandler.Sync(this);
            int _la = TokenStream.LA(1);
            // One token of lookahead drives the loop, which continues exactly while the next token
            // is COMMA. A trailing comma is consumed, and then expression(0) is asked to parse
            // whatever follows it.
            while (_la == COMMA)
            {
                State = 11936;
                Match(COMMA);
                State = 11937;
                _localctx._expression = expression(0);
                _localctx._exp.Add(_localctx._expression);
                State = 11942;
                ErrorHandler.Sync(this);
                _la = TokenStream.LA(1);
            }
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Picks one of two forms by the first token. Tokens 312, 527 and 570 take empty brackets
    /// followed by over_clause; token 478 takes one expression inside the brackets before
    /// over_clause. Any other first token throws NoViableAltException, which the catch block
    /// reports.
    /// </summary>
    [RuleVersion(0)]
    public Ranking_windowed_functionContext ranking_windowed_function()
    {
        Ranking_windowed_functionContext _localctx = new Ranking_windowed_functionContext(Context, State);
        EnterRule(_localctx, 1022, 511);
        try
        {
            State = 11953;
            ErrorHandler.Sync(this);
            // The switch on LA(1) is the whole prediction, because the two alternatives begin with
            // different tokens.
            switch (TokenStream.LA(1))
            {
                case 312:
                case 527:
                case 570:
                {
                    EnterOuterAlt(_localctx, 1);
                    State = 11943;
                    int _la = TokenStream.LA(1);
                    if (_la == 312 || _la == 527 || _la == 570)
                    {
                        // ReportMatch tells the error strategy that a token matched, ending any
                        // error-recovery mode. Consume then moves past whichever of the three
                        // tokens was seen.
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    else
                    {
                        ErrorHandler.RecoverInline(this);
                    }
                    State = 11944;
                    Match(LR_BRACKET);
                    State = 11945;
                    Match(RR_BRACKET);
                    State = 11946;
                    // over_clause is required in both alternatives here, unlike in
                    // aggregate_windowed_function, where it is optional.
                    over_clause();
                    break;
                }
                case 478:
                    EnterOuterAlt(_localctx, 2);
                    State = 11947;
                    Match(478);
                    State = 11948;
                    Match(LR_BRACKET);
                    State = 11949;
                    // The result is not kept in a named field here, unlike in expression_list,
                    // where each result is collected.
                    expression(0);
                    State = 11950;
                    Match(RR_BRACKET);
                    State = 11951;
                    over_clause();
                    break;
                default:
                    // Throwing here sends control to the shared catch block, which records the
                    // error on the context.
                    throw new NoViableAltException(this);
            }
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Chooses among five alternatives by the first token. A group of eight tokens and the pair
    /// 284/285 allow an optional over_clause after the closing bracket; tokens 272, 375 and 376 end
    /// at the bracket without one. The function token is stored in name in every alternative.
    /// </summary>
    [RuleVersion(0)]
    public Aggregate_windowed_functionContext aggregate_windowed_function()
    {
        Aggregate_windowed_functionContext _localctx = new Aggregate_windowed_functionContext(Context, State);
        EnterRule(_localctx, 1024, 512);
        try
        {
            State = 11987;
            ErrorHandler.Sync(this);
            int _la;
            switch (TokenStream.LA(1))
            {
                case 250:
                case 430:
                case 446:
                case STDEV:
                case 613:
                case 620:
                case 660:
                case 662:
                    EnterOuterAlt(_localctx, 1);
                    State = 11955;
                    // name is taken from LT(1) before consuming, while the token is still at
                    // lookahead position 1. If the set check fails, the result of RecoverInline
                    // replaces it.
                    _localctx.name = TokenStream.LT(1);
                    _la = TokenStream.LA(1);
                    if (_la == 250 || _la == 430 || _la == 446 || _la == STDEV || _la == 613
                        || _la == 620 || _la == 660 || _la == 662)
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    else
                    {
                        _localctx.name = ErrorHandler.RecoverInline(this);
                    }
                    State = 11956;
                    Match(LR_BRACKET);
                    State = 11957;
                    all_distinct_expression();
                    State = 11958;
                    Match(RR_BRACKET);
                    State = 11960;
                    ErrorHandler.Sync(this);
                    // Decision 1641 returns 1 only when the tokens after the closing bracket start
                    // an over_clause; any other prediction leaves this call without a window.
                    if (Interpreter.AdaptivePredict(TokenStream, 1641, Context) == 1)
                    {
                        State = 11959;
                        over_clause();
                    }
                    break;
                case 284:
                case 285:
                    EnterOuterAlt(_localctx, 2);
                    State = 11962;
                    _localctx.name = TokenStream.LT(1);
                    _la = TokenStream.LA(1);
                    // This is the same set test as in the first alternative with the branches
                    // swapped: a token outside 284/285 goes to RecoverInline, otherwise it is
                    // reported as matched and consumed.
                    if (_la != 284 && _la != 285)
                    {
                        _localctx.name = ErrorHandler.RecoverInline(this);
                    }
                    else
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    State = 11963;
                    Match(LR_BRACKET);
                    State = 11966;
                    ErrorHandler.Sync(this);
                    // Inside the brackets the parser accepts either a STAR token or a token from
                    // the long listed set. The set leads into all_distinct_expression, and any
                    // other token throws NoViableAltException to this method's catch block.
                    // Example: a STAR after LR_BRACKET takes the first case and skips
                    // all_distinct_expression entirely.
                    switch (TokenStream.LA(1))
                    {
                        case STAR:
                            State = 11964;
                            Match(STAR);
                            break;
                        // The ranges written with >= and <= are C# relational patterns, and each
                        // one covers every token type between its bounds inclusive; for example
                        // (>= 211 and <= 246) covers 36 values.
                        case 2 or 3 or 21 or 26 or 36 or 38 or 42 or 44 or 45 or 46 or 52 or 57
                            or 76 or 80 or 89 or 103 or 104 or 114 or 115 or 116 or 123 or 125
                            or 133 or 138 or 157 or 166 or 167 or 168 or 171 or 177 or 178
                            or 199 or 202
                            or (>= 211 and <= 246) or (>= 249 and <= 267) or (>= 269 and <= 275)
                            or (>= 277 and <= 316) or (>= 318 and <= 331) or 333 or 334
                            or (>= 336 and <= 355) or (>= 357 and <= 362) or (>= 364 and <= 372)
                            or (>= 374 and <= 384) or (>= 387 and <= 403) or (>= 406 and <= 412)
                            or (>= 415 and <= 463) or (>= 465 and <= 474) or 476
                            or (>= 478 and <= 495) or (>= 497 and <= 524) or (>= 526 and <= 535)
                            or (>= 541 and <= 544) or (>= 546 and <= 552) or (>= 554 and <= 563)
                            or (>= 565 and <= 568) or (>= 570 and <= 583) or (>= 585 and <= 604)
                            or (>= 606 and <= 617) or (>= 619 and <= 626) or (>= 629 and <= 638)
                            or (>= 640 and <= 652) or 654 or (>= 656 and <= 670)
                            or (>= 672 and <= 679) or 681 or (>= 683 and <= 686)
                            or (>= 689 and <= 691) or (>= 693 and <= 695) or (>= 698 and <= 703)
                            or (>= 705 and <= 718) or (>= 721 and <= 731) or 733 or 734 or 736
                            or (>= 739 and <= 764) or 766 or (>= 768 and <= 781)
                            or (>= 783 and <= 787) or (>= 790 and <= 795) or (>= 797 and <= 821)
                            or (>= 823 and <= 838) or (>= 841 and <= 847) or (>= 849 and <= 864)
                            or (>= 866 and <= 871) or (>= 873 and <= 878) or (>= 880 and <= 891)
                            or (>= 893 and <= 895) or (>= 897 and <= 905) or (>= 907 and <= 909)
                            or (>= 911 and <= 925) or 931 or (>= 934 and <= 941)
                            or 955 or 959 or 960 or 969 or 970 or 971:
                            State = 11965;
                            all_distinct_expression();
                            break;
                        default:
                            throw new NoViableAltException(this);
                    }
                    State = 11968;
                    Match(RR_BRACKET);
                    State = 11970;
                    ErrorHandler.Sync(this);
                    // Decision 1643 is this alternative's own optional-window choice and follows
                    // the same rule as decision 1641.
                    if (Interpreter.AdaptivePredict(TokenStream, 1643, Context) == 1)
                    {
                        State = 11969;
                        over_clause();
                    }
                    break;
                case 272:
                    EnterOuterAlt(_localctx, 3);
                    State = 11972;
                    // In these three alternatives the first token is fixed, so Match both checks
                    // it and returns it, and the returned token becomes name directly.
                    _localctx.name = Match(272);
                    State = 11973;
                    Match(LR_BRACKET);
                    State = 11974;
                    // No over_clause follows in this alternative, so the method returns right
                    // after the closing bracket.
                    all_distinct_expression();
                    State = 11975;
                    Match(RR_BRACKET);
                    break;
                case 375:
                    EnterOuterAlt(_localctx, 4);
                    State = 11977;
                    _localctx.name = Match(375);
                    State = 11978;
                    Match(LR_BRACKET);
                    State = 11979;
                    // This alternative takes one full expression, without the optional leading
                    // token 3 or 57 that all_distinct_expression allows.
                    expression(0);
                    State = 11980;
                    Match(RR_BRACKET);
                    break;
                case 376:
                    EnterOuterAlt(_localctx, 5);
                    State = 11982;
                    _localctx.name = Match(376);
                    State = 11983;
                    Match(LR_BRACKET);
                    State = 11984;
                    // expression_list accepts one or more comma-separated expressions, so this is
                    // the only one of the five alternatives that takes several arguments.
                    expression_list();
                    State = 11985;
                    Match(RR_BRACKET);
                    break;
                default:
                    throw new NoViableAltException(this);
            }
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Four alternatives, chosen by the first token. Alternatives 1 and 2 take bracketed arguments
    /// followed by a required over_clause. Alternatives 3 and 4 spell out their window inline,
    /// starting with token 133 and their own brackets, and never call over_clause. This rule stores
    /// neither the function token nor its arguments in named fields.
    /// </summary>
    [RuleVersion(0)]
    public Analytic_windowed_functionContext analytic_windowed_function()
    {
        Analytic_windowed_functionContext _localctx = new Analytic_windowed_functionContext(Context, State);
        EnterRule(_localctx, 1026, 513);
        try
        {
            State = 12045;
            ErrorHandler.Sync(this);
            int _la;
            switch (TokenStream.LA(1))
            {
                case 358:
                case 411:
                    EnterOuterAlt(_localctx, 1);
                    State = 11989;
                    _la = TokenStream.LA(1);
                    if (_la == 358 || _la == 411)
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    else
                    {
                        ErrorHandler.RecoverInline(this);
                    }
                    State = 11990;
                    Match(LR_BRACKET);
                    State = 11991;
                    // The pair 358/411 takes exactly one argument.
                    expression(0);
                    State = 11992;
                    Match(RR_BRACKET);
                    State = 11993;
                    over_clause();
                    break;
                case 409:
                case 412:
                    EnterOuterAlt(_localctx, 2);
                    State = 11995;
                    _la = TokenStream.LA(1);
                    if (_la == 409 || _la == 412)
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    else
                    {
                        ErrorHandler.RecoverInline(this);
                    }
                    State = 11996;
                    Match(LR_BRACKET);
                    State = 11997;
                    expression(0);
                    // Up to two more arguments may follow, each guarded by a COMMA lookahead and
                    // nested so the third can only come after the second. Example: "(x, 1, y)"
                    // runs expression(0) three times, while "(x)" runs it once and goes straight
                    // to RR_BRACKET.
                    State = 12004;
                    ErrorHandler.Sync(this);
                    _la = TokenStream.LA(1);
                    if (_la == COMMA)
                    {
                        State = 11998;
                        Match(COMMA);
                        State = 11999;
                        expression(0);
                        State = 12002;
                        ErrorHandler.Sync(this);
                        _la = TokenStream.LA(1);
                        if (_la == COMMA)
                        {
                            State = 12000;
                            Match(COMMA);
                            State = 12001;
                            expression(0);
                        }
                    }
                    State = 12006;
                    Match(RR_BRACKET);
                    State = 12007;
                    over_clause();
                    break;
                case 292:
                case 502:
                    EnterOuterAlt(_localctx, 3);
                    State = 12009;
                    _la = TokenStream.LA(1);
                    if (_la == 292 || _la == 502)
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    else
                    {
                        ErrorHandler.RecoverInline(this);
                    }
                    State = 12010;
                    Match(LR_BRACKET);
                    State = 12011;
                    // Empty argument brackets are required before token 133, and the inline window
                    // then requires order_by_clause, which over_clause treats as optional.
                    Match(RR_BRACKET);
                    State = 12012;
                    Match(133);
                    State = 12013;
                    Match(LR_BRACKET);
                    State = 12017;
                    ErrorHandler.Sync(this);
                    _la = TokenStream.LA(1);
                    // Optional group: when the next token is 498, tokens 498 and 19 must both
                    // match and an expression_list follows; any other token skips directly to
                    // order_by_clause.
                    if (_la == 498)
                    {
                        State = 12014;
                        Match(498);
                        State = 12015;
                        Match(19);
                        State = 12016;
                        expression_list();
                    }
                    State = 12019;
                    order_by_clause();
                    State = 12020;
                    Match(RR_BRACKET);
                    break;
                case 503:
                case 504:
                    EnterOuterAlt(_localctx, 4);
                    State = 12022;
                    _la = TokenStream.LA(1);
                    // This is the same two-token set test with the branches swapped.
                    if (_la != 503 && _la != 504)
                    {
                        ErrorHandler.RecoverInline(this);
                    }
                    else
                    {
                        ErrorHandler.ReportMatch(this);
                        Consume();
                    }
                    State = 12023;
                    Match(LR_BRACKET);
                    State = 12024;
                    expression(0);
                    State = 12025;
                    Match(RR_BRACKET);
                    State = 12026;
                    // After the bracketed argument, the fixed tokens 209 and 86 and a bracket open
                    // a nested group that requires tokens 131 and 19 followed by one expression.
                    Match(209);
                    State = 12027;
                    Match(86);
                    State = 12028;
                    Match(LR_BRACKET);
                    State = 12029;
                    Match(131);
                    State = 12030;
                    Match(19);
                    State = 12031;
                    expression(0);
                    State = 12033;
                    ErrorHandler.Sync(this);
                    _la = TokenStream.LA(1);
                    // The optional single token 9 or 55 is tested twice: the outer test decides
                    // whether it is present, and the inner one matches it as a set.
                    if (_la == 9 || _la == 55)
                    {
                        State = 12032;
                        _la = TokenStream.LA(1);
                        if (_la == 9 || _la == 55)
                        {
                            ErrorHandler.ReportMatch(this);
                            Consume();
                        }
                        else
                        {
                            ErrorHandler.RecoverInline(this);
                        }
                    }
                    State = 12035;
                    Match(RR_BRACKET);
                    State = 12036;
                    // The second bracket group after token 133 accepts only the optional 498/19
                    // expression_list part and has no order_by_clause, unlike alternative 3.
                    Match(133);
                    State = 12037;
                    Match(LR_BRACKET);
                    State = 12041;
                    ErrorHandler.Sync(this);
                    _la = TokenStream.LA(1);
                    if (_la == 498)
                    {
                        State = 12038;
                        Match(498);
                        State = 12039;
                        Match(19);
                        State = 12040;
                        expression_list();
                    }
                    State = 12043;
                    Match(RR_BRACKET);
                    break;
                default:
                    throw new NoViableAltException(this);
            }
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Parses an expression that may be preceded by one token of type 3 or 57; with neither token
    /// present, the expression is parsed alone.
    /// </summary>
    [RuleVersion(0)]
    public All_distinct_expressionContext all_distinct_expression()
    {
        All_distinct_expressionContext _localctx = new All_distinct_expressionContext(Context, State);
        EnterRule(_localctx, 1028, 514);
        try
        {
            EnterOuterAlt(_localctx, 1);
            State = 12048;
            ErrorHandler.Sync(this);
            int _la = TokenStream.LA(1);
            // Both tests read the same lookahead: the outer one decides whether the optional token
            // is present, and the inner one matches it as a set and consumes it.
            if (_la == 3 || _la == 57)
            {
                State = 12047;
                _la = TokenStream.LA(1);
                if (_la == 3 || _la == 57)
                {
                    ErrorHandler.ReportMatch(this);
                    Consume();
                }
                else
                {
                    ErrorHandler.RecoverInline(this);
                }
            }
            State = 12050;
            expression(0);
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Parses token 133 and brackets around three optional parts in fixed order: a 498/19
    /// expression_list, an order_by_clause when the next token is 131, and a row_or_range_clause
    /// when it is 526 or 572. With none of them present, empty brackets are accepted. Parts in
    /// another order are not recognized; for example, an order-by part written before the 498 group
    /// leaves token 498 where Match expects RR_BRACKET.
    /// </summary>
    [RuleVersion(0)]
    public Over_clauseContext over_clause()
    {
        Over_clauseContext _localctx = new Over_clauseContext(Context, State);
        EnterRule(_localctx, 1030, 515);
        try
        {
            EnterOuterAlt(_localctx, 1);
            State = 12052;
            Match(133);
            State = 12053;
            Match(LR_BRACKET);
            State = 12057;
            ErrorHandler.Sync(this);
            int _la = TokenStream.LA(1);
            if (_la == 498)
            {
                State = 12054;
                Match(498);
                State = 12055;
                Match(19);
                State = 12056;
                expression_list();
            }
            State = 12060;
            ErrorHandler.Sync(this);
            _la = TokenStream.LA(1);
            if (_la == 131)
            {
                State = 12059;
                order_by_clause();
            }
            State = 12063;
            ErrorHandler.Sync(this);
            _la = TokenStream.LA(1);
            // This is the same token pair that row_or_range_clause tests itself, so on this path
            // its set check succeeds.
            if (_la == 526 || _la == 572)
            {
                State = 12062;
                row_or_range_clause();
            }
            State = 12065;
            Match(RR_BRACKET);
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }

    /// <summary>
    /// Consumes token 526 or 572 and then parses window_frame_extent. A call made when the next
    /// token is neither of these goes to RecoverInline, which either repairs the token stream or
    /// throws into the catch block.
    /// </summary>
    [RuleVersion(0)]
    public Row_or_range_clauseContext row_or_range_clause()
    {
        Row_or_range_clauseContext _localctx = new Row_or_range_clauseContext(Context, State);
        EnterRule(_localctx, 1032, 516);
        try
        {
            EnterOuterAlt(_localctx, 1);
            State = 12067;
            int _la = TokenStream.LA(1);
            if (_la == 526 || _la == 572)
            {
                ErrorHandler.ReportMatch(this);
                Consume();
            }
            else
            {
                ErrorHandler.RecoverInline(this);
            }
            State = 12068;
            window_frame_extent();
        }
        catch (RecognitionException re)
        {
            _localctx.exception = re;
            ErrorHandler.ReportError(this, re);
            ErrorHandler.Recover(this, re);
        }
        finally
        {
            ExitRule();
        }
        return _localctx;
    }
}
