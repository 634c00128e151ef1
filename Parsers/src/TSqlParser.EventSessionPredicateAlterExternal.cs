using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class Event_session_predicate_expressionContext : ParserRuleContext {
		public IList<Event_session_predicate_factorContext> event_session_predicate_factor() {
			return GetRuleContexts<Event_session_predicate_factorContext>();
		}
		public Event_session_predicate_factorContext event_session_predicate_factor(int i) {
			return GetRuleContext<Event_session_predicate_factorContext>(i);
		}
		public IList<Event_session_predicate_expressionContext> event_session_predicate_expression() {
			return GetRuleContexts<Event_session_predicate_expressionContext>();
		}
		public Event_session_predicate_expressionContext event_session_predicate_expression(int i) {
			return GetRuleContext<Event_session_predicate_expressionContext>(i);
		}
		public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		public ITerminalNode[] AND() { return GetTokens(TSqlParser.AND); }
		public ITerminalNode AND(int i) {
			return GetToken(TSqlParser.AND, i);
		}
		public ITerminalNode[] OR() { return GetTokens(TSqlParser.OR); }
		public ITerminalNode OR(int i) {
			return GetToken(TSqlParser.OR, i);
		}
		public ITerminalNode[] NOT() { return GetTokens(TSqlParser.NOT); }
		public ITerminalNode NOT(int i) {
			return GetToken(TSqlParser.NOT, i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Event_session_predicate_expressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_event_session_predicate_expression; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.EnterEvent_session_predicate_expression(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.ExitEvent_session_predicate_expression(this);
		}
	}

	[RuleVersion(0)]
	public Event_session_predicate_expressionContext event_session_predicate_expression() {
		Event_session_predicate_expressionContext _localctx = new Event_session_predicate_expressionContext(Context, State);
		EnterRule(_localctx, 304, RULE_event_session_predicate_expression);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3533;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (true) {
				{
				State = 3518;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 3517;
					Match(COMMA);
					}
				}

				State = 3521;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==AND || _la==OR) {
					{
					State = 3520;
					_la = TokenStream.LA(1);
					if ( !(_la==AND || _la==OR) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
				}

				State = 3524;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==NOT) {
					{
					State = 3523;
					Match(NOT);
					}
				}

				State = 3531;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, 297, Context) ) {
				case 1:
					{
					State = 3526;
					event_session_predicate_factor();
					}
					break;
				case 2:
					{
					State = 3527;
					Match(LR_BRACKET);
					State = 3528;
					event_session_predicate_expression();
					State = 3529;
					Match(RR_BRACKET);
					}
					break;
				}
				}
				State = 3535;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & 70368744177732L) != 0) || ((((_la - 76)) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4630263504463470593L) != 0) || ((((_la - 202)) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267519L) != 0) || ((((_la - 266)) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0) || ((((_la - 330)) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108095195806957605L) != 0) || ((((_la - 394)) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0) || ((((_la - 458)) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0) || ((((_la - 522)) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0) || ((((_la - 586)) & ~0x3f) == 0 && ((1L << (_la - 586)) & -9013800619999233L) != 0) || ((((_la - 650)) & ~0x3f) == 0 && ((1L << (_la - 650)) & -18230321013063721L) != 0) || ((((_la - 714)) & ~0x3f) == 0 && ((1L << (_la - 714)) & -11258999095951457L) != 0) || ((((_la - 778)) & ~0x3f) == 0 && ((1L << (_la - 778)) & -6917546619827391505L) != 0) || ((((_la - 842)) & ~0x3f) == 0 && ((1L << (_la - 842)) & -19140436937408577L) != 0) || ((((_la - 907)) & ~0x3f) == 0 && ((1L << (_la - 907)) & 45035999646449655L) != 0)) ) {
				break;
				}
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Event_session_predicate_factorContext : ParserRuleContext {
		public Event_session_predicate_leafContext event_session_predicate_leaf() {
			return GetRuleContext<Event_session_predicate_leafContext>(0);
		}
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public Event_session_predicate_expressionContext event_session_predicate_expression() {
			return GetRuleContext<Event_session_predicate_expressionContext>(0);
		}
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Event_session_predicate_factorContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_event_session_predicate_factor; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.EnterEvent_session_predicate_factor(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.ExitEvent_session_predicate_factor(this);
		}
	}

	[RuleVersion(0)]
	public Event_session_predicate_factorContext event_session_predicate_factor() {
		Event_session_predicate_factorContext _localctx = new Event_session_predicate_factorContext(Context, State);
		EnterRule(_localctx, 306, RULE_event_session_predicate_factor);
		try {
			State = 3542;
			ErrorHandler.Sync(this);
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
			case SECURITY_LOG:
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
			case 607:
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
			case TYPE:
			case 648:
			case 649:
			case UNCOMMITTED:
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
			case 672:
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
			case CHECK_POLICY:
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
			case DATA_SOURCE:
			case 734:
			case 736:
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
			case KEY_STORE_PROVIDER_NAME:
			case LANGUAGE:
			case LIBRARY:
			case 781:
			case LINUX:
			case 784:
			case 785:
			case 786:
			case 787:
			case 790:
			case 791:
			case 792:
			case 793:
			case 794:
			case 795:
			case 797:
			case 798:
			case 799:
			case 800:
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
			case NONE:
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
			case PLATFORM:
			case 833:
			case 834:
			case 835:
			case 836:
			case PYTHON:
			case R:
			case 841:
			case REGENERATE:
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
			case 864:
			case 866:
			case 867:
			case 868:
			case 869:
			case 870:
			case 871:
			case 873:
			case 874:
			case 875:
			case SOURCE:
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
			case WINDOWS:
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
			case 931:
			case 934:
			case 937:
			case STRING:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3537;
				event_session_predicate_leaf();
				}
				break;
			case LR_BRACKET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3538;
				Match(LR_BRACKET);
				State = 3539;
				event_session_predicate_expression();
				State = 3540;
				Match(RR_BRACKET);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Event_session_predicate_leafContext : ParserRuleContext {
		public IdContext predicate_source_name;
		public IdContext predicate_compare_name;
		public IdContext event_field_name;
		public IdContext event_module_guid;
		public IdContext event_package_name;
		public IList<IdContext> id() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode BINARY() { return GetToken(TSqlParser.BINARY, 0); }
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		public ITerminalNode LESS() { return GetToken(TSqlParser.LESS, 0); }
		public ITerminalNode GREATER() { return GetToken(TSqlParser.GREATER, 0); }
		public ITerminalNode EXCLAMATION() { return GetToken(TSqlParser.EXCLAMATION, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Event_session_predicate_leafContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_event_session_predicate_leaf; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.EnterEvent_session_predicate_leaf(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.ExitEvent_session_predicate_leaf(this);
		}
	}

	[RuleVersion(0)]
	public Event_session_predicate_leafContext event_session_predicate_leaf() {
		Event_session_predicate_leafContext _localctx = new Event_session_predicate_leafContext(Context, State);
		EnterRule(_localctx, 308, RULE_event_session_predicate_leaf);
		int _la;
		try {
			State = 3600;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 307, Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3572;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, 303, Context) ) {
				case 1:
					{
					State = 3544;
					_localctx.event_field_name = id_();
					}
					break;
				case 2:
					{
					State = 3555;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream, 301, Context) ) {
					case 1:
						{
						State = 3545;
						_localctx.event_field_name = id_();
						}
						break;
					case 2:
						{
						State = 3549;
						ErrorHandler.Sync(this);
						switch ( Interpreter.AdaptivePredict(TokenStream, 300, Context) ) {
						case 1:
							{
							State = 3546;
							_localctx.event_module_guid = id_();
							State = 3547;
							Match(DOT);
							}
							break;
						}
						State = 3551;
						_localctx.event_package_name = id_();
						State = 3552;
						Match(DOT);
						State = 3553;
						_localctx.predicate_source_name = id_();
						}
						break;
					}
					State = 3568;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream, 302, Context) ) {
					case 1:
						{
						State = 3557;
						Match(EQUAL);
						}
						break;
					case 2:
						{
						State = 3558;
						Match(LESS);
						State = 3559;
						Match(GREATER);
						}
						break;
					case 3:
						{
						State = 3560;
						Match(EXCLAMATION);
						State = 3561;
						Match(EQUAL);
						}
						break;
					case 4:
						{
						State = 3562;
						Match(GREATER);
						}
						break;
					case 5:
						{
						State = 3563;
						Match(GREATER);
						State = 3564;
						Match(EQUAL);
						}
						break;
					case 6:
						{
						State = 3565;
						Match(LESS);
						}
						break;
					case 7:
						{
						State = 3566;
						Match(LESS);
						State = 3567;
						Match(EQUAL);
						}
						break;
					}
					State = 3570;
					_la = TokenStream.LA(1);
					if ( !(_la==936 || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				}
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3577;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, 304, Context) ) {
				case 1:
					{
					State = 3574;
					_localctx.event_module_guid = id_();
					State = 3575;
					Match(DOT);
					}
					break;
				}
				State = 3579;
				_localctx.event_package_name = id_();
				State = 3580;
				Match(DOT);
				State = 3581;
				_localctx.predicate_compare_name = id_();
				State = 3582;
				Match(LR_BRACKET);
				State = 3596;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, 306, Context) ) {
				case 1:
					{
					State = 3583;
					_localctx.event_field_name = id_();
					}
					break;
				case 2:
					{
					State = 3587;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream, 305, Context) ) {
					case 1:
						{
						State = 3584;
						_localctx.event_module_guid = id_();
						State = 3585;
						Match(DOT);
						}
						break;
					}
					State = 3589;
					_localctx.event_package_name = id_();
					State = 3590;
					Match(DOT);
					State = 3591;
					_localctx.predicate_source_name = id_();
					State = 3593;
					Match(COMMA);
					State = 3594;
					_la = TokenStream.LA(1);
					if ( !(_la==936 || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				}
				State = 3598;
				Match(RR_BRACKET);
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Alter_external_data_sourceContext : ParserRuleContext {
		public IdContext data_source_name;
		public IToken location;
		public IToken resource_manager_location;
		public IdContext credential_name;
		public ITerminalNode LOCATION() { return GetToken(TSqlParser.LOCATION, 0); }
		public ITerminalNode RESOURCE_MANAGER_LOCATION() { return GetToken(TSqlParser.RESOURCE_MANAGER_LOCATION, 0); }
		public IdContext id() {
			return GetRuleContext<IdContext>(0);
		}
		public ITerminalNode DATA() { return GetToken(TSqlParser.DATA, 0); }
		public ITerminalNode SOURCE() { return GetToken(TSqlParser.SOURCE, 0); }
		public ITerminalNode SET() { return GetToken(TSqlParser.SET, 0); }
		public ITerminalNode CREDENTIAL() { return GetToken(TSqlParser.CREDENTIAL, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		public ITerminalNode HADOOP() { return GetToken(TSqlParser.HADOOP, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Alter_external_data_sourceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_external_data_source; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.EnterAlter_external_data_source(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.ExitAlter_external_data_source(this);
		}
	}

	[RuleVersion(0)]
	public Alter_external_data_sourceContext alter_external_data_source() {
		Alter_external_data_sourceContext _localctx = new Alter_external_data_sourceContext(Context, State);
		EnterRule(_localctx, 310, RULE_alter_external_data_source);
		int _la;
		try {
			int _alt;
			State = 3649;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 313, Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 3602;
				Match(ALTER);
				State = 3603;
				Match(EXTERNAL);
				State = 3604;
				Match(DATA);
				State = 3605;
				Match(SOURCE);
				State = 3606;
				_localctx.data_source_name = id_();
				State = 3607;
				Match(SET);
				State = 3623;
				ErrorHandler.Sync(this);
				_alt = 1;
				do {
					switch (_alt) {
					case 1:
						{
						State = 3623;
						ErrorHandler.Sync(this);
						switch (TokenStream.LA(1)) {
						case LOCATION:
							{
							{
							State = 3608;
							Match(LOCATION);
							State = 3609;
							Match(EQUAL);
							State = 3610;
							_localctx.location = Match(STRING);
							State = 3612;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 3611;
								Match(COMMA);
								}
							}

							}
							}
							break;
						case RESOURCE_MANAGER_LOCATION:
							{
							{
							State = 3614;
							Match(RESOURCE_MANAGER_LOCATION);
							State = 3615;
							Match(EQUAL);
							State = 3616;
							_localctx.resource_manager_location = Match(STRING);
							State = 3618;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 3617;
								Match(COMMA);
								}
							}

							}
							}
							break;
						case CREDENTIAL:
							{
							State = 3620;
							Match(CREDENTIAL);
							State = 3621;
							Match(EQUAL);
							State = 3622;
							_localctx.credential_name = id_();
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					State = 3625;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream, 311, Context);
				} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 3627;
				Match(ALTER);
				State = 3628;
				Match(EXTERNAL);
				State = 3629;
				Match(DATA);
				State = 3630;
				Match(SOURCE);
				State = 3631;
				_localctx.data_source_name = id_();
				State = 3632;
				Match(WITH);
				State = 3633;
				Match(LR_BRACKET);
				State = 3634;
				Match(TYPE);
				State = 3635;
				Match(EQUAL);
				State = 3636;
				Match(HADOOP);
				State = 3637;
				Match(COMMA);
				State = 3638;
				Match(LOCATION);
				State = 3639;
				Match(EQUAL);
				State = 3640;
				_localctx.location = Match(STRING);
				State = 3645;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 3641;
					Match(COMMA);
					State = 3642;
					Match(CREDENTIAL);
					State = 3643;
					Match(EQUAL);
					State = 3644;
					_localctx.credential_name = id_();
					}
				}

				State = 3647;
				Match(RR_BRACKET);
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Alter_external_libraryContext : ParserRuleContext {
		public IdContext library_name;
		public IdContext owner_name;
		public IToken client_library;
		public IdContext external_data_source_name;
		public ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		public ITerminalNode LIBRARY() { return GetToken(TSqlParser.LIBRARY, 0); }
		public IdContext[] id() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public ITerminalNode SET() { return GetToken(TSqlParser.SET, 0); }
		public ITerminalNode ADD() { return GetToken(TSqlParser.ADD, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode CONTENT() { return GetToken(TSqlParser.CONTENT, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode PLATFORM() { return GetToken(TSqlParser.PLATFORM, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode BINARY() { return GetToken(TSqlParser.BINARY, 0); }
		public ITerminalNode NONE() { return GetToken(TSqlParser.NONE, 0); }
		public ITerminalNode[] AUTHORIZATION() { return GetTokens(TSqlParser.AUTHORIZATION); }
		public ITerminalNode AUTHORIZATION(int i) {
			return GetToken(TSqlParser.AUTHORIZATION, i);
		}
		public ITerminalNode WINDOWS() { return GetToken(TSqlParser.WINDOWS, 0); }
		public ITerminalNode LINUX() { return GetToken(TSqlParser.LINUX, 0); }
		public ITerminalNode[] LANGUAGE() { return GetTokens(TSqlParser.LANGUAGE); }
		public ITerminalNode LANGUAGE(int i) {
			return GetToken(TSqlParser.LANGUAGE, i);
		}
		public ITerminalNode DATA_SOURCE() { return GetToken(TSqlParser.DATA_SOURCE, 0); }
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public ITerminalNode PYTHON() { return GetToken(TSqlParser.PYTHON, 0); }
		public ITerminalNode R() { return GetToken(TSqlParser.R, 0); }
		public Alter_external_libraryContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_external_library; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.EnterAlter_external_library(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlFragmentListener typedListener = listener as ITSqlFragmentListener;
			if (typedListener != null) typedListener.ExitAlter_external_library(this);
		}
	}

	[RuleVersion(0)]
	public Alter_external_libraryContext alter_external_library() {
		Alter_external_libraryContext _localctx = new Alter_external_libraryContext(Context, State);
		EnterRule(_localctx, 312, RULE_alter_external_library);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3651;
			Match(ALTER);
			State = 3652;
			Match(EXTERNAL);
			State = 3653;
			Match(LIBRARY);
			State = 3654;
			_localctx.library_name = id_();
			State = 3657;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 3655;
				Match(AUTHORIZATION);
				State = 3656;
				_localctx.owner_name = id_();
				}
			}

			State = 3659;
			_la = TokenStream.LA(1);
			if ( !(_la==ADD || _la==SET) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 3660;
			Match(LR_BRACKET);
			State = 3661;
			Match(CONTENT);
			State = 3662;
			Match(EQUAL);
			State = 3666;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case STRING:
				{
				State = 3663;
				_localctx.client_library = Match(STRING);
				}
				break;
			case BINARY:
				{
				State = 3664;
				Match(BINARY);
				}
				break;
			case NONE:
				{
				State = 3665;
				Match(NONE);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 3668;
			Match(COMMA);
			State = 3669;
			Match(PLATFORM);
			State = 3670;
			Match(EQUAL);
			State = 3672;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==LINUX || _la==WINDOWS) {
				{
				State = 3671;
				_la = TokenStream.LA(1);
				if ( !(_la==LINUX || _la==WINDOWS) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
			}

			State = 3674;
			Match(RR_BRACKET);
			State = 3676;
			Match(WITH);
			State = 3686;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				State = 3686;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case LANGUAGE:
				case COMMA:
					{
					{
					State = 3678;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 3677;
						Match(COMMA);
						}
					}

					State = 3680;
					Match(LANGUAGE);
					State = 3681;
					Match(EQUAL);
					State = 3682;
					_la = TokenStream.LA(1);
					if ( !(_la==PYTHON || _la==R) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					}
					break;
				case DATA_SOURCE:
					{
					State = 3683;
					Match(DATA_SOURCE);
					State = 3684;
					Match(EQUAL);
					State = 3685;
					_localctx.external_data_source_name = id_();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				State = 3688;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==DATA_SOURCE || _la==LANGUAGE || _la==COMMA );
			State = 3690;
			Match(RR_BRACKET);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
