/*
 * Tells Entity Framework Core how to read rows into the keyless ClassifiedData type by mapping
 * each of its properties to a snake_case column name. The single Configure method registers one
 * entity on the ModelBuilder it is given, so it has to run while the model is being built, before
 * the model is finalized. The mapped names form a contract with whatever SQL produces these rows.
 * Column metadata, database details, table details and the numbered fields all arrive in one flat
 * result row.
 */
#nullable disable

using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    /// <summary>
    /// Holds no state. Its only member works entirely through the ModelBuilder argument, so calling
    /// it twice on the same builder just reapplies the same names to the same entity.
    /// </summary>
    static class ClassifiedDataConfiguration
    {
        /// <summary>
        /// Adds ClassifiedData to the model if it is not already there, then fixes its key setting
        /// and every column name. Nothing is returned; the effect lives only in the modelBuilder
        /// passed in.
        /// </summary>
        public static void Configure(ModelBuilder modelBuilder)
        {
            // The lambda runs once against the entity's builder. Each Property call finds or
            // creates the mapping for that property, and HasColumnName overrides the column EF
            // Core would otherwise derive from the property name.
            modelBuilder.Entity<ClassifiedData>(query =>
            {
                // Without a key, EF Core cannot track instances. SaveChanges will never insert,
                // update or delete them, so this type only comes back from queries. Two rows with
                // identical values stay two separate objects, because nothing identifies a row.
                query.HasNoKey();

                // When rows come from raw SQL, the result set must use these exact column names. A
                // mapped column missing from the result makes EF Core throw while materializing a
                // row. A renamed alias fails the same way instead of being matched loosely.
                query.Property(e => e.ColumnId).HasColumnName("column_id");
                query.Property(e => e.OrdinalPosition).HasColumnName("ordinal_position");
                query.Property(e => e.TableId).HasColumnName("table_id");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Title).HasColumnName("title");
                query.Property(e => e.Description).HasColumnName("description");
                query.Property(e => e.Datatype).HasColumnName("datatype");
                query.Property(e => e.DataLength).HasColumnName("data_length");
                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.Sort).HasColumnName("sort");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.CreatedBy).HasColumnName("created_by");
                query.Property(e => e.LastModificationDate).HasColumnName("last_modification_date");
                
                // Describes the column itself: whether it allows null, its default value, its
                // identity and computed flags, its formula, and whether it belongs to the primary
                // key. ModifiedBy sits here beside them, apart from the other audit columns above.
                query.Property(e => e.Nullable).HasColumnName("nullable");
                query.Property(e => e.DefaultValue).HasColumnName("default_value");
                query.Property(e => e.IsIdentity).HasColumnName("is_identity");
                query.Property(e => e.IsComputed).HasColumnName("is_computed");
                query.Property(e => e.ComputedFormula).HasColumnName("computed_formula");
                query.Property(e => e.PrimaryKey).HasColumnName("primary_key");
                query.Property(e => e.ModifiedBy).HasColumnName("modified_by");

                // Database-level attributes are repeated on every row, so one row carries its
                // column, its table and its database together without any join on the .NET side.
                query.Property(e => e.DatabaseTitle).HasColumnName("database_title");
                query.Property(e => e.DatabaseId).HasColumnName("database_id");
                query.Property(e => e.DatabaseType).HasColumnName("database_type");
                query.Property(e => e.DatabaseClass).HasColumnName("database_class");

                // These table properties carry a Table prefix that their column names lack.
                // TableSchema reads from "schema", not "table_schema", and the same holds for
                // object_type and subtype. A query must alias them exactly this way or the mapping
                // breaks.
                query.Property(e => e.TableSchema).HasColumnName("schema");
                query.Property(e => e.TableObjectType).HasColumnName("object_type");
                query.Property(e => e.TableSubtype).HasColumnName("subtype");
                query.Property(e => e.TableName).HasColumnName("table_name");
                query.Property(e => e.TableTitle).HasColumnName("table_title");
                query.Property(e => e.TableSource).HasColumnName("table_source");

                    // Field1 through Field100 map one-to-one onto field1 through field100, with
                    // the same number on both sides. For example, Field37 is read from field37.
                    query.Property(e => e.Field1).HasColumnName("field1");
                    query.Property(e => e.Field2).HasColumnName("field2");
                    query.Property(e => e.Field3).HasColumnName("field3");
                    query.Property(e => e.Field4).HasColumnName("field4");
                    query.Property(e => e.Field5).HasColumnName("field5");
                    query.Property(e => e.Field6).HasColumnName("field6");
                    query.Property(e => e.Field7).HasColumnName("field7");
                    query.Property(e => e.Field8).HasColumnName("field8");
                    query.Property(e => e.Field9).HasColumnName("field9");
                    query.Property(e => e.Field10).HasColumnName("field10");
                    query.Property(e => e.Field11).HasColumnName("field11");
                    query.Property(e => e.Field12).HasColumnName("field12");
                    query.Property(e => e.Field13).HasColumnName("field13");
                    query.Property(e => e.Field14).HasColumnName("field14");
                    query.Property(e => e.Field15).HasColumnName("field15");
                    query.Property(e => e.Field16).HasColumnName("field16");
                    query.Property(e => e.Field17).HasColumnName("field17");
                    query.Property(e => e.Field18).HasColumnName("field18");
                    query.Property(e => e.Field19).HasColumnName("field19");
                    query.Property(e => e.Field20).HasColumnName("field20");
                    query.Property(e => e.Field21).HasColumnName("field21");
                    query.Property(e => e.Field22).HasColumnName("field22");
                    query.Property(e => e.Field23).HasColumnName("field23");
                    query.Property(e => e.Field24).HasColumnName("field24");
                    query.Property(e => e.Field25).HasColumnName("field25");
                    query.Property(e => e.Field26).HasColumnName("field26");
                    query.Property(e => e.Field27).HasColumnName("field27");
                    query.Property(e => e.Field28).HasColumnName("field28");
                    query.Property(e => e.Field29).HasColumnName("field29");
                    query.Property(e => e.Field30).HasColumnName("field30");
                    query.Property(e => e.Field31).HasColumnName("field31");
                    query.Property(e => e.Field32).HasColumnName("field32");
                    query.Property(e => e.Field33).HasColumnName("field33");
                    query.Property(e => e.Field34).HasColumnName("field34");
                    query.Property(e => e.Field35).HasColumnName("field35");
                    query.Property(e => e.Field36).HasColumnName("field36");
                    query.Property(e => e.Field37).HasColumnName("field37");
                    query.Property(e => e.Field38).HasColumnName("field38");
                    query.Property(e => e.Field39).HasColumnName("field39");
                    query.Property(e => e.Field40).HasColumnName("field40");
                    query.Property(e => e.Field41).HasColumnName("field41");
                    query.Property(e => e.Field42).HasColumnName("field42");
                    query.Property(e => e.Field43).HasColumnName("field43");
                    query.Property(e => e.Field44).HasColumnName("field44");
                    query.Property(e => e.Field45).HasColumnName("field45");
                    query.Property(e => e.Field46).HasColumnName("field46");
                    query.Property(e => e.Field47).HasColumnName("field47");
                    query.Property(e => e.Field48).HasColumnName("field48");
                    query.Property(e => e.Field49).HasColumnName("field49");
                    // Field100 closes the numbered block. A query feeding this entity has to
                    // return all one hundred field columns in addition to the named columns above,
                    // since every mapped column is needed to materialize a row.
                    query.Property(e => e.Field50).HasColumnName("field50");
                    query.Property(e => e.Field51).HasColumnName("field51");
                    query.Property(e => e.Field52).HasColumnName("field52");
                    query.Property(e => e.Field53).HasColumnName("field53");
                    query.Property(e => e.Field54).HasColumnName("field54");
                    query.Property(e => e.Field55).HasColumnName("field55");
                    query.Property(e => e.Field56).HasColumnName("field56");
                    query.Property(e => e.Field57).HasColumnName("field57");
                    query.Property(e => e.Field58).HasColumnName("field58");
                    query.Property(e => e.Field59).HasColumnName("field59");
                    query.Property(e => e.Field60).HasColumnName("field60");
                    query.Property(e => e.Field61).HasColumnName("field61");
                    query.Property(e => e.Field62).HasColumnName("field62");
                    query.Property(e => e.Field63).HasColumnName("field63");
                    query.Property(e => e.Field64).HasColumnName("field64");
                    query.Property(e => e.Field65).HasColumnName("field65");
                    query.Property(e => e.Field66).HasColumnName("field66");
                    query.Property(e => e.Field67).HasColumnName("field67");
                    query.Property(e => e.Field68).HasColumnName("field68");
                    query.Property(e => e.Field69).HasColumnName("field69");
                    query.Property(e => e.Field70).HasColumnName("field70");
                    query.Property(e => e.Field71).HasColumnName("field71");
                    query.Property(e => e.Field72).HasColumnName("field72");
                    query.Property(e => e.Field73).HasColumnName("field73");
                    query.Property(e => e.Field74).HasColumnName("field74");
                    query.Property(e => e.Field75).HasColumnName("field75");
                    query.Property(e => e.Field76).HasColumnName("field76");
                    query.Property(e => e.Field77).HasColumnName("field77");
                    query.Property(e => e.Field78).HasColumnName("field78");
                    query.Property(e => e.Field79).HasColumnName("field79");
                    query.Property(e => e.Field80).HasColumnName("field80");
                    query.Property(e => e.Field81).HasColumnName("field81");
                    query.Property(e => e.Field82).HasColumnName("field82");
                    query.Property(e => e.Field83).HasColumnName("field83");
                    query.Property(e => e.Field84).HasColumnName("field84");
                    query.Property(e => e.Field85).HasColumnName("field85");
                    query.Property(e => e.Field86).HasColumnName("field86");
                    query.Property(e => e.Field87).HasColumnName("field87");
                    query.Property(e => e.Field88).HasColumnName("field88");
                    query.Property(e => e.Field89).HasColumnName("field89");
                    query.Property(e => e.Field90).HasColumnName("field90");
                    query.Property(e => e.Field91).HasColumnName("field91");
                    query.Property(e => e.Field92).HasColumnName("field92");
                    query.Property(e => e.Field93).HasColumnName("field93");
                    query.Property(e => e.Field94).HasColumnName("field94");
                    query.Property(e => e.Field95).HasColumnName("field95");
                    query.Property(e => e.Field96).HasColumnName("field96");
                    query.Property(e => e.Field97).HasColumnName("field97");
                    query.Property(e => e.Field98).HasColumnName("field98");
                    query.Property(e => e.Field99).HasColumnName("field99");
                    query.Property(e => e.Field100).HasColumnName("field100");
            });
        }
    }
}
