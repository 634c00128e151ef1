-- Records the start of an import (or edit session) of a documentation, with the connection it read and the program that
-- ran it; the caller reads its id afterwards.
INSERT INTO [schema_updates] ([type], [datetime], [start_time], [repository_login], [database_id],
    [connection_database_type], [connection_host], [connection_user], [connection_port], [connection_service_name],
    [connection_database_name], [connection_dbms_version], [created_by], [modified_by], [brivitro_application],
    [brivitro_version], [import_type], [import_guid], [execution_id], [parser_version])
VALUES (@type, GETDATE(), GETDATE(), @repository_login, @database_id,
    @connection_database_type, @connection_host, @connection_user, @connection_port, @connection_service_name,
    @connection_database_name, @connection_dbms_version, @created_by, @modified_by, @brivitro_application,
    @brivitro_version, @import_type, @import_guid, @execution_id, @parser_version);
