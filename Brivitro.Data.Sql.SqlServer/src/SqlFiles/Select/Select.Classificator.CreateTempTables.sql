-- Creates the temporary tables of a classification run (this text takes no parameters, so it runs in the session's own
-- scope and the tables stay for the steps that follow): each column a search step finds, with how it was found (the
-- step and its rank, the mask), the values found for the classificator's five field slots and the text shown for them;
-- and the suggestion chosen for each column.
CREATE TABLE #classification_results (
    [column_id] int NOT NULL,
    [found_by] nvarchar(50) NOT NULL,
    [step_rank] int NOT NULL,
    [mask_name] nvarchar(max) NULL,
    [display_name] nvarchar(max) NULL,
    [field_1_value] nvarchar(max) NULL,
    [field_2_value] nvarchar(max) NULL,
    [field_3_value] nvarchar(max) NULL,
    [field_4_value] nvarchar(max) NULL,
    [field_5_value] nvarchar(max) NULL,
    [final_rank] int NULL
);

CREATE TABLE #classification_suggestions (
    [column_id] int NOT NULL PRIMARY KEY,
    [found_by] nvarchar(50) NOT NULL,
    [mask_name] nvarchar(max) NULL,
    [display_name] nvarchar(max) NULL,
    [field_1_value] nvarchar(max) NULL,
    [field_2_value] nvarchar(max) NULL,
    [field_3_value] nvarchar(max) NULL,
    [field_4_value] nvarchar(max) NULL,
    [field_5_value] nvarchar(max) NULL
);
