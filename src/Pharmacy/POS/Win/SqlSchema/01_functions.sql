-- SQL Server's built-in functions that the program's statements call, as PostgreSQL functions.
-- SQL Server's datetime has no time zone: the server's local time stands for it.
CREATE FUNCTION getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE FUNCTION getutcdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS $$SELECT (now() AT TIME ZONE 'UTC')::timestamp(3)$$;
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
CREATE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
-- OBJECT_ID('[dbo].[name]', N'U'): the object's id, or NULL when there is no such table or view.
CREATE FUNCTION object_id(name text, type text DEFAULT NULL) RETURNS oid LANGUAGE sql STABLE
    AS $$SELECT to_regclass(regexp_replace(replace(replace(name, '[', ''), ']', ''), '^dbo\.', '', 'i'))::oid$$;
