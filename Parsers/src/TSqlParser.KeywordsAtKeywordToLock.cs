using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Interlocked = System.Threading.Interlocked;
using IToken = Antlr4.Runtime.IToken;
using Antlr4.Runtime.Tree;
using Hashtable = System.Collections.Hashtable;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class KeywordContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AT_KEYWORD() { return GetToken(TSqlParser.AT_KEYWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUDIT() { return GetToken(TSqlParser.AUDIT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUDIT_GUID() { return GetToken(TSqlParser.AUDIT_GUID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO() { return GetToken(TSqlParser.AUTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_CLEANUP() { return GetToken(TSqlParser.AUTO_CLEANUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_CLOSE() { return GetToken(TSqlParser.AUTO_CLOSE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_CREATE_STATISTICS() { return GetToken(TSqlParser.AUTO_CREATE_STATISTICS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_SHRINK() { return GetToken(TSqlParser.AUTO_SHRINK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_UPDATE_STATISTICS() { return GetToken(TSqlParser.AUTO_UPDATE_STATISTICS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTO_UPDATE_STATISTICS_ASYNC() { return GetToken(TSqlParser.AUTO_UPDATE_STATISTICS_ASYNC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AVAILABILITY() { return GetToken(TSqlParser.AVAILABILITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AVG() { return GetToken(TSqlParser.AVG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BACKUP_PRIORITY() { return GetToken(TSqlParser.BACKUP_PRIORITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BEGIN_DIALOG() { return GetToken(TSqlParser.BEGIN_DIALOG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BIGINT() { return GetToken(TSqlParser.BIGINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY_BASE64() { return GetToken(TSqlParser.BINARY_BASE64, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY_CHECKSUM() { return GetToken(TSqlParser.BINARY_CHECKSUM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINDING() { return GetToken(TSqlParser.BINDING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BLOB_STORAGE() { return GetToken(TSqlParser.BLOB_STORAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BROKER() { return GetToken(TSqlParser.BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BROKER_INSTANCE() { return GetToken(TSqlParser.BROKER_INSTANCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BULK_LOGGED() { return GetToken(TSqlParser.BULK_LOGGED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CALLER() { return GetToken(TSqlParser.CALLER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CAP_CPU_PERCENT() { return GetToken(TSqlParser.CAP_CPU_PERCENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CAST() { return GetToken(TSqlParser.CAST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CATALOG() { return GetToken(TSqlParser.CATALOG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CATCH() { return GetToken(TSqlParser.CATCH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHANGE_RETENTION() { return GetToken(TSqlParser.CHANGE_RETENTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHANGE_TRACKING() { return GetToken(TSqlParser.CHANGE_TRACKING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKSUM() { return GetToken(TSqlParser.CHECKSUM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKSUM_AGG() { return GetToken(TSqlParser.CHECKSUM_AGG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CLEANUP() { return GetToken(TSqlParser.CLEANUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLLECTION() { return GetToken(TSqlParser.COLLECTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLUMN_MASTER_KEY() { return GetToken(TSqlParser.COLUMN_MASTER_KEY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMITTED() { return GetToken(TSqlParser.COMMITTED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMPATIBILITY_LEVEL() { return GetToken(TSqlParser.COMPATIBILITY_LEVEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONCAT() { return GetToken(TSqlParser.CONCAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONCAT_NULL_YIELDS_NULL() { return GetToken(TSqlParser.CONCAT_NULL_YIELDS_NULL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONTENT() { return GetToken(TSqlParser.CONTENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONTROL() { return GetToken(TSqlParser.CONTROL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COOKIE() { return GetToken(TSqlParser.COOKIE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COUNT() { return GetToken(TSqlParser.COUNT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COPY() { return GetToken(TSqlParser.COPY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COUNT_BIG() { return GetToken(TSqlParser.COUNT_BIG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COUNTER() { return GetToken(TSqlParser.COUNTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CPU() { return GetToken(TSqlParser.CPU, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE_NEW() { return GetToken(TSqlParser.CREATE_NEW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATION_DISPOSITION() { return GetToken(TSqlParser.CREATION_DISPOSITION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREDENTIAL() { return GetToken(TSqlParser.CREDENTIAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CRYPTOGRAPHIC() { return GetToken(TSqlParser.CRYPTOGRAPHIC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURSOR_CLOSE_ON_COMMIT() { return GetToken(TSqlParser.CURSOR_CLOSE_ON_COMMIT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURSOR_DEFAULT() { return GetToken(TSqlParser.CURSOR_DEFAULT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURSOR() { return GetToken(TSqlParser.CURSOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATA() { return GetToken(TSqlParser.DATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEFIRST() { return GetToken(TSqlParser.DATEFIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATE_CORRELATION_OPTIMIZATION() { return GetToken(TSqlParser.DATE_CORRELATION_OPTIMIZATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEADD() { return GetToken(TSqlParser.DATEADD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEDIFF() { return GetToken(TSqlParser.DATEDIFF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATENAME() { return GetToken(TSqlParser.DATENAME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEPART() { return GetToken(TSqlParser.DATEPART, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DAYOFYEAR() { return GetToken(TSqlParser.DAYOFYEAR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DAY() { return GetToken(TSqlParser.DAY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DAYS() { return GetToken(TSqlParser.DAYS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DB_CHAINING() { return GetToken(TSqlParser.DB_CHAINING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DB_FAILOVER() { return GetToken(TSqlParser.DB_FAILOVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECRYPTION() { return GetToken(TSqlParser.DECRYPTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_DOUBLE_QUOTE() { return GetToken(TSqlParser.DEFAULT_DOUBLE_QUOTE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_FULLTEXT_LANGUAGE() { return GetToken(TSqlParser.DEFAULT_FULLTEXT_LANGUAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_LANGUAGE() { return GetToken(TSqlParser.DEFAULT_LANGUAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELAY() { return GetToken(TSqlParser.DELAY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELAYED_DURABILITY() { return GetToken(TSqlParser.DELAYED_DURABILITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELETED() { return GetToken(TSqlParser.DELETED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DENSE_RANK() { return GetToken(TSqlParser.DENSE_RANK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEPENDENTS() { return GetToken(TSqlParser.DEPENDENTS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DES() { return GetToken(TSqlParser.DES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DESCRIPTION() { return GetToken(TSqlParser.DESCRIPTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DESX() { return GetToken(TSqlParser.DESX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DHCP() { return GetToken(TSqlParser.DHCP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DIALOG() { return GetToken(TSqlParser.DIALOG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DIRECTORY_NAME() { return GetToken(TSqlParser.DIRECTORY_NAME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLE() { return GetToken(TSqlParser.DISABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLE_BROKER() { return GetToken(TSqlParser.DISABLE_BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLED() { return GetToken(TSqlParser.DISABLED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISK_DRIVE() { return GetToken(TSqlParser.DISK_DRIVE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOCUMENT() { return GetToken(TSqlParser.DOCUMENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DYNAMIC() { return GetToken(TSqlParser.DYNAMIC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ELEMENTS() { return GetToken(TSqlParser.ELEMENTS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EMERGENCY() { return GetToken(TSqlParser.EMERGENCY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EMPTY() { return GetToken(TSqlParser.EMPTY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENABLE() { return GetToken(TSqlParser.ENABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENABLE_BROKER() { return GetToken(TSqlParser.ENABLE_BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTED_VALUE() { return GetToken(TSqlParser.ENCRYPTED_VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENDPOINT_URL() { return GetToken(TSqlParser.ENDPOINT_URL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ERROR_BROKER_CONVERSATIONS() { return GetToken(TSqlParser.ERROR_BROKER_CONVERSATIONS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXCLUSIVE() { return GetToken(TSqlParser.EXCLUSIVE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXECUTABLE() { return GetToken(TSqlParser.EXECUTABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXIST() { return GetToken(TSqlParser.EXIST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXPAND() { return GetToken(TSqlParser.EXPAND, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXPIRY_DATE() { return GetToken(TSqlParser.EXPIRY_DATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXPLICIT() { return GetToken(TSqlParser.EXPLICIT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAIL_OPERATION() { return GetToken(TSqlParser.FAIL_OPERATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAILOVER_MODE() { return GetToken(TSqlParser.FAILOVER_MODE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAILURE() { return GetToken(TSqlParser.FAILURE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAILURE_CONDITION_LEVEL() { return GetToken(TSqlParser.FAILURE_CONDITION_LEVEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAST() { return GetToken(TSqlParser.FAST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FAST_FORWARD() { return GetToken(TSqlParser.FAST_FORWARD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILEGROUP() { return GetToken(TSqlParser.FILEGROUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILEGROWTH() { return GetToken(TSqlParser.FILEGROWTH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILEPATH() { return GetToken(TSqlParser.FILEPATH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILESTREAM() { return GetToken(TSqlParser.FILESTREAM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILLFACTOR() { return GetToken(TSqlParser.FILLFACTOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FILTER() { return GetToken(TSqlParser.FILTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FIRST() { return GetToken(TSqlParser.FIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FIRST_VALUE() { return GetToken(TSqlParser.FIRST_VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOLLOWING() { return GetToken(TSqlParser.FOLLOWING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCE() { return GetToken(TSqlParser.FORCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCE_FAILOVER_ALLOW_DATA_LOSS() { return GetToken(TSqlParser.FORCE_FAILOVER_ALLOW_DATA_LOSS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCED() { return GetToken(TSqlParser.FORCED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORMAT() { return GetToken(TSqlParser.FORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORWARD_ONLY() { return GetToken(TSqlParser.FORWARD_ONLY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FULLSCAN() { return GetToken(TSqlParser.FULLSCAN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GB() { return GetToken(TSqlParser.GB, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GETDATE() { return GetToken(TSqlParser.GETDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GETUTCDATE() { return GetToken(TSqlParser.GETUTCDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GLOBAL() { return GetToken(TSqlParser.GLOBAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GO_BATCH() { return GetToken(TSqlParser.GO_BATCH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GENERATED() { return GetToken(TSqlParser.GENERATED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GROUP_MAX_REQUESTS() { return GetToken(TSqlParser.GROUP_MAX_REQUESTS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GROUPING() { return GetToken(TSqlParser.GROUPING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GROUPING_ID() { return GetToken(TSqlParser.GROUPING_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HADR() { return GetToken(TSqlParser.HADR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HASH() { return GetToken(TSqlParser.HASH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HEALTH_CHECK_TIMEOUT() { return GetToken(TSqlParser.HEALTH_CHECK_TIMEOUT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HIGH() { return GetToken(TSqlParser.HIGH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HONOR_BROKER_PRIORITY() { return GetToken(TSqlParser.HONOR_BROKER_PRIORITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HOURS() { return GetToken(TSqlParser.HOURS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HOUR() { return GetToken(TSqlParser.HOUR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IDENTITY() { return GetToken(TSqlParser.IDENTITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IDENTITY_VALUE() { return GetToken(TSqlParser.IDENTITY_VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IGNORE_NONCLUSTERED_COLUMNSTORE_INDEX() { return GetToken(TSqlParser.IGNORE_NONCLUSTERED_COLUMNSTORE_INDEX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IMMEDIATE() { return GetToken(TSqlParser.IMMEDIATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IMPERSONATE() { return GetToken(TSqlParser.IMPERSONATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IMPORTANCE() { return GetToken(TSqlParser.IMPORTANCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INCLUDE_NULL_VALUES() { return GetToken(TSqlParser.INCLUDE_NULL_VALUES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INCREMENTAL() { return GetToken(TSqlParser.INCREMENTAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INITIATOR() { return GetToken(TSqlParser.INITIATOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INPUT() { return GetToken(TSqlParser.INPUT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSENSITIVE() { return GetToken(TSqlParser.INSENSITIVE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSERTED() { return GetToken(TSqlParser.INSERTED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INT() { return GetToken(TSqlParser.INT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IP() { return GetToken(TSqlParser.IP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ISOLATION() { return GetToken(TSqlParser.ISOLATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode JOB() { return GetToken(TSqlParser.JOB, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode JSON() { return GetToken(TSqlParser.JSON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KB() { return GetToken(TSqlParser.KB, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEEP() { return GetToken(TSqlParser.KEEP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEEPFIXED() { return GetToken(TSqlParser.KEEPFIXED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEY_SOURCE() { return GetToken(TSqlParser.KEY_SOURCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEYS() { return GetToken(TSqlParser.KEYS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEYSET() { return GetToken(TSqlParser.KEYSET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LABEL() { return GetToken(TSqlParser.LABEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LAG() { return GetToken(TSqlParser.LAG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LAST() { return GetToken(TSqlParser.LAST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LAST_VALUE() { return GetToken(TSqlParser.LAST_VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LEAD() { return GetToken(TSqlParser.LEAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LEVEL() { return GetToken(TSqlParser.LEVEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LIST() { return GetToken(TSqlParser.LIST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LISTENER() { return GetToken(TSqlParser.LISTENER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LISTENER_URL() { return GetToken(TSqlParser.LISTENER_URL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOB_COMPACTION() { return GetToken(TSqlParser.LOB_COMPACTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL() { return GetToken(TSqlParser.LOCAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCATION() { return GetToken(TSqlParser.LOCATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCK() { return GetToken(TSqlParser.LOCK, 0); }
	}
}
