/*
 * Parses several statement forms from the token stream, one public method per rule, each returning
 * its own context object. There are three statements that name a CERTIFICATE, MASTER or SERVICE
 * MASTER target followed by file and password strings, and a three-way statement handled by
 * kill_statement, which dispatches to kill_process, kill_query_notification or kill_stats_job.
 * There are also the execute rules, where execute_statement wraps execute_body. Every method
 * builds a context with the current Context as parent, enters the rule, then matches tokens and
 * calls sibling rules in a fixed order, setting State before each step so error reporting and
 * recovery know the position. All methods share one failure path: the RecognitionException is
 * stored, reported and recovered from, ExitRule always runs, and the context is returned either
 * way.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

public partial class TSqlParser
{
	/// <summary>
	/// Matches a fixed prefix and a required file string, then an optional bracketed option list
	/// whose entries may come in any order; each entry's string lands in its own context field.
	/// </summary>
	[RuleVersion(0)]
	public Backup_certificateContext backup_certificate()
	{
		Backup_certificateContext _localctx = new Backup_certificateContext(Context, State);
		// EnterRule takes the ATN state (676) and the rule index (338) and makes _localctx the
		// current Context until ExitRule.
		EnterRule(_localctx, 676, 338);
		int _la;
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8755;
			Match(13);
			State = 8756;
			Match(CERTIFICATE);
			State = 8757;
			_localctx.certname = id_();
			State = 8758;
			Match(184);
			State = 8759;
			Match(75);
			State = 8760;
			Match(EQUAL);
			State = 8761;
			// Match returns the matched token, which is kept as cert_file; if matching and inline
			// recovery both fail, control jumps to the catch and every later field stays unset.
			_localctx.cert_file = Match(STRING);
			State = 8793;
			ErrorHandler.Sync(this);
			// Decision 1207 looks ahead as far as needed; only a prediction of 1 enters the option
			// block, otherwise the rule ends right after the file string.
			if (Interpreter.AdaptivePredict(TokenStream, 1207, Context) == 1)
			{
				State = 8762;
				Match(208);
				State = 8763;
				Match(514);
				State = 8764;
				Match(101);
				State = 8765;
				Match(LR_BRACKET);
				State = 8788;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// A do-while, so once the bracket is opened at least one option must be parsed;
				// decision 1205 picks which of the three options this pass handles.
				do
				{
					State = 8788;
					ErrorHandler.Sync(this);
					switch (Interpreter.AdaptivePredict(TokenStream, 1205, Context))
					{
						case 1:
							State = 8767;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							// The comma is optional before every option, including the first, so
							// separators are accepted but never required.
							if (_la == COMMA)
							{
								State = 8766;
								Match(COMMA);
							}
							State = 8769;
							Match(75);
							State = 8770;
							Match(EQUAL);
							State = 8771;
							// A repeated option overwrites the field, so with two file options
							// only the last token is kept.
							_localctx.private_key_file = Match(STRING);
							break;
						case 2:
							State = 8773;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la == COMMA)
							{
								State = 8772;
								Match(COMMA);
							}
							State = 8775;
							Match(334);
							State = 8776;
							Match(19);
							State = 8777;
							Match(PASSWORD);
							State = 8778;
							Match(EQUAL);
							State = 8779;
							_localctx.encryption_password = Match(STRING);
							break;
						case 3:
							State = 8781;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la == COMMA)
							{
								State = 8780;
								Match(COMMA);
							}
							State = 8783;
							Match(304);
							State = 8784;
							Match(19);
							State = 8785;
							Match(PASSWORD);
							State = 8786;
							Match(EQUAL);
							State = 8787;
							_localctx.decryption_pasword = Match(STRING);
							break;
					}
					State = 8790;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				} while (_la == 75 || _la == 304 || _la == 334 || _la == COMMA);
				State = 8792;
				Match(RR_BRACKET);
			}
		}
		catch (RecognitionException re)
		{
			// The exception is stored so callers and listeners can see that this rule failed;
			// Recover then skips tokens to resynchronise.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally
		{
			// Runs on success and on error alike, restoring Context to the parent so later rules
			// attach to the right node.
			ExitRule();
		}
		// The context is returned even after an error, possibly with some fields left unset.
		return _localctx;
	}

	/// <summary>
	/// A fixed sequence with no decisions, in which the file string and the password string are
	/// both required.
	/// </summary>
	[RuleVersion(0)]
	public Backup_master_keyContext backup_master_key()
	{
		Backup_master_keyContext _localctx = new Backup_master_keyContext(Context, State);
		EnterRule(_localctx, 678, 339);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8795;
			Match(13);
			State = 8796;
			Match(MASTER);
			State = 8797;
			Match(101);
			State = 8798;
			Match(184);
			State = 8799;
			Match(75);
			State = 8800;
			Match(EQUAL);
			State = 8801;
			_localctx.master_key_backup_file = Match(STRING);
			State = 8802;
			Match(334);
			State = 8803;
			Match(19);
			State = 8804;
			Match(PASSWORD);
			State = 8805;
			Match(EQUAL);
			State = 8806;
			_localctx.encryption_password = Match(STRING);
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
	/// Like backup_master_key but with SERVICE before MASTER; the fields go on a different context
	/// type.
	/// </summary>
	[RuleVersion(0)]
	public Backup_service_master_keyContext backup_service_master_key()
	{
		Backup_service_master_keyContext _localctx = new Backup_service_master_keyContext(Context, State);
		EnterRule(_localctx, 680, 340);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8808;
			Match(13);
			State = 8809;
			Match(SERVICE);
			State = 8810;
			Match(MASTER);
			State = 8811;
			Match(101);
			State = 8812;
			Match(184);
			State = 8813;
			Match(75);
			State = 8814;
			Match(EQUAL);
			State = 8815;
			_localctx.service_master_key_backup_file = Match(STRING);
			State = 8816;
			Match(334);
			State = 8817;
			Match(19);
			State = 8818;
			Match(PASSWORD);
			State = 8819;
			Match(EQUAL);
			State = 8820;
			_localctx.encryption_password = Match(STRING);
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
	/// After token 102, one token of lookahead is enough because the three sub-rules start with
	/// distinct tokens. UOW, DECIMAL or STRING leads to kill_process, 521 to
	/// kill_query_notification (which matches 521 itself), and STATS to kill_stats_job.
	/// </summary>
	[RuleVersion(0)]
	public Kill_statementContext kill_statement()
	{
		Kill_statementContext _localctx = new Kill_statementContext(Context, State);
		EnterRule(_localctx, 682, 341);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8822;
			Match(102);
			State = 8826;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1))
			{
				case UOW:
				case DECIMAL:
				case STRING:
					State = 8823;
					kill_process();
					break;
				case 521:
					State = 8824;
					kill_query_notification();
					break;
				case STATS:
					State = 8825;
					kill_stats_job();
					break;
				default:
					// Thrown inside the try, so it is reported and recovered like any other
					// mismatch.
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
	/// The first element is either a session id (DECIMAL or STRING) or UOW, optionally followed by
	/// the pair 208 STATUSONLY.
	/// </summary>
	[RuleVersion(0)]
	public Kill_processContext kill_process()
	{
		Kill_processContext _localctx = new Kill_processContext(Context, State);
		EnterRule(_localctx, 684, 342);
		int _la;
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8830;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1))
			{
				case DECIMAL:
				case STRING:
					State = 8828;
					// The token is captured with LT(1) before the type check, so on the consume
					// path session_id holds the token that was consumed.
					_localctx.session_id = TokenStream.LT(1);
					_la = TokenStream.LA(1);
					if (!(_la == DECIMAL || _la == STRING))
					{
						// When the type does not fit, the token returned by inline recovery
						// replaces the one captured above.
						_localctx.session_id = ErrorHandler.RecoverInline(this);
					}
					else
					{
						// ReportMatch tells the error strategy that a token matched, ending any
						// error-recovery mode before the token is consumed.
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					break;
				case UOW:
					State = 8829;
					Match(UOW);
					break;
				default:
					throw new NoViableAltException(this);
			}
			State = 8834;
			ErrorHandler.Sync(this);
			// Decision 1210 decides whether the optional 208 STATUSONLY tail is present.
			if (Interpreter.AdaptivePredict(TokenStream, 1210, Context) == 1)
			{
				State = 8832;
				Match(208);
				State = 8833;
				Match(STATUSONLY);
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
	/// Three fixed tokens followed by either token 3 or a DECIMAL; subscription_id is set only in
	/// the DECIMAL case.
	/// </summary>
	[RuleVersion(0)]
	public Kill_query_notificationContext kill_query_notification()
	{
		Kill_query_notificationContext _localctx = new Kill_query_notificationContext(Context, State);
		EnterRule(_localctx, 686, 343);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8836;
			Match(521);
			State = 8837;
			Match(NOTIFICATION);
			State = 8838;
			Match(SUBSCRIPTION);
			State = 8841;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1))
			{
				case 3:
					State = 8839;
					Match(3);
					break;
				case DECIMAL:
					State = 8840;
					_localctx.subscription_id = Match(DECIMAL);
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
	/// Three required tokens, with the trailing DECIMAL kept as job_id.
	/// </summary>
	[RuleVersion(0)]
	public Kill_stats_jobContext kill_stats_job()
	{
		Kill_stats_jobContext _localctx = new Kill_stats_jobContext(Context, State);
		EnterRule(_localctx, 688, 344);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8843;
			Match(STATS);
			State = 8844;
			Match(399);
			State = 8845;
			_localctx.job_id = Match(DECIMAL);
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
	/// Token 69, then execute_body, then a SEMI only when decision 1212 predicts it.
	/// </summary>
	[RuleVersion(0)]
	public Execute_statementContext execute_statement()
	{
		Execute_statementContext _localctx = new Execute_statementContext(Context, State);
		EnterRule(_localctx, 690, 345);
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8847;
			Match(69);
			State = 8848;
			execute_body();
			State = 8850;
			ErrorHandler.Sync(this);
			if (Interpreter.AdaptivePredict(TokenStream, 1212, Context) == 1)
			{
				State = 8849;
				Match(SEMI);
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
	/// Has no leading token: a name, then optionally one argument plus any number of
	/// comma-separated ones, then an optional SEMI. For "p 1, 2;" it parses the name, argument 1,
	/// one loop pass for ", 2", then the SEMI.
	/// </summary>
	[RuleVersion(0)]
	public Execute_body_batchContext execute_body_batch()
	{
		Execute_body_batchContext _localctx = new Execute_body_batchContext(Context, State);
		EnterRule(_localctx, 692, 346);
		int _la;
		try
		{
			EnterOuterAlt(_localctx, 1);
			State = 8852;
			func_proc_name_server_database_schema();
			State = 8861;
			ErrorHandler.Sync(this);
			if (Interpreter.AdaptivePredict(TokenStream, 1214, Context) == 1)
			{
				State = 8853;
				execute_statement_arg();
				State = 8858;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la == COMMA)
				{
					State = 8854;
					Match(COMMA);
					State = 8855;
					execute_statement_arg();
					State = 8860;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
			}
			State = 8864;
			ErrorHandler.Sync(this);
			if (Interpreter.AdaptivePredict(TokenStream, 1215, Context) == 1)
			{
				State = 8863;
				Match(SEMI);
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
	/// Chooses between two alternatives using the next token alone: any type in the listed set
	/// selects alternative 1 and LR_BRACKET selects alternative 2.
	/// </summary>
	[RuleVersion(0)]
	public Execute_bodyContext execute_body()
	{
		Execute_bodyContext _localctx = new Execute_bodyContext(Context, State);
		EnterRule(_localctx, 694, 347);
		int _la;
		try
		{
			State = 8906;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1))
			{
				// A token type missing from these ranges cannot begin alternative 1 and, unless it
				// is LR_BRACKET, throws NoViableAltException.
				case 2: case 46: case 76: case 89: case 103: case 125: case 138: case 202:
				case >= 212 and <= 246:
				case >= 249 and <= 267:
				case >= 269 and <= 275:
				case >= 277 and <= 316:
				case >= 318 and <= 331:
				case 333: case 334:
				case >= 336 and <= 355:
				case >= 357 and <= 362:
				case >= 364 and <= 372:
				case >= 374 and <= 384:
				case >= 387 and <= 403:
				case >= 406 and <= 412:
				case >= 415 and <= 463:
				case >= 465 and <= 474:
				case 476:
				case >= 478 and <= 495:
				case >= 497 and <= 524:
				case >= 526 and <= 535:
				case >= 541 and <= 544:
				case >= 546 and <= 552:
				case >= 554 and <= 563:
				case >= 565 and <= 568:
				case >= 570 and <= 583:
				case >= 585 and <= 604:
				case >= 606 and <= 617:
				case >= 619 and <= 626:
				case >= 629 and <= 638:
				case >= 640 and <= 652:
				case 654:
				case >= 656 and <= 670:
				case >= 672 and <= 678:
				case 681:
				case >= 683 and <= 686:
				case 689: case 690: case 691:
				case 693: case 694: case 695:
				case >= 698 and <= 703:
				case >= 705 and <= 718:
				case >= 721 and <= 731:
				case 733: case 734:
				case 736:
				case >= 739 and <= 764:
				case 766:
				case >= 768 and <= 781:
				case >= 783 and <= 787:
				case >= 790 and <= 795:
				case >= 797 and <= 821:
				case >= 823 and <= 838:
				case >= 841 and <= 847:
				case >= 849 and <= 864:
				case >= 866 and <= 871:
				case >= 873 and <= 878:
				case >= 880 and <= 891:
				case >= 893 and <= 895:
				case >= 897 and <= 905:
				case >= 907 and <= 909:
				case >= 911 and <= 925:
				case 931: case 934: case 935: case 937: case 938:
					EnterOuterAlt(_localctx, 1);
					State = 8868;
					ErrorHandler.Sync(this);
					// An optional "LOCAL_ID =" prefix kept as return_status, decided by adaptive
					// prediction rather than a one-token check.
					if (Interpreter.AdaptivePredict(TokenStream, 1216, Context) == 1)
					{
						State = 8866;
						_localctx.return_status = Match(LOCAL_ID);
						State = 8867;
						Match(EQUAL);
					}
					State = 8879;
					ErrorHandler.Sync(this);
					// Prediction 1 parses a name with optional brackets and prediction 2 an
					// execute_var_string; any other result parses neither and moves on to the
					// optional argument.
					switch (Interpreter.AdaptivePredict(TokenStream, 1219, Context))
					{
						case 1:
							State = 8870;
							func_proc_name_server_database_schema();
							State = 8876;
							ErrorHandler.Sync(this);
							if (Interpreter.AdaptivePredict(TokenStream, 1218, Context) == 1)
							{
								State = 8871;
								Match(LR_BRACKET);
								State = 8873;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								// Tests set membership in 64-bit chunks: each term subtracts a
								// chunk base, requires the difference to be 0 to 63, then tests
								// that bit of the mask. For _la = 80 the first term fails because
								// 80 & ~0x3f is 64, and the second tests bit 80 - 76 = 4.
								if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 4631486642782212L) != 0)
									|| (((_la - 76) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4756506818493030417L) != 0)
									|| (((_la - 157) & ~0x3f) == 0 && ((1L << (_la - 157)) & -17974816087716351L) != 0)
									|| (((_la - 221) & ~0x3f) == 0 && ((1L << (_la - 221)) & -36169534708645889L) != 0)
									|| (((_la - 285) & ~0x3f) == 0 && ((1L << (_la - 285)) & -1266641690165249L) != 0)
									|| (((_la - 349) & ~0x3f) == 0 && ((1L << (_la - 349)) & -108086597232115841L) != 0)
									|| (((_la - 415) & ~0x3f) == 0 && ((1L << (_la - 415)) & -5765170472987656193L) != 0)
									|| (((_la - 479) & ~0x3f) == 0 && ((1L << (_la - 479)) & -4467641199095840769L) != 0)
									|| (((_la - 543) & ~0x3f) == 0 && ((1L << (_la - 543)) & -4611688217519850501L) != 0)
									|| (((_la - 607) & ~0x3f) == 0 && ((1L << (_la - 607)) & -351848019003393L) != 0)
									|| (((_la - 672) & ~0x3f) == 0 && ((1L << (_la - 672)) & 8070028315436415743L) != 0)
									|| (((_la - 736) & ~0x3f) == 0 && ((1L << (_la - 736)) & -1166502674917490695L) != 0)
									|| (((_la - 800) & ~0x3f) == 0 && ((1L << (_la - 800)) & -283124248346625L) != 0)
									|| (((_la - 864) & ~0x3f) == 0 && ((1L << (_la - 864)) & 4611611247073263357L) != 0)
									|| (((_la - 931) & ~0x3f) == 0 && ((1L << (_la - 931)) & 1924967434233L) != 0))
								{
									State = 8872;
									expression(0);
								}
								// RR_BRACKET is matched whether or not an expression was parsed,
								// so empty brackets are accepted.
								State = 8875;
								Match(RR_BRACKET);
							}
							break;
						case 2:
							State = 8878;
							execute_var_string();
							break;
					}
					State = 8882;
					ErrorHandler.Sync(this);
					// Decision 1220 allows at most one execute_statement_arg here; this rule has
					// no comma loop for further arguments.
					if (Interpreter.AdaptivePredict(TokenStream, 1220, Context) == 1)
					{
						State = 8881;
						execute_statement_arg();
					}
					break;
				// A bracketed, comma-separated list of at least one execute_var_string, with two
				// optional trailing clauses.
				case LR_BRACKET:
					EnterOuterAlt(_localctx, 2);
					State = 8884;
					Match(LR_BRACKET);
					State = 8885;
					execute_var_string();
					State = 8890;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					while (_la == COMMA)
					{
						State = 8886;
						Match(COMMA);
						State = 8887;
						execute_var_string();
						State = 8892;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					State = 8893;
					Match(RR_BRACKET);
					State = 8900;
					ErrorHandler.Sync(this);
					if (Interpreter.AdaptivePredict(TokenStream, 1223, Context) == 1)
					{
						State = 8895;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// Token 8 may precede the required choice between 199 and 424.
						if (_la == 8)
						{
							State = 8894;
							Match(8);
						}
						State = 8897;
						_la = TokenStream.LA(1);
						// The chosen token is consumed but not stored on the context; EQUAL and a
						// STRING must follow.
						if (!(_la == 199 || _la == 424))
						{
							ErrorHandler.RecoverInline(this);
						}
						else
						{
							ErrorHandler.ReportMatch(this);
							Consume();
						}
						State = 8898;
						Match(EQUAL);
						State = 8899;
						Match(STRING);
					}
					State = 8904;
					ErrorHandler.Sync(this);
					// An optional 213 followed by an id_, which is kept as linkedServer.
					if (Interpreter.AdaptivePredict(TokenStream, 1224, Context) == 1)
					{
						State = 8902;
						Match(213);
						State = 8903;
						_localctx.linkedServer = id_();
					}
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
}
