-- A sample documentation for a new repository: a manual documentation (MANUAL5, one of the names the program
-- counts as sample documentation) with one table and its columns.
DECLARE @database_id int, @table_id int;

INSERT INTO [databases] ([name], [title], [type], [class], [description], [description_plain], [created_by], [modified_by])
VALUES ('MANUAL5', 'Sample documentation', 'MANUAL', 'DATABASE',
    'A manual documentation to try the repository with.', 'A manual documentation to try the repository with.',
    SUSER_SNAME(), SUSER_SNAME());
SET @database_id = SCOPE_IDENTITY();

INSERT INTO [tables] ([database_id], [schema], [name], [title], [object_type], [status], [source], [description], [description_plain], [created_by], [modified_by])
VALUES (@database_id, 'dbo', 'customers', 'Customers', 'TABLE', 'A', 'USER',
    'One row a customer.', 'One row a customer.', SUSER_SNAME(), SUSER_SNAME());
SET @table_id = SCOPE_IDENTITY();

INSERT INTO [columns] ([table_id], [name], [title], [datatype], [nullable], [ordinal_position], [status], [source], [created_by], [modified_by])
VALUES
    (@table_id, 'customer_id', 'Customer id', 'int', 0, 1, 'A', 'USER', SUSER_SNAME(), SUSER_SNAME()),
    (@table_id, 'name', 'Name', 'nvarchar(100)', 0, 2, 'A', 'USER', SUSER_SNAME(), SUSER_SNAME());
GO
