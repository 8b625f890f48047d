-- SQL Server's database-diagram procedures, over the sysdiagrams table (owner_id is principal_id).

-- Makes sure the diagram table is there.
CREATE FUNCTION "sp_upgraddiagrams"() RETURNS void LANGUAGE sql AS $$
    CREATE TABLE IF NOT EXISTS "sysdiagrams" (
        "name" text,
        "principal_id" integer,
        "diagram_id" serial PRIMARY KEY,
        "version" integer,
        "definition" bytea
    );
$$;
SELECT "sp_upgraddiagrams"();

CREATE FUNCTION "sp_creatediagram"("diagramname" text, "owner_id" integer, "version" integer, "definition" bytea) RETURNS void LANGUAGE sql AS $$
    INSERT INTO "sysdiagrams" ("name", "principal_id", "version", "definition") VALUES ("diagramname", "owner_id", $3, $4);
$$;

CREATE FUNCTION "sp_alterdiagram"("diagramname" text, "owner_id" integer, "version" integer, "definition" bytea) RETURNS void LANGUAGE sql AS $$
    UPDATE "sysdiagrams" SET "version" = $3, "definition" = $4 WHERE "name" = "diagramname" AND "principal_id" = "owner_id";
$$;

CREATE FUNCTION "sp_renamediagram"("diagramname" text, "owner_id" integer, "new_diagramname" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "sysdiagrams" SET "name" = "new_diagramname" WHERE "name" = "diagramname" AND "principal_id" = "owner_id";
$$;

CREATE FUNCTION "sp_dropdiagram"("diagramname" text, "owner_id" integer) RETURNS void LANGUAGE sql AS $$
    DELETE FROM "sysdiagrams" WHERE "name" = "diagramname" AND "principal_id" = "owner_id";
$$;

-- The diagrams, filtered by the arguments that are given.
CREATE FUNCTION "sp_helpdiagrams"("diagramname" text, "owner_id" integer)
RETURNS TABLE ("Database" text, "Name" text, "ID" integer, "Owner" text, "OwnerID" integer) LANGUAGE sql AS $$
    SELECT current_database()::text, "name", "diagram_id", "principal_id"::text, "principal_id" FROM "sysdiagrams"
    WHERE ("diagramname" IS NULL OR "name" = "diagramname") AND ("owner_id" IS NULL OR "principal_id" = "owner_id")
    ORDER BY "name";
$$;

CREATE FUNCTION "sp_helpdiagramdefinition"("diagramname" text, "owner_id" integer) RETURNS TABLE ("version" integer, "definition" bytea) LANGUAGE sql AS $$
    SELECT "version", "definition" FROM "sysdiagrams" WHERE "name" = "diagramname" AND "principal_id" = "owner_id";
$$;
