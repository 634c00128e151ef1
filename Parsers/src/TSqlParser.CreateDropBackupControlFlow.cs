/*
 * Parses several families of T-SQL statements with the ANTLR runtime: CREATE and DROP statements,
 * BACKUP statements, control-flow statements, statement blocks, and the BREAK and CONTINUE forms.
 * Each rule method builds a context node, registers it with EnterRule and sets State to an ATN
 * state. It then either asks Interpreter.AdaptivePredict which numbered alternative the upcoming
 * tokens fit and calls the matching sub-rule, or matches fixed tokens directly. A
 * RecognitionException is caught in each rule, stored on the context, reported and recovered from.
 * ExitRule runs in a finally block, so the parser's rule stack stays balanced even when parsing
 * fails.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 419
public partial class TSqlParser : Parser {

	/// <summary>
	/// Parses one CREATE-style statement by picking one of 48 sub-rules and descending into it; the
	/// returned CreateContext holds that sub-rule's node as its single child.
	/// </summary>
	[RuleVersion(0)]
	public CreateContext create() {
		// The new context takes the current Context as parent and the current State as invoking
		// state, which links it into the parse tree being built.
		CreateContext _localctx = new CreateContext(Context, State);
		// Rule index 16 and RULE_create identify this rule to listeners, the error strategy and
		// the prediction cache; both must match the rule's entry in the parser's tables.
		EnterRule(_localctx, 16, RULE_create);
		try {
			// State is set to the decision state before Sync, so error recovery and prediction
			// start from the right ATN location.
			State = 1360;
			ErrorHandler.Sync(this);
			// Decision 22 looks ahead as far as needed to pick an alternative from 1 to 48. If no
			// alternative fits, AdaptivePredict throws a NoViableAltException, which lands in the
			// catch block below, so the switch has no default case.
			switch ( Interpreter.AdaptivePredict(TokenStream,22,Context) ) {
			case 1:
				// EnterOuterAlt records which alternative was taken on the context before the
				// child rule runs, so the tree reports the chosen alternative number.
				EnterOuterAlt(_localctx, 1);
				{
				// Each alternative first sets State to its own ATN state and then calls the
				// sub-rule; the sub-rule reads this State as its invoking state, so changing the
				// order would give the child the wrong position.
				State = 1312; create_application_role();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1313; create_assembly();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1314; create_asymmetric_key();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1315; create_column_encryption_key();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1316; create_column_master_key();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1317; create_credential();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1318; create_cryptographic_provider();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1319; create_db_role();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1320; create_event_notification();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1321; create_external_library();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1322; create_external_resource_pool();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1323; create_fulltext_catalog();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1324; create_fulltext_stoplist();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1325; create_index();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 1326; create_columnstore_index();
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 1327; create_nonclustered_columnstore_index();
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 1328; create_login_azure_sql();
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 1329; create_login_pdw();
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 1330; create_login_sql_server();
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 1331; create_master_key_azure_sql();
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 1332; create_master_key_sql_server();
				}
				break;
			case 22:
				EnterOuterAlt(_localctx, 22);
				{
				State = 1333; create_remote_service_binding();
				}
				break;
			case 23:
				EnterOuterAlt(_localctx, 23);
				{
				State = 1334; create_resource_pool();
				}
				break;
			case 24:
				EnterOuterAlt(_localctx, 24);
				{
				State = 1335; create_route();
				}
				break;
			case 25:
				EnterOuterAlt(_localctx, 25);
				{
				State = 1336; create_rule();
				}
				break;
			case 26:
				EnterOuterAlt(_localctx, 26);
				{
				State = 1337; create_schema_azure_sql_dw_and_pdw();
				}
				break;
			case 27:
				EnterOuterAlt(_localctx, 27);
				{
				State = 1338; create_search_property_list();
				}
				break;
			case 28:
				EnterOuterAlt(_localctx, 28);
				{
				State = 1339; create_security_policy();
				}
				break;
			case 29:
				EnterOuterAlt(_localctx, 29);
				{
				State = 1340; create_sequence();
				}
				break;
			case 30:
				EnterOuterAlt(_localctx, 30);
				{
				State = 1341; create_server_audit();
				}
				break;
			case 31:
				EnterOuterAlt(_localctx, 31);
				{
				State = 1342; create_server_audit_specification();
				}
				break;
			case 32:
				EnterOuterAlt(_localctx, 32);
				{
				State = 1343; create_server_role();
				}
				break;
			case 33:
				EnterOuterAlt(_localctx, 33);
				{
				State = 1344; create_service();
				}
				break;
			case 34:
				EnterOuterAlt(_localctx, 34);
				{
				State = 1345; create_statistics();
				}
				break;
			case 35:
				EnterOuterAlt(_localctx, 35);
				{
				State = 1346; create_synonym();
				}
				break;
			case 36:
				EnterOuterAlt(_localctx, 36);
				{
				State = 1347; create_type();
				}
				break;
			case 37:
				EnterOuterAlt(_localctx, 37);
				{
				State = 1348; create_user();
				}
				break;
			case 38:
				EnterOuterAlt(_localctx, 38);
				{
				State = 1349; create_user_azure_sql_dw();
				}
				break;
			case 39:
				EnterOuterAlt(_localctx, 39);
				{
				State = 1350; create_workload_group();
				}
				break;
			case 40:
				EnterOuterAlt(_localctx, 40);
				{
				State = 1351; create_xml_index();
				}
				break;
			case 41:
				EnterOuterAlt(_localctx, 41);
				{
				State = 1352; create_xml_schema_collection();
				}
				break;
			case 42:
				EnterOuterAlt(_localctx, 42);
				{
				State = 1353; create_partition_function();
				}
				break;
			case 43:
				EnterOuterAlt(_localctx, 43);
				{
				State = 1354; create_partition_scheme();
				}
				break;
			case 44:
				EnterOuterAlt(_localctx, 44);
				{
				State = 1355; create_key();
				}
				break;
			case 45:
				EnterOuterAlt(_localctx, 45);
				{
				State = 1356; create_certificate();
				}
				break;
			case 46:
				EnterOuterAlt(_localctx, 46);
				{
				// Alternative 46 calls message_statement, not a create_-prefixed rule, so a
				// listener that handles CREATE statements must also handle this child type.
				State = 1357; message_statement();
				}
				break;
			case 47:
				EnterOuterAlt(_localctx, 47);
				{
				State = 1358; create_contract();
				}
				break;
			case 48:
				EnterOuterAlt(_localctx, 48);
				{
				State = 1359; create_queue();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// Storing the exception on the context lets tree walkers see that this node failed and
			// may have missing children.
			_localctx.exception = re;
			// ReportError sends the error to the registered error listeners; the default strategy
			// stays quiet if it is already recovering from an earlier error.
			ErrorHandler.ReportError(this, re);
			// Recover consumes tokens until one that can follow this rule, so parsing can go on
			// with the next statement.
			ErrorHandler.Recover(this, re);
		}
		finally {
			// In the finally block, ExitRule pops this rule off the context stack on success,
			// after a recovered error and on any other exception alike.
			ExitRule();
		}
		// The context is returned even after an error, so callers must check its exception field,
		// not assume a complete subtree.
		return _localctx;
	}

	/// <summary>
	/// Parses one DROP-style statement by choosing among 56 sub-rules, with the same prediction,
	/// error and exit handling as create.
	/// </summary>
	[RuleVersion(0)]
	public DropContext drop() {
		DropContext _localctx = new DropContext(Context, State);
		EnterRule(_localctx, 18, RULE_drop);
		try {
			State = 1418;
			ErrorHandler.Sync(this);
			// Decision 23 chooses alternatives 1 to 56. Each ATN state from 1362 to 1417 is tied
			// to one alternative in order, and these numbers must stay in step with the serialized
			// ATN.
			switch ( Interpreter.AdaptivePredict(TokenStream,23,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1362; drop_aggregate();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1363; drop_application_role();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1364; drop_assembly();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1365; drop_asymmetric_key();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1366; drop_availability_group();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1367; drop_broker_priority();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1368; drop_certificate();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1369; drop_column_encryption_key();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1370; drop_column_master_key();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1371; drop_contract();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1372; drop_credential();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1373; drop_cryptograhic_provider();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1374; drop_database_audit_specification();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1375; drop_database_encryption_key();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 1376; drop_database_scoped_credential();
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 1377; drop_db_role();
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 1378; drop_default();
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 1379; drop_endpoint();
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 1380; drop_event_notifications();
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 1381; drop_event_session();
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 1382; drop_external_data_source();
				}
				break;
			case 22:
				EnterOuterAlt(_localctx, 22);
				{
				State = 1383; drop_external_file_format();
				}
				break;
			case 23:
				EnterOuterAlt(_localctx, 23);
				{
				State = 1384; drop_external_library();
				}
				break;
			case 24:
				EnterOuterAlt(_localctx, 24);
				{
				State = 1385; drop_external_resource_pool();
				}
				break;
			case 25:
				EnterOuterAlt(_localctx, 25);
				{
				State = 1386; drop_external_table();
				}
				break;
			case 26:
				EnterOuterAlt(_localctx, 26);
				{
				State = 1387; drop_fulltext_catalog();
				}
				break;
			case 27:
				EnterOuterAlt(_localctx, 27);
				{
				State = 1388; drop_fulltext_index();
				}
				break;
			case 28:
				EnterOuterAlt(_localctx, 28);
				{
				State = 1389; drop_fulltext_stoplist();
				}
				break;
			case 29:
				EnterOuterAlt(_localctx, 29);
				{
				State = 1390; drop_index();
				}
				break;
			case 30:
				EnterOuterAlt(_localctx, 30);
				{
				State = 1391; drop_login();
				}
				break;
			case 31:
				EnterOuterAlt(_localctx, 31);
				{
				State = 1392; drop_master_key();
				}
				break;
			case 32:
				EnterOuterAlt(_localctx, 32);
				{
				State = 1393; drop_message_type();
				}
				break;
			case 33:
				EnterOuterAlt(_localctx, 33);
				{
				State = 1394; drop_partition_function();
				}
				break;
			case 34:
				EnterOuterAlt(_localctx, 34);
				{
				State = 1395; drop_partition_scheme();
				}
				break;
			case 35:
				EnterOuterAlt(_localctx, 35);
				{
				State = 1396; drop_queue();
				}
				break;
			case 36:
				EnterOuterAlt(_localctx, 36);
				{
				State = 1397; drop_remote_service_binding();
				}
				break;
			case 37:
				EnterOuterAlt(_localctx, 37);
				{
				State = 1398; drop_resource_pool();
				}
				break;
			case 38:
				EnterOuterAlt(_localctx, 38);
				{
				State = 1399; drop_route();
				}
				break;
			case 39:
				EnterOuterAlt(_localctx, 39);
				{
				State = 1400; drop_rule();
				}
				break;
			case 40:
				EnterOuterAlt(_localctx, 40);
				{
				State = 1401; drop_search_property_list();
				}
				break;
			case 41:
				EnterOuterAlt(_localctx, 41);
				{
				State = 1402; drop_security_policy();
				}
				break;
			case 42:
				EnterOuterAlt(_localctx, 42);
				{
				State = 1403; drop_sequence();
				}
				break;
			case 43:
				EnterOuterAlt(_localctx, 43);
				{
				State = 1404; drop_server_audit();
				}
				break;
			case 44:
				EnterOuterAlt(_localctx, 44);
				{
				State = 1405; drop_server_audit_specification();
				}
				break;
			case 45:
				EnterOuterAlt(_localctx, 45);
				{
				State = 1406; drop_server_role();
				}
				break;
			case 46:
				EnterOuterAlt(_localctx, 46);
				{
				State = 1407; drop_service();
				}
				break;
			case 47:
				EnterOuterAlt(_localctx, 47);
				{
				State = 1408; drop_signature();
				}
				break;
			case 48:
				EnterOuterAlt(_localctx, 48);
				{
				State = 1409; drop_statistics();
				}
				break;
			case 49:
				EnterOuterAlt(_localctx, 49);
				{
				State = 1410; drop_statistics_name_azure_dw_and_pdw();
				}
				break;
			case 50:
				EnterOuterAlt(_localctx, 50);
				{
				State = 1411; drop_symmetric_key();
				}
				break;
			case 51:
				EnterOuterAlt(_localctx, 51);
				{
				State = 1412; drop_synonym();
				}
				break;
			case 52:
				EnterOuterAlt(_localctx, 52);
				{
				State = 1413; drop_trigger();
				}
				break;
			case 53:
				EnterOuterAlt(_localctx, 53);
				{
				State = 1414; drop_type();
				}
				break;
			case 54:
				EnterOuterAlt(_localctx, 54);
				{
				State = 1415; drop_user();
				}
				break;
			case 55:
				EnterOuterAlt(_localctx, 55);
				{
				State = 1416; drop_workload_group();
				}
				break;
			case 56:
				EnterOuterAlt(_localctx, 56);
				{
				State = 1417; drop_xml_schema_collection();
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

	/// <summary>
	/// Parses one of five BACKUP statement forms; rule index 20 and decision 24 follow the same
	/// pattern as create and drop.
	/// </summary>
	[RuleVersion(0)]
	public Backup_statementContext backup_statement() {
		Backup_statementContext _localctx = new Backup_statementContext(Context, State);
		EnterRule(_localctx, 20, RULE_backup_statement);
		try {
			State = 1425;
			ErrorHandler.Sync(this);
			// Decision 24 picks among the database, log, certificate, master key and service
			// master key forms; any other input throws and falls to the catch block.
			switch ( Interpreter.AdaptivePredict(TokenStream,24,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1420; backup_database();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1421; backup_log();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1422; backup_certificate();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1423; backup_master_key();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1424; backup_service_master_key();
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

	/// <summary>
	/// Parses one control-flow statement. Unlike the rules above, it replaces its context with a
	/// labeled subclass chosen by alternative, so listeners get per-label enter and exit callbacks.
	/// </summary>
	[RuleVersion(0)]
	public Cfl_statementContext cfl_statement() {
		Cfl_statementContext _localctx = new Cfl_statementContext(Context, State);
		EnterRule(_localctx, 22, RULE_cfl_statement);
		try {
			State = 1439;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,25,Context) ) {
			case 1:
				// A labeled context is built from the generic one, copying its parent and invoking
				// state, and it must replace _localctx before EnterOuterAlt so the tree holds the
				// labeled node. The four labels are shared: IgnoreContext covers break, continue
				// and goto; StatementContext covers return, throw, waitfor, print and raiseerror.
				_localctx = new BeginEndContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 1427; block_statement();
				}
				break;
			case 2:
				_localctx = new IgnoreContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 1428; break_statement();
				}
				break;
			case 3:
				_localctx = new IgnoreContext(_localctx);
				EnterOuterAlt(_localctx, 3);
				{
				State = 1429; continue_statement();
				}
				break;
			case 4:
				_localctx = new IgnoreContext(_localctx);
				EnterOuterAlt(_localctx, 4);
				{
				State = 1430; goto_statement();
				}
				break;
			case 5:
				_localctx = new ConditionContext(_localctx);
				EnterOuterAlt(_localctx, 5);
				{
				// Alternative 5 wraps if_statement in a ConditionContext. A listener for this
				// label sees only the if form, while other labels group several statement kinds
				// and need the child's type to tell them apart.
				State = 1431; if_statement();
				}
				break;
			case 6:
				_localctx = new StatementContext(_localctx);
				EnterOuterAlt(_localctx, 6);
				{
				State = 1432; return_statement();
				}
				break;
			case 7:
				_localctx = new StatementContext(_localctx);
				EnterOuterAlt(_localctx, 7);
				{
				State = 1433; throw_statement();
				}
				break;
			case 8:
				_localctx = new TryCatchContext(_localctx);
				EnterOuterAlt(_localctx, 8);
				{
				State = 1434; try_catch_statement();
				}
				break;
			case 9:
				_localctx = new StatementContext(_localctx);
				EnterOuterAlt(_localctx, 9);
				{
				State = 1435; waitfor_statement();
				}
				break;
			case 10:
				_localctx = new LoopContext(_localctx);
				EnterOuterAlt(_localctx, 10);
				{
				State = 1436; while_statement();
				}
				break;
			case 11:
				_localctx = new StatementContext(_localctx);
				EnterOuterAlt(_localctx, 11);
				{
				State = 1437; print_statement();
				}
				break;
			case 12:
				_localctx = new StatementContext(_localctx);
				EnterOuterAlt(_localctx, 12);
				{
				State = 1438; raiseerror_statement();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// Here _localctx may already be the labeled subclass, so the exception is recorded on
			// the node that ends up in the tree.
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
	/// Parses a block: an opening token, an optional semicolon, zero or more sql_clauses, a closing
	/// token, and another optional semicolon.
	/// </summary>
	[RuleVersion(0)]
	public Block_statementContext block_statement() {
		Block_statementContext _localctx = new Block_statementContext(Context, State);
		EnterRule(_localctx, 24, RULE_block_statement);
		// _alt holds the loop's latest prediction: 1 means parse another sql_clauses, 2 means
		// leave the loop.
		int _alt;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Match consumes the expected opening token or hands the mismatch to the error
			// strategy, which may recover inline or throw into the catch block.
			State = 1441; Match(T__13);
			State = 1443;
			ErrorHandler.Sync(this);
			// Decision 26 returns 1 only when a semicolon should be taken here. Any other result
			// skips the switch, so the semicolon is optional.
			switch ( Interpreter.AdaptivePredict(TokenStream,26,Context) ) {
			case 1:
				{
				State = 1442; Match(SEMI);
				}
				break;
			}
			State = 1448;
			ErrorHandler.Sync(this);
			// The first prediction is made before the loop, so a block with no clauses never calls
			// sql_clauses; a prediction of 2 right away goes straight to the closing token.
			_alt = Interpreter.AdaptivePredict(TokenStream,27,Context);
			// The loop also stops on INVALID_ALT_NUMBER. With two clauses before the closing
			// token, predictions come out 1, 1, then 2, so sql_clauses runs twice.
			while ( _alt!=2 && _alt!=ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					{
					State = 1445; sql_clauses();
					}
					}
				}
				// State is reset to the loop-back state and synced before each new prediction, so
				// decision 27 always starts from the same ATN point.
				State = 1450;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,27,Context);
			}
			// The closing token is matched only after the loop has exited, so a mismatch here
			// triggers the error strategy for this rule.
			State = 1451; Match(T__64);
			State = 1453;
			ErrorHandler.Sync(this);
			// Decision 28 decides whether a trailing semicolon belongs to this block rather than
			// to whatever follows it.
			switch ( Interpreter.AdaptivePredict(TokenStream,28,Context) ) {
			case 1:
				{
				State = 1452; Match(SEMI);
				}
				break;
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
	/// Parses a single keyword token followed by an optional semicolon; the context has no sub-rule
	/// children.
	/// </summary>
	[RuleVersion(0)]
	public Break_statementContext break_statement() {
		Break_statementContext _localctx = new Break_statementContext(Context, State);
		EnterRule(_localctx, 26, RULE_break_statement);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// If the keyword token is not next, Match hands the mismatch to the error strategy,
			// which may recover or throw into the catch block.
			State = 1455; Match(T__15);
			State = 1457;
			ErrorHandler.Sync(this);
			// Decision 29 takes the semicolon only when prediction returns 1. Otherwise the rule
			// ends after the keyword and leaves the semicolon for the caller.
			switch ( Interpreter.AdaptivePredict(TokenStream,29,Context) ) {
			case 1:
				{
				State = 1456; Match(SEMI);
				}
				break;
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
	/// Same shape as break_statement, but with its own keyword token, rule index 28 and decision
	/// 30.
	/// </summary>
	[RuleVersion(0)]
	public Continue_statementContext continue_statement() {
		Continue_statementContext _localctx = new Continue_statementContext(Context, State);
		EnterRule(_localctx, 28, RULE_continue_statement);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1459; Match(T__36);
			State = 1461;
			ErrorHandler.Sync(this);
			// Prediction, not a plain next-token check, decides whether the semicolon belongs
			// here, so a semicolon that later input needs is not consumed.
			switch ( Interpreter.AdaptivePredict(TokenStream,30,Context) ) {
			case 1:
				{
				State = 1460; Match(SEMI);
				}
				break;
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
