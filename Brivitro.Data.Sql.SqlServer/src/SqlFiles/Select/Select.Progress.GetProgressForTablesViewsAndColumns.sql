-- The tables-and-columns progress of the tables and views of the types asked for: the caller puts in their query.
{@CUSTOM_PARAMETER_OBJECTS_SCRIPTS}
