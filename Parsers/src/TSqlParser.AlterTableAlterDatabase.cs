/*
 * Parses T-SQL ALTER TABLE and ALTER DATABASE statements into parse-tree context objects, as rule
 * methods of the partial TSqlParser class built on the ANTLR runtime. Each method creates its
 * context, enters the rule, and matches tokens or calls sub-rules in grammar order, setting State
 * before each step so errors can be reported against the right position. alter_table hands its
 * SWITCH branch to switch_partition, which in turn may call low_priority_lock_wait; alter_database
 * hands file clauses to add_or_modify_files. Branches are chosen by peeking at the next token or
 * by adaptive prediction over the token stream. Each rule catches its own recognition errors, so
 * the caller still gets a context back, with any exception stored on it.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Parses ALTER TABLE and a table name, then exactly one of ten actions, then an optional
	/// semicolon. Sub-parts such as constraint, fk, fk_table_name and pk are stored as labels on
	/// the returned context, so tree walkers can read them without searching the children.
	/// </summary>
	[RuleVersion(0)]
	public Alter_tableContext alter_table() {
		Alter_tableContext _localctx = new Alter_tableContext(Context, State);
		// EnterRule makes this context the current one. The ExitRule in the finally block undoes
		// it even after an error, which keeps the parser's context stack balanced for the caller.
		EnterRule(_localctx, 548, RULE_alter_table);
		// _la holds the type of the next token and is reused by every peek in this method; it is
		// only read after being reloaded from TokenStream.LA(1).
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7323; Match(ALTER);
			State = 7324; Match(TABLE);
			State = 7325; table_name();
			// State is the ATN state number the error handler uses to describe where parsing
			// stands, so it is set before the Match or sub-rule call it belongs to.
			State = 7396;
			// Sync gives the error strategy a chance to resynchronize before a decision, for
			// example by skipping a stray token that cannot start any alternative.
			ErrorHandler.Sync(this);
			// Prediction is needed here because some actions share their first token. DROP COLUMN
			// and DROP CONSTRAINT both begin with DROP, so at least two tokens must be examined to
			// pick case 4 or case 5.
			switch ( Interpreter.AdaptivePredict(TokenStream,STAR,Context) ) {
			case 1:
				{
				State = 7326; Match(SET);
				State = 7327; Match(LR_BRACKET);
				State = 7328; Match(LOCK_ESCALATION);
				State = 7329; Match(EQUAL);
				State = 7330;
				_la = TokenStream.LA(1);
				// A set of accepted tokens is matched by hand. If the next token is not AUTO,
				// DISABLE or TABLE, RecoverInline attempts single-token recovery and throws if
				// that fails; otherwise the match is reported and the token consumed.
				if ( !(_la==AUTO || _la==DISABLE || _la==TABLE) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 7331; Match(RR_BRACKET);
				}
				break;
			case 2:
				{
				State = 7332; Match(ADD_);
				State = 7333; column_def_table_constraints();
				}
				break;
			case 3:
				{
				State = 7334; Match(ALTER);
				State = 7335; Match(COLUMN);
				State = 7336; column_definition();
				}
				break;
			case 4:
				{
				State = 7337; Match(DROP);
				State = 7338; Match(COLUMN);
				// The first column name is required. Each further comma adds one more name, so
				// "DROP COLUMN a, b" runs the loop once, and the loop stops at the first token
				// that is not a comma.
				State = 7339; id_();
				State = 7344;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 7340; Match(COMMA);
					State = 7341; id_();
					}
					}
					State = 7346;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
				break;
			case 5:
				{
				State = 7347; Match(DROP);
				State = 7348; Match(CONSTRAINT);
				// The constraint label is shared by cases 5, 6 and 7; only one of them runs per
				// parse, so it is never overwritten.
				State = 7349; _localctx.constraint = id_();
				}
				break;
			case 6:
				{
				State = 7350; Match(WITH);
				State = 7351;
				_la = TokenStream.LA(1);
				// WITH must be followed by CHECK or NOCHECK before ADD; the same
				// recover-or-consume pattern as above applies.
				if ( !(_la==CHECK || _la==NOCHECK) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 7352; Match(ADD_);
				State = 7355;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The CONSTRAINT name is optional; when it is absent, the constraint label is left
				// unassigned on the context.
				if (_la==CONSTRAINT) {
					{
					State = 7353; Match(CONSTRAINT);
					State = 7354; _localctx.constraint = id_();
					}
				}

				State = 7382;
				ErrorHandler.Sync(this);
				// FOREIGN KEY or CHECK is chosen from the next token alone. Any other token throws
				// NoViableAltException, which the catch block below turns into a reported,
				// recovered error.
				switch (TokenStream.LA(1)) {
				case FOREIGN:
					{
					State = 7357; Match(FOREIGN);
					State = 7358; Match(KEY);
					State = 7359; Match(LR_BRACKET);
					State = 7360; _localctx.fk = column_name_list();
					State = 7361; Match(RR_BRACKET);
					State = 7362; Match(REFERENCES);
					State = 7363; _localctx.fk_table_name = table_name();
					State = 7368;
					ErrorHandler.Sync(this);
					// The referenced column list after the table name is optional and is parsed
					// into pk only when prediction selects it.
					switch ( Interpreter.AdaptivePredict(TokenStream,RR_BRACKET,Context) ) {
					case 1:
						{
						State = 7364; Match(LR_BRACKET);
						State = 7365; _localctx.pk = column_name_list();
						State = 7366; Match(RR_BRACKET);
						}
						break;
					}
					State = 7374;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// Referential actions repeat while the next token is ON, in any order and any
					// number of times. The inner prediction looks past ON to tell ON DELETE from
					// ON UPDATE.
					while (_la==ON) {
						{
						State = 7372;
						ErrorHandler.Sync(this);
						switch ( Interpreter.AdaptivePredict(TokenStream,COMMA,Context) ) {
						case 1:
							{
							State = 7370; on_delete();
							}
							break;
						case 2:
							{
							State = 7371; on_update();
							}
							break;
						}
						}
						State = 7376;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					}
					break;
				case CHECK:
					{
					State = 7377; Match(CHECK);
					State = 7378; Match(LR_BRACKET);
					// The argument 0 is the lowest precedence level of the left-recursive rule, so
					// the whole condition up to the closing bracket is parsed.
					State = 7379; search_condition(0);
					State = 7380; Match(RR_BRACKET);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case 7:
				{
				// Unlike case 6, this CHECK/NOCHECK CONSTRAINT form has no leading WITH and no
				// ADD, and it requires a constraint name.
				State = 7384;
				_la = TokenStream.LA(1);
				if ( !(_la==CHECK || _la==NOCHECK) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 7385; Match(CONSTRAINT);
				State = 7386; _localctx.constraint = id_();
				}
				break;
			case 8:
				{
				State = 7387;
				_la = TokenStream.LA(1);
				// Either DISABLE or ENABLE is consumed, followed by the TRIGGER keyword.
				if ( !(_la==DISABLE || _la==ENABLE) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 7388; Match(TRIGGER);
				State = 7390;
				ErrorHandler.Sync(this);
				// The trigger name is optional; prediction decides whether the following tokens
				// form an id_ or belong to what comes after the statement.
				switch ( Interpreter.AdaptivePredict(TokenStream,DOUBLE_COLON,Context) ) {
				case 1:
					{
					State = 7389; id_();
					}
					break;
				}
				}
				break;
			case 9:
				{
				State = 7392; Match(REBUILD);
				State = 7393; table_options();
				}
				break;
			case 10:
				{
				State = 7394; Match(SWITCH);
				State = 7395; switch_partition();
				}
				break;
			}
			State = 7399;
			ErrorHandler.Sync(this);
			// The trailing semicolon is matched only when prediction selects it, so a statement
			// without one still parses.
			switch ( Interpreter.AdaptivePredict(TokenStream,DIVIDE,Context) ) {
			case 1:
				{
				State = 7398; Match(SEMI);
				}
				break;
			}
			}
		}
		catch (RecognitionException e) {
			_localctx.exception = e;
			ErrorHandler.ReportError(this, e);
			ErrorHandler.Recover(this, e);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
	/// <summary>
	/// Parses the part after SWITCH: an optional source partition expression, TO and a target
	/// table, an optional target PARTITION expression, and an optional WITH low-priority wait
	/// clause. The source and target expressions and the target table are kept as labels on the
	/// context.
	/// </summary>
	[RuleVersion(0)]
	public Switch_partitionContext switch_partition() {
		Switch_partitionContext _localctx = new Switch_partitionContext(Context, State);
		EnterRule(_localctx, 550, RULE_switch_partition);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7405;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The source expression is entered only if the next token type is in a fixed set. Each
			// clause subtracts a window start, checks with & ~0x3f that the result lies in 0..63,
			// and then tests that bit of a 64-bit mask. For a token type of 80, the second clause
			// gives 80 - 76 = 4, so bit 1L << 4 of its mask decides. A token outside every window
			// skips the source part, and TO must follow.
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 4631486642782212L) != 0) || ((((_la - 76)) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4756506818493030417L) != 0) || ((((_la - 157)) & ~0x3f) == 0 && ((1L << (_la - 157)) & -17974816087716351L) != 0) || ((((_la - 221)) & ~0x3f) == 0 && ((1L << (_la - 221)) & -36169534708645889L) != 0) || ((((_la - 285)) & ~0x3f) == 0 && ((1L << (_la - 285)) & -1266641690165249L) != 0) || ((((_la - 349)) & ~0x3f) == 0 && ((1L << (_la - 349)) & -108086597232115841L) != 0) || ((((_la - 415)) & ~0x3f) == 0 && ((1L << (_la - 415)) & -5765170472987656193L) != 0) || ((((_la - 479)) & ~0x3f) == 0 && ((1L << (_la - 479)) & -4467641199095840769L) != 0) || ((((_la - 543)) & ~0x3f) == 0 && ((1L << (_la - 543)) & -4611688217519850501L) != 0) || ((((_la - START_DATE)) & ~0x3f) == 0 && ((1L << (_la - START_DATE)) & -351848019003393L) != 0) || ((((_la - XML)) & ~0x3f) == 0 && ((1L << (_la - XML)) & 8070028315436415743L) != 0) || ((((_la - DATEFIRST)) & ~0x3f) == 0 && ((1L << (_la - DATEFIRST)) & -1166502674917490695L) != 0) || ((((_la - MEDIADESCRIPTION)) & ~0x3f) == 0 && ((1L << (_la - MEDIADESCRIPTION)) & -283124248346625L) != 0) || ((((_la - SCHEME)) & ~0x3f) == 0 && ((1L << (_la - SCHEME)) & 4611611247073263357L) != 0) || ((((_la - DOUBLE_QUOTE_ID)) & ~0x3f) == 0 && ((1L << (_la - DOUBLE_QUOTE_ID)) & 1924967434233L) != 0)) {
				{
				State = 7402;
				ErrorHandler.Sync(this);
				// The PARTITION keyword before the source expression is optional; prediction
				// decides whether it is present.
				switch ( Interpreter.AdaptivePredict(TokenStream,MODULE,Context) ) {
				case 1:
					{
					State = 7401; Match(PARTITION);
					}
					break;
				}
				// The source expression is parsed at precedence 0, so the full expression is
				// taken.
				State = 7404; _localctx.source_partition_number_expression = expression(0);
				}
			}

			State = 7407; Match(TO);
			State = 7408; _localctx.target_table = table_name();
			State = 7411;
			ErrorHandler.Sync(this);
			// The target PARTITION clause is optional and sets target_partition_number_expression
			// only when present.
			switch ( Interpreter.AdaptivePredict(TokenStream,MINUS,Context) ) {
			case 1:
				{
				State = 7409; Match(PARTITION);
				State = 7410; _localctx.target_partition_number_expression = expression(0);
				}
				break;
			}
			State = 7415;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,BIT_NOT,Context) ) {
			case 1:
				{
				State = 7413; Match(WITH);
				State = 7414; low_priority_lock_wait();
				}
				break;
			}
			}
		}
		catch (RecognitionException e) {
			_localctx.exception = e;
			ErrorHandler.ReportError(this, e);
			ErrorHandler.Recover(this, e);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses WAIT_AT_LOW_PRIORITY ( MAX_DURATION = time [MINUTES], ABORT_AFTER_WAIT = choice ).
	/// Both settings are required and must appear in this order, separated by exactly one comma.
	/// </summary>
	[RuleVersion(0)]
	public Low_priority_lock_waitContext low_priority_lock_wait() {
		Low_priority_lock_waitContext _localctx = new Low_priority_lock_waitContext(Context, State);
		EnterRule(_localctx, 552, RULE_low_priority_lock_wait);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7417; Match(WAIT_AT_LOW_PRIORITY);
			State = 7418; Match(LR_BRACKET);
			State = 7419; Match(MAX_DURATION);
			State = 7420; Match(EQUAL);
			// The duration is kept in max_duration; the optional MINUTES unit that follows is
			// matched but not labelled.
			State = 7421; _localctx.max_duration = time();
			State = 7423;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==MINUTES) {
				{
				State = 7422; Match(MINUTES);
				}
			}

			State = 7425; Match(COMMA);
			State = 7426; Match(ABORT_AFTER_WAIT);
			State = 7427; Match(EQUAL);
			State = 7428;
			// The next token is captured before the check, so abort_after_wait holds the real
			// token on success. On failure, the label is replaced by whatever token RecoverInline
			// returns, and only three token types are accepted.
			_localctx.abort_after_wait = TokenStream.LT(1);
			_la = TokenStream.LA(1);
			if ( !(_la==588 || _la==704 || _la==811) ) {
				_localctx.abort_after_wait = ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 7429; Match(RR_BRACKET);
			}
		}
		catch (RecognitionException e) {
			_localctx.exception = e;
			ErrorHandler.ReportError(this, e);
			ErrorHandler.Recover(this, e);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses ALTER DATABASE, a target given as a name or CURRENT, exactly one of five actions
	/// chosen by prediction, and an optional semicolon. The actions are MODIFY NAME, COLLATE, SET
	/// options with an optional WITH termination, a file clause, or a filegroup clause.
	/// </summary>
	[RuleVersion(0)]
	public Alter_databaseContext alter_database() {
		Alter_databaseContext _localctx = new Alter_databaseContext(Context, State);
		EnterRule(_localctx, 554, RULE_alter_database);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7431; Match(ALTER);
			State = 7432; Match(DATABASE);
			State = 7435;
			ErrorHandler.Sync(this);
			// The long case list holds the token types that can start id_; any of them parses a
			// database name, CURRENT matches the keyword, and any other token throws
			// NoViableAltException.
			switch (TokenStream.LA(1)) {
			case 2:
			case 46:
			case 76:
			case 89:
			case 103:
			case 125:
			case 138:
			case 202:
			case 212:
			case 213:
			case 214:
			case 215:
			case 216:
			case 217:
			case 218:
			case 219:
			case 220:
			case 221:
			case 222:
			case 223:
			case 224:
			case 225:
			case 226:
			case 227:
			case 228:
			case 229:
			case 230:
			case 231:
			case 232:
			case 233:
			case 234:
			case 235:
			case 236:
			case 237:
			case 238:
			case 239:
			case 240:
			case 241:
			case 242:
			case 243:
			case 244:
			case 245:
			case 246:
			case 249:
			case 250:
			case 251:
			case 252:
			case 253:
			case 254:
			case 255:
			case 256:
			case 257:
			case 258:
			case 259:
			case 260:
			case 261:
			case 262:
			case 263:
			case 264:
			case 265:
			case 266:
			case 267:
			case 269:
			case 270:
			case 271:
			case 272:
			case 273:
			case 274:
			case 275:
			case 277:
			case 278:
			case 279:
			case 280:
			case 281:
			case 282:
			case 283:
			case 284:
			case 285:
			case 286:
			case 287:
			case 288:
			case 289:
			case 290:
			case 291:
			case 292:
			case 293:
			case 294:
			case 295:
			case 296:
			case 297:
			case 298:
			case 299:
			case 300:
			case 301:
			case 302:
			case 303:
			case 304:
			case 305:
			case 306:
			case 307:
			case 308:
			case 309:
			case 310:
			case 311:
			case 312:
			case 313:
			case 314:
			case 315:
			case 316:
			case 318:
			case 319:
			case 320:
			case 321:
			case 322:
			case 323:
			case 324:
			case 325:
			case 326:
			case 327:
			case 328:
			case 329:
			case 330:
			case 331:
			case 333:
			case 334:
			case 336:
			case 337:
			case 338:
			case 339:
			case 340:
			case 341:
			case 342:
			case 343:
			case 344:
			case 345:
			case 346:
			case 347:
			case 348:
			case 349:
			case 350:
			case 351:
			case 352:
			case 353:
			case 354:
			case 355:
			case 357:
			case 358:
			case 359:
			case 360:
			case 361:
			case 362:
			case 364:
			case 365:
			case 366:
			case 367:
			case 368:
			case 369:
			case 370:
			case 371:
			case 372:
			case 374:
			case 375:
			case 376:
			case 377:
			case 378:
			case 379:
			case 380:
			case 381:
			case 382:
			case 383:
			case 384:
			case 387:
			case 388:
			case 389:
			case 390:
			case 391:
			case 392:
			case 393:
			case 394:
			case 395:
			case 396:
			case 397:
			case 398:
			case 399:
			case 400:
			case 401:
			case 402:
			case 403:
			case 406:
			case 407:
			case 408:
			case 409:
			case 410:
			case 411:
			case 412:
			case 415:
			case 416:
			case 417:
			case 418:
			case 419:
			case 420:
			case 421:
			case 422:
			case 423:
			case 424:
			case 425:
			case 426:
			case 427:
			case 428:
			case 429:
			case 430:
			case 431:
			case 432:
			case 433:
			case 434:
			case 435:
			case 436:
			case 437:
			case 438:
			case 439:
			case 440:
			case 441:
			case 442:
			case 443:
			case 444:
			case 445:
			case 446:
			case 447:
			case 448:
			case 449:
			case 450:
			case 451:
			case 452:
			case 453:
			case 454:
			case 455:
			case 456:
			case 457:
			case 458:
			case 459:
			case 460:
			case 461:
			case 462:
			case 463:
			case 465:
			case 466:
			case 467:
			case 468:
			case 469:
			case 470:
			case 471:
			case 472:
			case 473:
			case 474:
			case 476:
			case 478:
			case 479:
			case 480:
			case 481:
			case 482:
			case 483:
			case 484:
			case 485:
			case 486:
			case 487:
			case 488:
			case 489:
			case 490:
			case 491:
			case 492:
			case 493:
			case 494:
			case 495:
			case 497:
			case 498:
			case 499:
			case 500:
			case 501:
			case 502:
			case 503:
			case 504:
			case 505:
			case 506:
			case 507:
			case 508:
			case 509:
			case 510:
			case 511:
			case 512:
			case 513:
			case 514:
			case 515:
			case 516:
			case 517:
			case 518:
			case 519:
			case 520:
			case 521:
			case 522:
			case 523:
			case 524:
			case 526:
			case 527:
			case 528:
			case 529:
			case 530:
			case 531:
			case 532:
			case 533:
			case 534:
			case 535:
			case 541:
			case 542:
			case 543:
			case 544:
			case 546:
			case 547:
			case 548:
			case 549:
			case 550:
			case 551:
			case 552:
			case 554:
			case 555:
			case 556:
			case 557:
			case 558:
			case 559:
			case 560:
			case 561:
			case 562:
			case 563:
			case 565:
			case 566:
			case 567:
			case 568:
			case 570:
			case 571:
			case 572:
			case 573:
			case 574:
			case 575:
			case 576:
			case 577:
			case 578:
			case 579:
			case 580:
			case 581:
			case 582:
			case 583:
			case 585:
			case 586:
			case 587:
			case 588:
			case 589:
			case 590:
			case 591:
			case 592:
			case 593:
			case 594:
			case 595:
			case 596:
			case 597:
			case 598:
			case 599:
			case 600:
			case 601:
			case 602:
			case 603:
			case 604:
			case 606:
			case START_DATE:
			case 608:
			case 609:
			case 610:
			case 611:
			case 612:
			case 613:
			case 614:
			case 615:
			case 616:
			case 617:
			case 619:
			case 620:
			case 621:
			case 622:
			case 623:
			case 624:
			case 625:
			case 626:
			case 629:
			case 630:
			case 631:
			case 632:
			case 633:
			case 634:
			case 635:
			case 636:
			case 637:
			case 638:
			case 640:
			case 641:
			case 642:
			case 643:
			case 644:
			case 645:
			case 646:
			case 647:
			case 648:
			case 649:
			case 650:
			case 651:
			case 652:
			case 654:
			case 656:
			case 657:
			case 658:
			case 659:
			case 660:
			case 661:
			case 662:
			case 663:
			case 664:
			case 665:
			case 666:
			case 667:
			case 668:
			case 669:
			case 670:
			case XML:
			case 673:
			case 674:
			case 675:
			case 676:
			case 677:
			case 678:
			case 681:
			case 683:
			case 684:
			case 685:
			case 686:
			case 689:
			case 690:
			case 691:
			case 693:
			case 694:
			case 695:
			case 698:
			case 699:
			case 700:
			case 701:
			case 702:
			case 703:
			case 705:
			case 706:
			case 707:
			case 708:
			case 709:
			case 710:
			case 711:
			case 712:
			case 713:
			case 714:
			case 715:
			case 716:
			case 717:
			case 718:
			case 721:
			case 722:
			case 723:
			case 724:
			case 725:
			case 726:
			case 727:
			case 728:
			case 729:
			case 730:
			case 731:
			case 733:
			case 734:
			case DATEFIRST:
			case 739:
			case 740:
			case 741:
			case 742:
			case 743:
			case 744:
			case 745:
			case 746:
			case 747:
			case 748:
			case 749:
			case 750:
			case 751:
			case 752:
			case 753:
			case 754:
			case 755:
			case 756:
			case 757:
			case 758:
			case 759:
			case 760:
			case 761:
			case 762:
			case 763:
			case 764:
			case 766:
			case 768:
			case 769:
			case 770:
			case 771:
			case 772:
			case 773:
			case 774:
			case 775:
			case 776:
			case 777:
			case 778:
			case 779:
			case 780:
			case 781:
			case 783:
			case 784:
			case 785:
			case 786:
			case LOG:
			case 790:
			case 791:
			case 792:
			case 793:
			case 794:
			case 795:
			case 797:
			case 798:
			case 799:
			case MEDIADESCRIPTION:
			case 801:
			case 802:
			case 803:
			case 804:
			case 805:
			case 806:
			case 807:
			case 808:
			case 809:
			case 810:
			case 811:
			case 812:
			case 813:
			case 814:
			case 815:
			case 816:
			case 817:
			case 818:
			case 819:
			case 820:
			case 821:
			case 823:
			case 824:
			case 825:
			case 826:
			case 827:
			case 828:
			case 829:
			case 830:
			case 831:
			case 832:
			case 833:
			case 834:
			case 835:
			case 836:
			case 837:
			case 838:
			case 841:
			case 842:
			case 843:
			case 844:
			case 845:
			case 846:
			case 847:
			case 849:
			case 850:
			case 851:
			case 852:
			case 853:
			case 854:
			case 855:
			case 856:
			case 857:
			case 858:
			case 859:
			case 860:
			case 861:
			case 862:
			case 863:
			case SCHEME:
			case 866:
			case 867:
			case 868:
			case 869:
			case 870:
			case 871:
			case 873:
			case 874:
			case 875:
			case 876:
			case 877:
			case 878:
			case 880:
			case 881:
			case 882:
			case 883:
			case 884:
			case 885:
			case 886:
			case 887:
			case 888:
			case 889:
			case 890:
			case 891:
			case 893:
			case 894:
			case 895:
			case 897:
			case 898:
			case 899:
			case 900:
			case 901:
			case 902:
			case 903:
			case 904:
			case 905:
			case 907:
			case 908:
			case 909:
			case 911:
			case 912:
			case 913:
			case 914:
			case 915:
			case 916:
			case 917:
			case 918:
			case 919:
			case 920:
			case 921:
			case 922:
			case 923:
			case 924:
			case 925:
			case DOUBLE_QUOTE_ID:
			case 934:
			case 937:
			case 938:
				{
				// The database label is set only on this path; with CURRENT it stays unassigned,
				// so consumers must check for both forms.
				State = 7433; _localctx.database = id_();
				}
				break;
			case CURRENT:
				{
				State = 7434; Match(CURRENT);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 7451;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,IPV4_ADDR,Context) ) {
			case 1:
				{
				State = 7437; Match(MODIFY);
				State = 7438; Match(NAME);
				State = 7439; Match(EQUAL);
				State = 7440; _localctx.new_name = id_();
				}
				break;
			case 2:
				{
				State = 7441; Match(COLLATE);
				State = 7442; _localctx.collation = id_();
				}
				break;
			case 3:
				{
				State = 7443; Match(SET);
				State = 7444; database_optionspec();
				State = 7447;
				ErrorHandler.Sync(this);
				// After SET and the option spec, WITH termination is optional and is parsed only
				// when prediction selects it.
				switch ( Interpreter.AdaptivePredict(TokenStream,BIT_XOR,Context) ) {
				case 1:
					{
					State = 7445; Match(WITH);
					State = 7446; termination();
					}
					break;
				}
				}
				break;
			case 4:
				{
				State = 7449; add_or_modify_files();
				}
				break;
			case 5:
				{
				State = 7450; add_or_modify_filegroups();
				}
				break;
			}
			State = 7454;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,IPV6_ADDR,Context) ) {
			case 1:
				{
				State = 7453; Match(SEMI);
				}
				break;
			}
			}
		}
		catch (RecognitionException e) {
			_localctx.exception = e;
			ErrorHandler.ReportError(this, e);
			ErrorHandler.Recover(this, e);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Chooses one of four alternatives by prediction before consuming anything, and records the
	/// choice with EnterOuterAlt. The forms are ADD FILE specs [TO FILEGROUP name], ADD LOG FILE
	/// specs, REMOVE FILE name, and MODIFY FILE spec. Prediction is needed because ADD FILE and ADD
	/// LOG FILE share the ADD token.
	/// </summary>
	[RuleVersion(0)]
	public Add_or_modify_filesContext add_or_modify_files() {
		Add_or_modify_filesContext _localctx = new Add_or_modify_filesContext(Context, State);
		EnterRule(_localctx, 556, RULE_add_or_modify_files);
		int _la;
		try {
			State = 7488;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,980,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7456; Match(ADD_);
				State = 7457; Match(FILE);
				State = 7458; filespec();
				State = 7463;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Each comma adds one more filespec after the first required one; the loop ends at
				// the first token that is not a comma.
				while (_la==COMMA) {
					{
					{
					State = 7459; Match(COMMA);
					State = 7460; filespec();
					}
					}
					State = 7465;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 7469;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// TO FILEGROUP is optional, and filegroup_name is assigned only when it is
				// present.
				if (_la==TO) {
					{
					State = 7466; Match(TO);
					State = 7467; Match(FILEGROUP);
					State = 7468; _localctx.filegroup_name = id_();
					}
				}

				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7471; Match(ADD_);
				State = 7472; Match(LOG);
				State = 7473; Match(FILE);
				State = 7474; filespec();
				State = 7479;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The log-file form accepts the same comma list but has no TO FILEGROUP clause.
				while (_la==COMMA) {
					{
					{
					State = 7475; Match(COMMA);
					State = 7476; filespec();
					}
					}
					State = 7481;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7482; Match(REMOVE);
				State = 7483; Match(FILE);
				// REMOVE takes a single logical file name as an id_, not a filespec.
				State = 7484; _localctx.logical_file_name = id_();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 7485; Match(MODIFY);
				State = 7486; Match(FILE);
				// MODIFY accepts exactly one filespec, with no comma list.
				State = 7487; filespec();
				}
				break;
			}
		}
		catch (RecognitionException e) {
			_localctx.exception = e;
			ErrorHandler.ReportError(this, e);
			ErrorHandler.Recover(this, e);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
