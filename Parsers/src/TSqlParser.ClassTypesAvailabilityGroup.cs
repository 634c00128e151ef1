#pragma warning disable 0162
#pragma warning disable 1591

using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	[RuleVersion(0)]
	public Class_typeContext class_type() {
		Class_typeContext _localctx = new Class_typeContext(Context, State);
		EnterRule(_localctx, 154, RULE_class_type);
		try {
			State = 2041;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,111,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2007; Match(OBJECT);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2008; Match(ASSEMBLY);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2009; Match(ASYMMETRIC);
				State = 2010; Match(KEY);
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2011; Match(AVAILABILITY);
				State = 2012; Match(GROUP);
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2013; Match(CERTIFICATE);
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 2014; Match(CONTRACT);
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 2015; Match(TYPE);
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 2016; Match(DATABASE);
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 2017; Match(ENDPOINT);
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 2018; Match(FULLTEXT);
				State = 2019; Match(CATALOG);
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 2020; Match(FULLTEXT);
				State = 2021; Match(STOPLIST);
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 2022; Match(MESSAGE);
				State = 2023; Match(TYPE);
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 2024; Match(REMOTE);
				State = 2025; Match(SERVICE);
				State = 2026; Match(BINDING);
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 2027; Match(ROLE);
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 2028; Match(ROUTE);
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 2029; Match(SCHEMA);
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 2030; Match(SEARCH);
				State = 2031; Match(PROPERTY);
				State = 2032; Match(LIST);
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 2033; Match(SERVER);
				State = 2034; Match(ROLE);
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 2035; Match(SERVICE);
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 2036; Match(SYMMETRIC);
				State = 2037; Match(KEY);
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 2038; Match(XML);
				State = 2039; Match(SCHEMA);
				State = 2040; Match(COLLECTION);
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
	public Class_type_for_sql_databaseContext class_type_for_sql_database() {
		Class_type_for_sql_databaseContext _localctx = new Class_type_for_sql_databaseContext(Context, State);
		EnterRule(_localctx, 156, RULE_class_type_for_sql_database);
		try {
			State = 2064;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,112,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2043; Match(OBJECT);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2044; Match(ASSEMBLY);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2045; Match(ASYMMETRIC);
				State = 2046; Match(KEY);
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2047; Match(CERTIFICATE);
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2048; Match(TYPE);
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 2049; Match(DATABASE);
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 2050; Match(FULLTEXT);
				State = 2051; Match(CATALOG);
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 2052; Match(FULLTEXT);
				State = 2053; Match(STOPLIST);
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 2054; Match(ROLE);
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 2055; Match(SCHEMA);
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 2056; Match(SEARCH);
				State = 2057; Match(PROPERTY);
				State = 2058; Match(LIST);
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 2059; Match(SYMMETRIC);
				State = 2060; Match(KEY);
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 2061; Match(XML);
				State = 2062; Match(SCHEMA);
				State = 2063; Match(COLLECTION);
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
	public Class_type_for_azure_dwContext class_type_for_azure_dw() {
		Class_type_for_azure_dwContext _localctx = new Class_type_for_azure_dwContext(Context, State);
		EnterRule(_localctx, 158, RULE_class_type_for_azure_dw);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2066;
			_la = TokenStream.LA(1);
			if ( !(_la==SCHEMA || _la==OBJECT) ) {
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
	public Class_type_for_parallel_dwContext class_type_for_parallel_dw() {
		Class_type_for_parallel_dwContext _localctx = new Class_type_for_parallel_dwContext(Context, State);
		EnterRule(_localctx, 160, RULE_class_type_for_parallel_dw);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2068;
			_la = TokenStream.LA(1);
			if ( !(_la==DATABASE || _la==SCHEMA || _la==OBJECT) ) {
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
	public Class_type_for_grantContext class_type_for_grant() {
		Class_type_for_grantContext _localctx = new Class_type_for_grantContext(Context, State);
		EnterRule(_localctx, 162, RULE_class_type_for_grant);
		int _la;
		try {
			State = 2161;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case APPLICATION:
				EnterOuterAlt(_localctx, 1);
				{
				State = 2070; Match(APPLICATION);
				State = 2071; Match(ROLE);
				}
				break;
			case ASSEMBLY:
				EnterOuterAlt(_localctx, 2);
				{
				State = 2072; Match(ASSEMBLY);
				}
				break;
			case ASYMMETRIC:
				EnterOuterAlt(_localctx, 3);
				{
				State = 2073; Match(ASYMMETRIC);
				State = 2074; Match(KEY);
				}
				break;
			case AUDIT:
				EnterOuterAlt(_localctx, 4);
				{
				State = 2075; Match(AUDIT);
				}
				break;
			case AVAILABILITY:
				EnterOuterAlt(_localctx, 5);
				{
				State = 2076; Match(AVAILABILITY);
				State = 2077; Match(GROUP);
				}
				break;
			case BROKER:
				EnterOuterAlt(_localctx, 6);
				{
				State = 2078; Match(BROKER);
				State = 2079; Match(PRIORITY);
				}
				break;
			case CERTIFICATE:
				EnterOuterAlt(_localctx, 7);
				{
				State = 2080; Match(CERTIFICATE);
				}
				break;
			case COLUMN:
				EnterOuterAlt(_localctx, 8);
				{
				State = 2081; Match(COLUMN);
				State = 2082;
				_la = TokenStream.LA(1);
				if ( !(_la==ENCRYPTION || _la==MASTER) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 2083; Match(KEY);
				}
				break;
			case CONTRACT:
				EnterOuterAlt(_localctx, 9);
				{
				State = 2084; Match(CONTRACT);
				}
				break;
			case CREDENTIAL:
				EnterOuterAlt(_localctx, 10);
				{
				State = 2085; Match(CREDENTIAL);
				}
				break;
			case CRYPTOGRAPHIC:
				EnterOuterAlt(_localctx, 11);
				{
				State = 2086; Match(CRYPTOGRAPHIC);
				State = 2087; Match(PROVIDER);
				}
				break;
			case DATABASE:
				EnterOuterAlt(_localctx, 12);
				{
				State = 2088; Match(DATABASE);
				State = 2102;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case DOUBLE_COLON:
					break;
				case AUDIT:
					{
					State = 2089; Match(AUDIT);
					State = 2090; Match(SPECIFICATION);
					}
					break;
				case ENCRYPTION:
					{
					State = 2091; Match(ENCRYPTION);
					State = 2092; Match(KEY);
					}
					break;
				case EVENT:
					{
					State = 2093; Match(EVENT);
					State = 2094; Match(SESSION);
					}
					break;
				case SCOPED:
					{
					State = 2095; Match(SCOPED);
					State = 2100;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case CREDENTIAL:
						{
						State = 2097; Match(CREDENTIAL);
						}
						break;
					case RESOURCE:
						{
						State = 2098; Match(RESOURCE);
						State = 2099; Match(GOVERNOR);
						}
						break;
					case CONFIGURATION:
						{
						State = 2096; Match(CONFIGURATION);
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				}
				}
				break;
			case ENDPOINT:
				EnterOuterAlt(_localctx, 13);
				{
				State = 2104; Match(ENDPOINT);
				}
				break;
			case EVENT:
				EnterOuterAlt(_localctx, 14);
				{
				State = 2105; Match(EVENT);
				State = 2106; Match(SESSION);
				}
				break;
			case NOTIFICATION:
				EnterOuterAlt(_localctx, 15);
				{
				State = 2107; Match(NOTIFICATION);
				State = 2108;
				_la = TokenStream.LA(1);
				if ( !(_la==DATABASE || _la==OBJECT || _la==SERVER) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case EXTERNAL:
				EnterOuterAlt(_localctx, 16);
				{
				State = 2109; Match(EXTERNAL);
				State = 2120;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case DATA:
					{
					State = 2110; Match(DATA);
					State = 2111; Match(SOURCE);
					}
					break;
				case FILE:
					{
					State = 2112; Match(FILE);
					State = 2113; Match(FORMAT);
					}
					break;
				case LIBRARY:
					{
					State = 2114; Match(LIBRARY);
					}
					break;
				case RESOURCE:
					{
					State = 2115; Match(RESOURCE);
					State = 2116; Match(POOL);
					}
					break;
				case TABLE:
					{
					State = 2117; Match(TABLE);
					}
					break;
				case CATALOG:
					{
					State = 2118; Match(CATALOG);
					}
					break;
				case STOPLIST:
					{
					State = 2119; Match(STOPLIST);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case LOGIN:
				EnterOuterAlt(_localctx, 17);
				{
				State = 2122; Match(LOGIN);
				}
				break;
			case MASTER:
				EnterOuterAlt(_localctx, 18);
				{
				State = 2123; Match(MASTER);
				State = 2124; Match(KEY);
				}
				break;
			case MESSAGE:
				EnterOuterAlt(_localctx, 19);
				{
				State = 2125; Match(MESSAGE);
				State = 2126; Match(TYPE);
				}
				break;
			case OBJECT:
				EnterOuterAlt(_localctx, 20);
				{
				State = 2127; Match(OBJECT);
				}
				break;
			case PARTITION:
				EnterOuterAlt(_localctx, 21);
				{
				State = 2128; Match(PARTITION);
				State = 2129;
				_la = TokenStream.LA(1);
				if ( !(_la==FUNCTION || _la==SCHEME) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case REMOTE:
				EnterOuterAlt(_localctx, 22);
				{
				State = 2130; Match(REMOTE);
				State = 2131; Match(SERVICE);
				State = 2132; Match(BINDING);
				}
				break;
			case RESOURCE:
				EnterOuterAlt(_localctx, 23);
				{
				State = 2133; Match(RESOURCE);
				State = 2134; Match(GOVERNOR);
				}
				break;
			case ROLE:
				EnterOuterAlt(_localctx, 24);
				{
				State = 2135; Match(ROLE);
				}
				break;
			case ROUTE:
				EnterOuterAlt(_localctx, 25);
				{
				State = 2136; Match(ROUTE);
				}
				break;
			case SCHEMA:
				EnterOuterAlt(_localctx, 26);
				{
				State = 2137; Match(SCHEMA);
				}
				break;
			case SEARCH:
				EnterOuterAlt(_localctx, 27);
				{
				State = 2138; Match(SEARCH);
				State = 2139; Match(PROPERTY);
				State = 2140; Match(LIST);
				}
				break;
			case SERVER:
				EnterOuterAlt(_localctx, 28);
				{
				State = 2141; Match(SERVER);
				State = 2147;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				case DOUBLE_COLON:
					break;
				case AUDIT:
					{
					State = 2142; Match(AUDIT);
					State = 2144;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==SPECIFICATION) {
						{
						State = 2143; Match(SPECIFICATION);
						}
					}

					}
					break;
				case ROLE:
					{
					State = 2146; Match(ROLE);
					}
					break;
				}
				}
				break;
			case SERVICE:
				EnterOuterAlt(_localctx, 29);
				{
				State = 2149; Match(SERVICE);
				}
				break;
			case SQL:
				EnterOuterAlt(_localctx, 30);
				{
				State = 2150; Match(SQL);
				State = 2151; Match(LOGIN);
				}
				break;
			case SYMMETRIC:
				EnterOuterAlt(_localctx, 31);
				{
				State = 2152; Match(SYMMETRIC);
				State = 2153; Match(KEY);
				}
				break;
			case TRIGGER:
				EnterOuterAlt(_localctx, 32);
				{
				State = 2154; Match(TRIGGER);
				State = 2155;
				_la = TokenStream.LA(1);
				if ( !(_la==DATABASE || _la==SERVER) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case TYPE:
				EnterOuterAlt(_localctx, 33);
				{
				State = 2156; Match(TYPE);
				}
				break;
			case USER:
				EnterOuterAlt(_localctx, 34);
				{
				State = 2157; Match(USER);
				}
				break;
			case XML:
				EnterOuterAlt(_localctx, 35);
				{
				State = 2158; Match(XML);
				State = 2159; Match(SCHEMA);
				State = 2160; Match(COLLECTION);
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
	public Drop_availability_groupContext drop_availability_group() {
		Drop_availability_groupContext _localctx = new Drop_availability_groupContext(Context, State);
		EnterRule(_localctx, 164, RULE_drop_availability_group);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2163; Match(DROP);
			State = 2164; Match(AVAILABILITY);
			State = 2165; Match(GROUP);
			State = 2166; _localctx.group_name = id_();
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
	public Alter_availability_groupContext alter_availability_group() {
		Alter_availability_groupContext _localctx = new Alter_availability_groupContext(Context, State);
		EnterRule(_localctx, 166, RULE_alter_availability_group);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2168; alter_availability_group_start();
			State = 2169; alter_availability_group_options();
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
	public Alter_availability_group_startContext alter_availability_group_start() {
		Alter_availability_group_startContext _localctx = new Alter_availability_group_startContext(Context, State);
		EnterRule(_localctx, 168, RULE_alter_availability_group_start);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2171; Match(ALTER);
			State = 2172; Match(AVAILABILITY);
			State = 2173; Match(GROUP);
			State = 2174; _localctx.group_name = id_();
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
