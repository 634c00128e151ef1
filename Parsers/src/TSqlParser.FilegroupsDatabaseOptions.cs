using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public const int
		SCHEMABINDING=574, SIZE=601, UNLIMITED=652, CONTAINMENT=722, STRING=938, 
		EQUAL=942, LR_BRACKET=960, RR_BRACKET=961, COMMA=962;
	[RuleVersion(0)]
	public FilespecContext filespec() {
		FilespecContext _localctx = new FilespecContext(Context, State);
		EnterRule(_localctx, 558, RULE_filespec);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7490; Match(LR_BRACKET);
			State = 7491; Match(459);
			State = 7492; Match(EQUAL);
			State = 7493; _localctx.name = id_or_string();
			State = 7498;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,981,Context) ) {
			case 1:
				{
				State = 7494; Match(COMMA);
				State = 7495; Match(464);
				State = 7496; Match(EQUAL);
				State = 7497; _localctx.new_name = id_or_string();
				}
				break;
			}
			State = 7504;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,982,Context) ) {
			case 1:
				{
				State = 7500; Match(COMMA);
				State = 7501; Match(352);
				State = 7502; Match(EQUAL);
				State = 7503; _localctx.file_name = Match(STRING);
				}
				break;
			}
			State = 7510;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,983,Context) ) {
			case 1:
				{
				State = 7506; Match(COMMA);
				State = 7507; Match(SIZE);
				State = 7508; Match(EQUAL);
				State = 7509; _localctx.size = file_size();
				}
				break;
			}
			State = 7517;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,984,Context) ) {
			case 1:
				{
				State = 7512; Match(COMMA);
				State = 7513; Match(441);
				State = 7514; Match(EQUAL);
				State = 7515; _localctx.max_size = file_size();
				}
				break;
			case 2:
				{
				State = 7516; Match(UNLIMITED);
				}
				break;
			}
			State = 7523;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,985,Context) ) {
			case 1:
				{
				State = 7519; Match(COMMA);
				State = 7520; Match(351);
				State = 7521; Match(EQUAL);
				State = 7522; _localctx.growth_increment = file_size();
				}
				break;
			}
			State = 7527;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==COMMA) {
				{
				State = 7525; Match(COMMA);
				State = 7526; Match(483);
				}
			}

			State = 7529; Match(RR_BRACKET);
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

	[RuleVersion(0)]
	public Add_or_modify_filegroupsContext add_or_modify_filegroups() {
		Add_or_modify_filegroupsContext _localctx = new Add_or_modify_filegroupsContext(Context, State);
		EnterRule(_localctx, 560, RULE_add_or_modify_filegroups);
		try {
			State = 7555;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 2:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7531; Match(2);
				State = 7532; Match(350);
				State = 7533; _localctx.filegroup_name = id_();
				State = 7538;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,987,Context) ) {
				case 1:
					{
					State = 7534; Match(35);
					State = 7535; Match(354);
					}
					break;
				case 2:
					{
					State = 7536; Match(35);
					State = 7537; Match(444);
					}
					break;
				}
				}
				break;
			case 550:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7540; Match(550);
				State = 7541; Match(350);
				State = 7542; _localctx.filegrou_name = id_();
				}
				break;
			case 455:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7543; Match(455);
				State = 7544; Match(350);
				State = 7545; _localctx.filegrou_name = id_();
				State = 7553;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 532:
				case 534:
				case 535:
				case 536:
					{
					State = 7546; filegroup_updatability_option();
					}
					break;
				case 52:
					{
					State = 7547; Match(52);
					}
					break;
				case 459:
					{
					State = 7548; Match(459);
					State = 7549; Match(EQUAL);
					State = 7550; _localctx.new_filegroup_name = id_();
					}
					break;
				case 248:
					{
					State = 7551; Match(248);
					}
					break;
				case 247:
					{
					State = 7552; Match(247);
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

	[RuleVersion(0)]
	public Filegroup_updatability_optionContext filegroup_updatability_option() {
		Filegroup_updatability_optionContext _localctx = new Filegroup_updatability_optionContext(Context, State);
		EnterRule(_localctx, 562, RULE_filegroup_updatability_option);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7557;
			_la = TokenStream.LA(1);
			if ( !((((_la - 532) & ~0x3f) == 0 && ((1L << (_la - 532)) & 29L) != 0)) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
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

	[RuleVersion(0)]
	public Database_optionspecContext database_optionspec() {
		Database_optionspecContext _localctx = new Database_optionspecContext(Context, State);
		EnterRule(_localctx, 564, RULE_database_optionspec);
		try {
			State = 7582;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,990,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7559; auto_option();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7560; change_tracking_option();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7561; containment_option();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 7562; cursor_option();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 7563; database_mirroring_option();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 7564; date_correlation_optimization_option();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 7565; db_encryption_option();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 7566; db_state_option();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 7567; db_update_option();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 7568; db_user_access_option();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 7569; delayed_durability_option();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 7570; external_access_option();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 7571; Match(354);
				State = 7572; database_filestream_option();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 7573; hadr_options();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 7574; mixed_page_allocation_option();
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 7575; parameterization_option();
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 7576; recovery_option();
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 7577; service_broker_option();
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 7578; snapshot_option();
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 7579; sql_option();
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 7580; target_recovery_time_option();
				}
				break;
			case 22:
				EnterOuterAlt(_localctx, 22);
				{
				State = 7581; termination();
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

	[RuleVersion(0)]
	public Auto_optionContext auto_option() {
		Auto_optionContext _localctx = new Auto_optionContext(Context, State);
		EnterRule(_localctx, 566, RULE_auto_option);
		int _la;
		try {
			State = 7601;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 242:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7584; Match(242);
				State = 7585; on_off();
				}
				break;
			case 243:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7586; Match(243);
				State = 7587; Match(118);
				}
				break;
			case 120:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7588; Match(120);
				State = 7593;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case 118:
					{
					State = 7592; Match(118);
					}
					break;
				case 391:
					{
					State = 7589; Match(391);
					State = 7590; Match(EQUAL);
					State = 7591; Match(120);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case 244:
				EnterOuterAlt(_localctx, 4);
				{
				State = 7595; Match(244);
				State = 7596; on_off();
				}
				break;
			case 245:
				EnterOuterAlt(_localctx, 5);
				{
				State = 7597; Match(245);
				State = 7598; on_off();
				}
				break;
			case 246:
				EnterOuterAlt(_localctx, 6);
				{
				State = 7599; Match(246);
				State = 7600;
				_la = TokenStream.LA(1);
				if ( !(_la==118 || _la==120) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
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

	[RuleVersion(0)]
	public Change_tracking_optionContext change_tracking_option() {
		Change_tracking_optionContext _localctx = new Change_tracking_optionContext(Context, State);
		EnterRule(_localctx, 568, RULE_change_tracking_option);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 7603; Match(270);
			State = 7604; Match(EQUAL);
			State = 7620;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 118:
				{
				State = 7605; Match(118);
				}
				break;
			case 120:
				{
				State = 7606; Match(120);
				State = 7617;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,994,Context);
				while ( _alt!=2 && _alt!=ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						State = 7607; change_tracking_option_list();
						State = 7612;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						while (_la==COMMA) {
							{
							State = 7608; Match(COMMA);
							State = 7609; change_tracking_option_list();
							}
							State = 7614;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
						}
						}
					}
					State = 7619;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,994,Context);
				}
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

	[RuleVersion(0)]
	public Change_tracking_option_listContext change_tracking_option_list() {
		Change_tracking_option_listContext _localctx = new Change_tracking_option_listContext(Context, State);
		EnterRule(_localctx, 570, RULE_change_tracking_option_list);
		int _la;
		try {
			State = 7628;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 241:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7622; Match(241);
				State = 7623; Match(EQUAL);
				State = 7624; on_off();
				}
				break;
			case 269:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7625; Match(269);
				State = 7626; Match(EQUAL);
				State = 7627;
				_la = TokenStream.LA(1);
				if ( !(_la==301 || _la==382 || _la==451) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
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

	[RuleVersion(0)]
	public Containment_optionContext containment_option() {
		Containment_optionContext _localctx = new Containment_optionContext(Context, State);
		EnterRule(_localctx, 572, RULE_containment_option);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7630; Match(CONTAINMENT);
			State = 7631; Match(EQUAL);
			State = 7632;
			_la = TokenStream.LA(1);
			if ( !(_la==811 || _la==825) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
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

	[RuleVersion(0)]
	public Cursor_optionContext cursor_option() {
		Cursor_optionContext _localctx = new Cursor_optionContext(Context, State);
		EnterRule(_localctx, 574, RULE_cursor_option);
		int _la;
		try {
			State = 7638;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 293:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7634; Match(293);
				State = 7635; on_off();
				}
				break;
			case 294:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7636; Match(294);
				State = 7637;
				_la = TokenStream.LA(1);
				if ( !(_la==371 || _la==420) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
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
}
