/*
 * Builds, without running it, the T-SQL text of one UPDATE on the linked_sources row chosen by its
 * id. Each SqlParameter is put into the text through its ToString, which for SqlParameter gives
 * its ParameterName. The statement therefore refers to the parameters by name, and the caller must
 * attach the same parameter objects to the command that runs it. Most columns are overwritten,
 * while a few are only filled or kept depending on what is already stored.
 */
using Brivitro.Import.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    public class LinkedSourcesOperarationsCommands : ILinkedSourcesOperationsCommands
    {
        public string UpdateLinkedSource(SqlParameter linkedSourceIdParam,
            SqlParameter nameParam,
            SqlParameter externalIdParam,
            SqlParameter databaseIdParam,
            SqlParameter sourceParam,
            SqlParameter sourceDatabaseIdParam,
            SqlParameter sqlDialectParam,
            SqlParameter connectionDetailsParam,
            SqlParameter defaultSchemaParam,
            SqlParameter userParam,
            SqlParameter descriptionParam,
            SqlParameter descriptionPlainParam,
            SqlParameter descriptionSearchParam
            )
        {
            // name, external_id, database_id, source, sql_dialect, default_schema and modified_by
            // take the passed value unconditionally, even a NULL one. source_database_id is
            // written only while the stored value is NULL, so once set it is not changed here.
            // connection_details is replaced unless the new value is NULL or zero-length. The
            // three description columns are only filled when empty: stored 'abc' with new 'xyz'
            // stays 'abc', stored NULL or empty with new 'xyz' becomes 'xyz', and a NULL or empty
            // new value keeps what is stored.
            string query = $@"UPDATE [linked_sources]
            SET
                [name] = {nameParam},
                [external_id] = {externalIdParam},
                [database_id] = {databaseIdParam},
                [source] = {sourceParam},
                [source_database_id] = CASE
                                            WHEN [source_database_id] IS NULL
                                            THEN {sourceDatabaseIdParam}
                                            ELSE [source_database_id]
                                        END,
                [sql_dialect] = {sqlDialectParam},
                [connection_details] = CASE
                                            WHEN {connectionDetailsParam} IS NULL OR DATALENGTH({connectionDetailsParam}) = 0
                                            THEN [connection_details]
                                            ELSE {connectionDetailsParam}
                                        END,
                [default_schema] = {defaultSchemaParam},
                [modified_by] =  {userParam},
                [description] = CASE
                                    WHEN {descriptionParam} IS NULL OR DATALENGTH({descriptionParam}) = 0
                                    THEN [description]
                                    WHEN [description] IS NULL OR DATALENGTH([description]) = 0
                                    THEN {descriptionParam}
                                    ELSE [description]
                                END,
                [description_plain] = CASE
                                    WHEN {descriptionPlainParam} IS NULL OR DATALENGTH({descriptionPlainParam}) = 0
                                    THEN [description_plain]
                                    WHEN [description_plain] IS NULL OR DATALENGTH([description_plain]) = 0
                                    THEN {descriptionPlainParam}
                                    ELSE [description_plain]
                                END,
                [description_search] = CASE
                                    WHEN {descriptionSearchParam} IS NULL OR DATALENGTH({descriptionSearchParam}) = 0
                                    THEN [description_search]
                                    WHEN [description_search] IS NULL OR DATALENGTH([description_search]) = 0
                                    THEN {descriptionSearchParam}
                                    ELSE [description_search]
                                END
            WHERE [linked_source_id] = {linkedSourceIdParam};";

            return query;
        }
    }
}
