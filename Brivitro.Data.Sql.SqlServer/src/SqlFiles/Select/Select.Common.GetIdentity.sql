-- The identity that the last insert on this connection made (the insert ran as a command of its own, so its scope
-- is not this one).
SELECT @@IDENTITY;
