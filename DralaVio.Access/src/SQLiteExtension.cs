/*
 * Adds missing columns to an existing table. AlterTable compares the columns that the mapping for
 * a type declares with those the database reports for its table. It then issues one ALTER TABLE
 * ADD COLUMN for each column that is absent. Existing columns are never dropped, renamed or
 * retyped.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace DralaVio.Access
{
    static class SQLiteExtension
    {
        public static void AlterTable<T>(this SQLiteConnection db)
        {
            AlterTable(db, typeof(T));
        }

        public static void AlterTable(this SQLiteConnection db, Type t)
        {
            var map = db.GetMapping(t);
            var existingCols = db.GetTableInfo(map.TableName); // ColumnInfo is defined inside SQLiteConnection class

            var newCols = new List<TableMapping.Column>();
            foreach (var col in map.Columns)
            {
                var ret = false;

                foreach (var existingCol in existingCols)
                {
                    // Names match case-insensitively, so a mapped "Name" matches an existing
                    // "name" and is not added again.
                    ret = string.Compare(col.Name, existingCol.Name, StringComparison.OrdinalIgnoreCase) == 0;
                    if (ret)
                        break;
                }
                if (!ret)
                    newCols.Add(col);
            }

            foreach (var newCol in newCols)
            {
                // The column declaration uses the connection's tick settings for DateTime and
                // TimeSpan, so new columns match how the connection stores those types.
                var sql = "alter table \"" + map.TableName + "\" add column " + Orm.SqlDecl(newCol, db.StoreDateTimeAsTicks, db.StoreTimeSpanAsTicks);
                db.Execute(sql);
            }
        }
    }
}
