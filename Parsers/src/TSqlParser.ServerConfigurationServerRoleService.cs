using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class Alter_server_configurationContext : ParserRuleContext {
		public Alter_server_configurationContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_alter_server_configuration; } }
	}

	[RuleVersion(0)]
	public Alter_server_configurationContext alter_server_configuration() {
		Alter_server_configurationContext _localctx = new Alter_server_configurationContext(Context, State);
		EnterRule(_localctx, 394, RULE_alter_server_configuration);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 5184;
			Match(ALTER);
			State = 5185;
			Match(SERVER);
			State = 5186;
			Match(CONFIGURATION);
			State = 5187;
			Match(SET);
			State = 5293;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case PROCESS:
				{
				State = 5188;
				Match(PROCESS);
				State = 5189;
				Match(AFFINITY);
				State = 5225;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case CPU:
					{
					State = 5190;
					Match(CPU);
					State = 5191;
					Match(EQUAL);
					State = 5207;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case AUTO:
						{
						State = 5192;
						Match(AUTO);
						}
						break;
					case DECIMAL:
					case COMMA:
						{
						State = 5203;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						do {
							{
							State = 5203;
							ErrorHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(TokenStream,SECONDS,Context) ) {
							case 1:
								{
								State = 5194;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5193;
									Match(COMMA);
									}
								}

								State = 5196;
								Match(DECIMAL);
								}
								break;
							case 2:
								{
								State = 5198;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5197;
									Match(COMMA);
									}
								}

								State = 5200;
								Match(DECIMAL);
								State = 5201;
								Match(TO);
								State = 5202;
								Match(DECIMAL);
								}
								break;
							}
							}
							State = 5205;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
						} while ( _la==DECIMAL || _la==COMMA );
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				case ALL:
					{
					State = 5209;
					Match(ALL);
					State = 5210;
					Match(EQUAL);
					State = 5221;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					do {
						{
						State = 5221;
						ErrorHandler.Sync(this);
						switch ( Interpreter.AdaptivePredict(TokenStream,SEEDING_MODE,Context) ) {
						case 1:
							{
							State = 5212;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 5211;
								Match(COMMA);
								}
							}

							State = 5214;
							Match(DECIMAL);
							}
							break;
						case 2:
							{
							State = 5216;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 5215;
								Match(COMMA);
								}
							}

							State = 5218;
							Match(DECIMAL);
							State = 5219;
							Match(TO);
							State = 5220;
							Match(DECIMAL);
							}
							break;
						}
						}
						State = 5223;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					} while ( _la==DECIMAL || _la==COMMA );
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case DIAGNOSTICS:
				{
				State = 5227;
				Match(DIAGNOSTICS);
				State = 5228;
				Match(LOG);
				State = 5244;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case ON:
					{
					State = 5229;
					Match(ON);
					}
					break;
				case OFF:
					{
					State = 5230;
					Match(OFF);
					}
					break;
				case PATH:
					{
					State = 5231;
					Match(PATH);
					State = 5232;
					Match(EQUAL);
					State = 5233;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case MAX_SIZE:
					{
					State = 5234;
					Match(MAX_SIZE);
					State = 5235;
					Match(EQUAL);
					State = 5239;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case NULL_:
						{
						State = 5238;
						Match(NULL_);
						}
						break;
					case DECIMAL:
						{
						State = 5236;
						Match(DECIMAL);
						State = 5237;
						Match(MB);
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				case FILE_SIZE:
					{
					State = 5241;
					Match(FILE_SIZE);
					State = 5242;
					Match(EQUAL);
					State = 5243;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==DECIMAL) ) {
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
				break;
			case FAILOVER:
				{
				State = 5246;
				Match(FAILOVER);
				State = 5247;
				Match(CLUSTER);
				State = 5248;
				Match(PROPERTY);
				State = 5266;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case VERBOSELOGGING:
					{
					State = 5249;
					Match(VERBOSELOGGING);
					State = 5250;
					Match(EQUAL);
					State = 5251;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case SQLDUMPERFLAGS:
					{
					State = 5252;
					Match(SQLDUMPERFLAGS);
					State = 5253;
					Match(EQUAL);
					State = 5254;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case SQLDUMPERPATH:
					{
					State = 5255;
					Match(SQLDUMPERPATH);
					State = 5256;
					Match(EQUAL);
					State = 5257;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case SQLDUMPERTIMEOUT:
					{
					State = 5258;
					Match(SQLDUMPERTIMEOUT);
					State = 5259;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case FAILURECONDITIONLEVEL:
					{
					State = 5260;
					Match(FAILURECONDITIONLEVEL);
					State = 5261;
					Match(EQUAL);
					State = 5262;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==STRING) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				case HEALTHCHECKTIMEOUT:
					{
					State = 5263;
					Match(HEALTHCHECKTIMEOUT);
					State = 5264;
					Match(EQUAL);
					State = 5265;
					_la = TokenStream.LA(1);
					if ( !(_la==NULL_ || _la==DECIMAL) ) {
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
				break;
			case EXTERNAL:
				{
				State = 5268;
				Match(EXTERNAL);
				State = 5269;
				Match(CLUSTER);
				State = 5270;
				Match(CONTEXT);
				State = 5271;
				Match(EQUAL);
				State = 5272;
				_la = TokenStream.LA(1);
				if ( !(_la==LOCAL || _la==STRING) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case BUFFER:
				{
				State = 5273;
				Match(BUFFER);
				State = 5274;
				Match(POOL);
				State = 5275;
				Match(EXTENSION);
				State = 5288;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case ON:
					{
					State = 5276;
					Match(ON);
					State = 5277;
					Match(LR_BRACKET);
					State = 5278;
					Match(FILENAME);
					State = 5279;
					Match(EQUAL);
					State = 5280;
					Match(STRING);
					State = 5281;
					Match(COMMA);
					State = 5282;
					Match(SIZE);
					State = 5283;
					Match(EQUAL);
					State = 5284;
					Match(DECIMAL);
					State = 5285;
					_la = TokenStream.LA(1);
					if ( !(_la==GB || _la==KB || _la==MB) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5286;
					Match(RR_BRACKET);
					}
					break;
				case OFF:
					{
					State = 5287;
					Match(OFF);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case SET:
				{
				State = 5290;
				Match(SET);
				State = 5291;
				Match(SOFTNUMA);
				State = 5292;
				_la = TokenStream.LA(1);
				if ( !(_la==ON || _la==OFF) ) {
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

	public partial class Alter_server_roleContext : ParserRuleContext {
		public IdContext server_role_name;
		public IdContext new_server_role_name;
		public IdContext server_principal;
		public IdContext login;
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Alter_server_roleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_server_role; } }
	}

	[RuleVersion(0)]
	public Alter_server_roleContext alter_server_role() {
		Alter_server_roleContext _localctx = new Alter_server_roleContext(Context, State);
		EnterRule(_localctx, 396, RULE_alter_server_role);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 5295;
			Match(ALTER);
			State = 5296;
			Match(SERVER);
			State = 5297;
			Match(ROLE);
			State = 5298;
			_localctx.server_role_name = id_();
			State = 5306;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case ADD:
			case DROP:
				{
				State = 5299;
				_la = TokenStream.LA(1);
				if ( !(_la==ADD || _la==DROP) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 5300;
				Match(MEMBER);
				State = 5301;
				_localctx.server_principal = id_();
				}
				break;
			case WITH:
				{
				State = 5302;
				Match(WITH);
				State = 5303;
				Match(NAME);
				State = 5304;
				Match(EQUAL);
				State = 5305;
				_localctx.new_server_role_name = id_();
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

	public partial class Create_server_roleContext : ParserRuleContext {
		public IdContext server_role;
		public IdContext server_principal;
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Create_server_roleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_server_role; } }
	}

	[RuleVersion(0)]
	public Create_server_roleContext create_server_role() {
		Create_server_roleContext _localctx = new Create_server_roleContext(Context, State);
		EnterRule(_localctx, 398, RULE_create_server_role);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 5308;
			Match(CREATE);
			State = 5309;
			Match(SERVER);
			State = 5310;
			Match(ROLE);
			State = 5311;
			_localctx.server_role = id_();
			State = 5314;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 5312;
				Match(AUTHORIZATION);
				State = 5313;
				_localctx.server_principal = id_();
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

	public partial class Alter_server_role_pdwContext : ParserRuleContext {
		public IdContext server_role_name;
		public IdContext login;
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Alter_server_role_pdwContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_server_role_pdw; } }
	}

	[RuleVersion(0)]
	public Alter_server_role_pdwContext alter_server_role_pdw() {
		Alter_server_role_pdwContext _localctx = new Alter_server_role_pdwContext(Context, State);
		EnterRule(_localctx, 400, RULE_alter_server_role_pdw);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 5316;
			Match(ALTER);
			State = 5317;
			Match(SERVER);
			State = 5318;
			Match(ROLE);
			State = 5319;
			_localctx.server_role_name = id_();
			State = 5320;
			_la = TokenStream.LA(1);
			if ( !(_la==ADD || _la==DROP) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 5321;
			Match(MEMBER);
			State = 5322;
			_localctx.login = id_();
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

	public partial class Alter_serviceContext : ParserRuleContext {
		public IdContext modified_service_name;
		public IdContext schema_name;
		public IdContext queue_name;
		public IdContext modified_contract_name;
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Alter_serviceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_service; } }
	}

	[RuleVersion(0)]
	public Alter_serviceContext alter_service() {
		Alter_serviceContext _localctx = new Alter_serviceContext(Context, State);
		EnterRule(_localctx, 402, RULE_alter_service);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 5324;
			Match(ALTER);
			State = 5325;
			Match(SERVICE);
			State = 5326;
			_localctx.modified_service_name = id_();
			State = 5334;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ON) {
				{
				State = 5327;
				Match(ON);
				State = 5328;
				Match(QUEUE);
				State = 5329;
				_localctx.schema_name = id_();
				State = 5330;
				Match(DOT);
				State = 5332;
				_localctx.queue_name = id_();
				}
			}

			State = 5343;
			ErrorHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(TokenStream,SIMPLE,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					State = 5337;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 5336;
						Match(COMMA);
						}
					}

					State = 5339;
					_la = TokenStream.LA(1);
					if ( !(_la==ADD || _la==DROP) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5340;
					_localctx.modified_contract_name = id_();
					}
				}
				State = 5345;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,SIMPLE,Context);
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
