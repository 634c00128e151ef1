/*
 * Parses a group of T-SQL definition statements: ALTER RESOURCE GOVERNOR, ALTER and CREATE ROLE,
 * CREATE ROUTE, CREATE RULE, and several CREATE or ALTER SCHEMA forms. Each is a recursive-descent
 * rule method on the shared TSqlParser. Each method builds its context node, calls EnterRule,
 * matches tokens in grammar order and sets State before every step, and keeps chosen names or
 * tokens in labelled context fields. It picks between alternatives with one token of lookahead
 * (TokenStream.LA(1)) or with Interpreter.AdaptivePredict when one token is not enough. Every
 * method catches RecognitionException, records it on the context, reports it and recovers, and
 * calls ExitRule in finally, so callers get a context back even for bad input.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using System.CodeDom.Compiler;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Parses ALTER RESOURCE GOVERNOR followed by at most one option: RECONFIGURE or DISABLE, a
	/// classifier function setting, RESET STATISTICS, or a MAX_OUTSTANDING_IO_PER_VOLUME setting.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Alter_resource_governorContext alter_resource_governor() {
		// The new node takes the caller's Context as parent and the current State as its invoking
		// state, which error reporting and tree building rely on.
		Alter_resource_governorContext _localctx = new Alter_resource_governorContext(Context, State);
		// EnterRule makes _localctx the current Context so that nested id_() calls attach their
		// nodes beneath it; the ExitRule in finally must always pair with it.
		EnterRule(_localctx, 360, RULE_alter_resource_governor);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4476;
			Match(ALTER);
			State = 4477;
			Match(RESOURCE);
			State = 4478;
			Match(GOVERNOR);
			State = 4500;
			ErrorHandler.Sync(this);
			// Prediction is needed because two options start with WITH, so one token cannot
			// separate the classifier setting from the IO setting. Predictions 1 to 4 pick an
			// option; the switch has no default, so any other prediction leaves the statement as
			// just ALTER RESOURCE GOVERNOR.
			switch ( Interpreter.AdaptivePredict(TokenStream, 461, Context) ) {
			case 1:
				{
				State = 4479;
				_la = TokenStream.LA(1);
				// Set match: RECONFIGURE or DISABLE is consumed and reported as a match; any other
				// token goes to RecoverInline, which in the default error strategy either repairs
				// a single token or throws.
				if ( !(_la==RECONFIGURE || _la==DISABLE) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case 2:
				{
				State = 4480;
				Match(WITH);
				State = 4481;
				Match(LR_BRACKET);
				State = 4482;
				Match(CLASSIFIER_FUNCTION);
				State = 4483;
				Match(EQUAL);
				State = 4489;
				ErrorHandler.Sync(this);
				// One-token choice for the classifier value. Every token type listed here, by name
				// or by number, selects the schema.function branch, which begins with id_(); NULL
				// selects the other branch.
				switch (TokenStream.LA(1)) {
				case ADD:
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
				case ADDRESS:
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
				case BROKER_INSTANCE:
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
				case COLLECTION:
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
				case DISABLE:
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
				case MIRROR_ADDRESS:
				case 453:
				case 454:
				case 455:
				case 456:
				case 457:
				case 458:
				case NAME:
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
				case OBJECT:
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
				case RESOURCE:
				case 561:
				case 562:
				case 563:
				case 565:
				case 566:
				case ROUTE:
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
				case CLASSIFIER_FUNCTION:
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
				case GOVERNOR:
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
				case LIFETIME:
				case 783:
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
				case MAX_OUTSTANDING_IO_PER_VOLUME:
				case 800:
				case 801:
				case MEMBER:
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
				case RESET:
				case 849:
				case 850:
				case 851:
				case 852:
				case 853:
				case ROLE:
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
				case SERVICE_NAME:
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
				case TRANSFER:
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
				case 931:
				case 934:
				case ID:
				case STRING:
					{
					State = 4484;
					// Example: for WITH (CLASSIFIER_FUNCTION = dbo.fn) schema_name holds the node
					// for dbo and function_name the node for fn; both parts and the DOT are
					// required on this branch.
					_localctx.schema_name = id_();
					State = 4485;
					Match(DOT);
					State = 4486;
					_localctx.function_name = id_();
					}
					break;
				// NULL is the alternative to a qualified name, and on this branch neither
				// schema_name nor function_name is assigned.
				case NULL:
					{
					State = 4488;
					Match(NULL);
					}
					break;
				default:
					// A token outside both sets cannot start either branch; the exception is
					// caught below, so RR_BRACKET is not matched on this path.
					throw new NoViableAltException(this);
				}
				State = 4491;
				Match(RR_BRACKET);
				}
				break;
			case 3:
				{
				State = 4492;
				Match(RESET);
				State = 4493;
				Match(STATISTICS);
				}
				break;
			case 4:
				{
				State = 4494;
				Match(WITH);
				State = 4495;
				Match(LR_BRACKET);
				State = 4496;
				Match(MAX_OUTSTANDING_IO_PER_VOLUME);
				State = 4497;
				Match(EQUAL);
				State = 4498;
				// The DECIMAL token itself is kept. For "= 100" the label holds the token with
				// text 100; nothing here converts or range-checks it.
				_localctx.max_outstanding_io_per_volume = Match(DECIMAL);
				State = 4499;
				Match(RR_BRACKET);
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			// The exception is stored on the context so callers can tell that the tree is partial;
			// ReportError notifies listeners and Recover skips tokens to resynchronise.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule restores the parent as Context, whether the rule succeeded or failed.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses ALTER ROLE name followed by exactly one of ADD or DROP MEMBER principal, or WITH NAME
	/// = new name. With nothing after the role name, the default case throws.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Alter_db_roleContext alter_db_role() {
		Alter_db_roleContext _localctx = new Alter_db_roleContext(Context, State);
		EnterRule(_localctx, 362, RULE_alter_db_role);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4502;
			Match(ALTER);
			State = 4503;
			Match(ROLE);
			State = 4504;
			_localctx.role_name = id_();
			State = 4512;
			ErrorHandler.Sync(this);
			// One token is enough: ADD or DROP leads to the membership form and WITH leads to the
			// rename form.
			switch (TokenStream.LA(1)) {
			case ADD:
			case DROP:
				{
				State = 4505;
				_la = TokenStream.LA(1);
				// The case label already guarantees ADD or DROP, so this set check consumes that
				// token; the choice between them stays only in the token, with no label.
				if ( !(_la==ADD || _la==DROP) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 4506;
				Match(MEMBER);
				State = 4507;
				// Example: ALTER ROLE r ADD MEMBER u sets role_name to r and database_principal to
				// u; new_role_name is assigned only on the WITH branch.
				_localctx.database_principal = id_();
				}
				break;
			case WITH:
				{
				State = 4508;
				Match(WITH);
				State = 4509;
				Match(NAME);
				State = 4510;
				Match(EQUAL);
				State = 4511;
				_localctx.new_role_name = id_();
				}
				break;
			default:
				throw new NoViableAltException(this);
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

	/// <summary>
	/// Parses CREATE ROLE name with an optional AUTHORIZATION owner.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Create_db_roleContext create_db_role() {
		Create_db_roleContext _localctx = new Create_db_roleContext(Context, State);
		EnterRule(_localctx, 364, RULE_create_db_role);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4514;
			Match(CREATE);
			State = 4515;
			Match(ROLE);
			State = 4516;
			_localctx.role_name = id_();
			State = 4519;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// owner_name is assigned only when AUTHORIZATION follows the role name; with any other
			// token the rule ends after the name.
			if (_la==AUTHORIZATION) {
				{
				State = 4517;
				Match(AUTHORIZATION);
				State = 4518;
				_localctx.owner_name = id_();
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

	/// <summary>
	/// Parses CREATE ROUTE name, an optional AUTHORIZATION owner, then WITH and its clauses.
	/// SERVICE_NAME, BROKER_INSTANCE and LIFETIME are each optional but accepted only in that
	/// order; ADDRESS is required, and MIRROR_ADDRESS may follow it.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Create_routeContext create_route() {
		Create_routeContext _localctx = new Create_routeContext(Context, State);
		EnterRule(_localctx, 366, RULE_create_route);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4521;
			Match(CREATE);
			State = 4522;
			Match(ROUTE);
			State = 4523;
			_localctx.route_name = id_();
			State = 4526;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 4524;
				Match(AUTHORIZATION);
				State = 4525;
				_localctx.owner_name = id_();
				}
			}

			State = 4528;
			Match(WITH);
			State = 4535;
			ErrorHandler.Sync(this);
			// AdaptivePredict is used because a COMMA may come before the clause, so the first
			// token cannot tell whether SERVICE_NAME follows. Prediction 1 enters the clause;
			// anything else skips it.
			switch ( Interpreter.AdaptivePredict(TokenStream, 466, Context) ) {
			case 1:
				{
				State = 4530;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 4529;
					Match(COMMA);
					}
				}

				State = 4532;
				Match(SERVICE_NAME);
				State = 4533;
				Match(EQUAL);
				State = 4534;
				// Only the STRING token is kept, with its quotes still in the token text; the same
				// pattern stores broker_instance_identifier below.
				_localctx.route_service_name = Match(STRING);
				}
				break;
			}
			State = 4543;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 468, Context) ) {
			case 1:
				{
				State = 4538;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 4537;
					Match(COMMA);
					}
				}

				State = 4540;
				Match(BROKER_INSTANCE);
				State = 4541;
				Match(EQUAL);
				State = 4542;
				_localctx.broker_instance_identifier = Match(STRING);
				}
				break;
			}
			State = 4551;
			ErrorHandler.Sync(this);
			// If LIFETIME is present its DECIMAL is matched but not labelled, so callers must read
			// it from the child tokens.
			switch ( Interpreter.AdaptivePredict(TokenStream, 470, Context) ) {
			case 1:
				{
				State = 4546;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 4545;
					Match(COMMA);
					}
				}

				State = 4548;
				Match(LIFETIME);
				State = 4549;
				Match(EQUAL);
				State = 4550;
				Match(DECIMAL);
				}
				break;
			}
			State = 4554;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The comma before ADDRESS is optional. Example: WITH ADDRESS = 'x' skips all three
			// optional clauses and this comma, then matches ADDRESS directly.
			if (_la==COMMA) {
				{
				State = 4553;
				Match(COMMA);
				}
			}

			State = 4556;
			Match(ADDRESS);
			State = 4557;
			Match(EQUAL);
			State = 4558;
			Match(STRING);
			State = 4563;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// A comma after the ADDRESS string commits to MIRROR_ADDRESS. Since the rule ends
			// here, a comma followed by an earlier clause such as SERVICE_NAME fails at
			// Match(MIRROR_ADDRESS), which shows the fixed clause order.
			if (_la==COMMA) {
				{
				State = 4559;
				Match(COMMA);
				State = 4560;
				Match(MIRROR_ADDRESS);
				State = 4561;
				Match(EQUAL);
				State = 4562;
				Match(STRING);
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

	/// <summary>
	/// Parses CREATE RULE with an optional schema prefix, the rule name, AS, and a search
	/// condition.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Create_ruleContext create_rule() {
		Create_ruleContext _localctx = new Create_ruleContext(Context, State);
		EnterRule(_localctx, 368, RULE_create_rule);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4565;
			Match(CREATE);
			State = 4566;
			Match(RULE);
			State = 4570;
			ErrorHandler.Sync(this);
			// Both the schema prefix and the rule name begin with id_(), so prediction looks past
			// the first name for a DOT. Example: CREATE RULE dbo.r sets schema_name to dbo and
			// rule_name to r, while CREATE RULE r sets only rule_name.
			switch ( Interpreter.AdaptivePredict(TokenStream, 473, Context) ) {
			case 1:
				{
				State = 4567;
				_localctx.schema_name = id_();
				State = 4568;
				Match(DOT);
				}
				break;
			}
			State = 4572;
			_localctx.rule_name = id_();
			State = 4573;
			Match(AS);
			State = 4574;
			// The argument 0 is the lowest precedence level of the left-recursive condition rule,
			// so the whole condition is parsed. The result is attached as a child and not stored
			// in a label.
			search_condition(0);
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

	/// <summary>
	/// Parses ALTER SCHEMA name TRANSFER with an optional class prefix (OBJECT, TYPE or XML SCHEMA
	/// COLLECTION, followed by DOUBLE_COLON) and then a one-part or two-part securable name.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Alter_schema_sqlContext alter_schema_sql() {
		Alter_schema_sqlContext _localctx = new Alter_schema_sqlContext(Context, State);
		EnterRule(_localctx, 370, RULE_alter_schema_sql);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4576;
			Match(ALTER);
			State = 4577;
			Match(SCHEMA);
			State = 4578;
			_localctx.schema_name = id_();
			State = 4579;
			Match(TRANSFER);
			State = 4588;
			ErrorHandler.Sync(this);
			// Prediction is needed because the class keywords can also begin the securable name
			// through id_(), so the following tokens decide whether a prefix is present.
			switch ( Interpreter.AdaptivePredict(TokenStream, 475, Context) ) {
			case 1:
				{
				State = 4585;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case OBJECT:
					{
					State = 4580;
					Match(OBJECT);
					}
					break;
				case TYPE:
					{
					State = 4581;
					Match(TYPE);
					}
					break;
				case XML:
					{
					State = 4582;
					Match(XML);
					State = 4583;
					Match(SCHEMA);
					State = 4584;
					Match(COLLECTION);
					}
					break;
				default:
					// Only reached after prediction chose the prefix branch and the next token is
					// none of the three class keywords.
					throw new NoViableAltException(this);
				}
				State = 4587;
				Match(DOUBLE_COLON);
				}
				break;
			}
			State = 4590;
			// The securable name is not labelled; callers find it among the child nodes. Example:
			// TRANSFER OBJECT::dbo.t consumes OBJECT and ::, then dbo here, then the DOT and t
			// below.
			id_();
			State = 4593;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==DOT) {
				{
				State = 4591;
				Match(DOT);
				State = 4592;
				id_();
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

	/// <summary>
	/// Parses CREATE SCHEMA with one of three header forms, then zero or more schema elements:
	/// tables, views, and GRANT, DENY or REVOKE statements on DELETE, INSERT, SELECT or UPDATE.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Create_schemaContext create_schema() {
		Create_schemaContext _localctx = new Create_schemaContext(Context, State);
		EnterRule(_localctx, 372, RULE_create_schema);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 4595;
			Match(CREATE);
			State = 4596;
			Match(SCHEMA);
			State = 4604;
			ErrorHandler.Sync(this);
			// Header forms: name only, AUTHORIZATION owner only, or name AUTHORIZATION owner.
			// Forms 1 and 3 both start with id_(), so prediction looks ahead for AUTHORIZATION.
			switch ( Interpreter.AdaptivePredict(TokenStream, 477, Context) ) {
			case 1:
				{
				State = 4597;
				_localctx.schema_name = id_();
				}
				break;
			case 2:
				{
				State = 4598;
				Match(AUTHORIZATION);
				State = 4599;
				_localctx.owner_name = id_();
				}
				break;
			case 3:
				{
				State = 4600;
				_localctx.schema_name = id_();
				State = 4601;
				Match(AUTHORIZATION);
				State = 4602;
				_localctx.owner_name = id_();
				}
				break;
			}
			State = 4632;
			ErrorHandler.Sync(this);
			// Loop rule: prediction 1 parses one more element; 2 or INVALID_ALT_NUMBER ends the
			// loop, so a schema with no elements runs the body zero times.
			_alt = Interpreter.AdaptivePredict(TokenStream, 481, Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					State = 4630;
					ErrorHandler.Sync(this);
					// Prediction picks the element kind; create_table and create_or_alter_view are
					// rule calls whose results are attached as children only.
					switch ( Interpreter.AdaptivePredict(TokenStream, 480, Context) ) {
					case 1:
						{
						State = 4606;
						create_table();
						}
						break;
					case 2:
						{
						State = 4607;
						create_or_alter_view();
						}
						break;
					case 3:
						{
						State = 4608;
						_la = TokenStream.LA(1);
						// Two set matches in a row: first the action (DENY or GRANT), then the
						// permission. Each is consumed without a label, so only the tokens record
						// which one was used.
						if ( !(_la==DENY || _la==GRANT) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						State = 4609;
						_la = TokenStream.LA(1);
						if ( !(_la==DELETE || _la==INSERT || _la==SELECT || _la==UPDATE) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						State = 4610;
						Match(ON);
						State = 4613;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// The SCHEMA:: class prefix is optional and is recognised by the single
						// token SCHEMA.
						if (_la==SCHEMA) {
							{
							State = 4611;
							Match(SCHEMA);
							State = 4612;
							Match(DOUBLE_COLON);
							}
						}

						State = 4615;
						// These labels are overwritten by every later permission element, and
						// owner_name also replaces the header's owner. Example: GRANT SELECT ON a
						// TO u1 DENY INSERT ON b TO u2 leaves object_name at b and owner_name at
						// u2.
						_localctx.object_name = id_();
						State = 4616;
						Match(TO);
						State = 4617;
						_localctx.owner_name = id_();
						}
						break;
					case 4:
						{
						State = 4619;
						// REVOKE has no DENY or GRANT choice and uses FROM instead of TO, but it
						// writes the same two labels.
						Match(REVOKE);
						State = 4620;
						_la = TokenStream.LA(1);
						if ( !(_la==DELETE || _la==INSERT || _la==SELECT || _la==UPDATE) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						State = 4621;
						Match(ON);
						State = 4624;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==SCHEMA) {
							{
							State = 4622;
							Match(SCHEMA);
							State = 4623;
							Match(DOUBLE_COLON);
							}
						}

						State = 4626;
						_localctx.object_name = id_();
						State = 4627;
						Match(FROM);
						State = 4628;
						_localctx.owner_name = id_();
						}
						break;
					}
					} 
				}
				State = 4634;
				ErrorHandler.Sync(this);
				// Prediction repeats after each element, and its result controls the next pass of
				// the while loop.
				_alt = Interpreter.AdaptivePredict(TokenStream, 481, Context);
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

	/// <summary>
	/// Parses CREATE SCHEMA name with an optional AUTHORIZATION owner. Unlike create_schema, the
	/// name is required and no schema elements follow.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Create_schema_azure_sql_dw_and_pdwContext create_schema_azure_sql_dw_and_pdw() {
		Create_schema_azure_sql_dw_and_pdwContext _localctx = new Create_schema_azure_sql_dw_and_pdwContext(Context, State);
		EnterRule(_localctx, 374, RULE_create_schema_azure_sql_dw_and_pdw);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4635;
			Match(CREATE);
			State = 4636;
			Match(SCHEMA);
			State = 4637;
			_localctx.schema_name = id_();
			State = 4640;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 4638;
				Match(AUTHORIZATION);
				State = 4639;
				_localctx.owner_name = id_();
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

	/// <summary>
	/// Parses ALTER SCHEMA name TRANSFER with only the OBJECT:: prefix allowed, then a name that is
	/// optionally qualified.
	/// </summary>
	[RuleVersion(0)]
	public TSqlParser.Alter_schema_azure_sql_dw_and_pdwContext alter_schema_azure_sql_dw_and_pdw() {
		Alter_schema_azure_sql_dw_and_pdwContext _localctx = new Alter_schema_azure_sql_dw_and_pdwContext(Context, State);
		EnterRule(_localctx, 376, RULE_alter_schema_azure_sql_dw_and_pdw);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4642;
			Match(ALTER);
			State = 4643;
			Match(SCHEMA);
			State = 4644;
			_localctx.schema_name = id_();
			State = 4645;
			Match(TRANSFER);
			State = 4648;
			ErrorHandler.Sync(this);
			// Prediction is needed because OBJECT may also start the name parsed by id_();
			// prediction 1 consumes OBJECT and DOUBLE_COLON.
			switch ( Interpreter.AdaptivePredict(TokenStream, 483, Context) ) {
			case 1:
				{
				State = 4646;
				Match(OBJECT);
				State = 4647;
				Match(DOUBLE_COLON);
				}
				break;
			}
			State = 4650;
			id_();
			State = 4653;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==DOT) {
				{
				State = 4651;
				Match(DOT);
				State = 4652;
				// After the DOT only a raw ID token is accepted rather than a full id_(), so a
				// token that id_() would accept but that is not ID fails to match here.
				Match(ID);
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
}
