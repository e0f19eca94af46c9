/*
 * Gives typed data access for one entity type T over the connection held by the base class. The
 * object and expression methods pass straight to the connection's own insert, update, delete, find
 * and table calls. The string overloads instead build SQL text from a table name, an optional
 * field list and optional criteria, then run it through Query, ExecuteScalar or Execute. Every
 * method reads Database.Connection when it is called, so all of them act on whatever connection
 * the base currently holds.
 */
using DralaVio.Access.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DralaVio.Access
{
    /// <summary>
    /// T is limited to EntityBase subclasses that have a public parameterless constructor.
    /// </summary>
    public class LifespanTableAccess<T> : LifespanSimpleDatabaseAccess where T : EntityBase, new()
    {
        /// <summary>
        /// Both constructors are internal, so code outside this assembly can only get instances
        /// through these factories; this one goes through the parameterless base constructor.
        /// </summary>
        public static LifespanTableAccess<T> Create()
        {
            return new LifespanTableAccess<T>();
        }

        /// <summary>
        /// Hands an existing LifespanSharedConnection to the base, so this accessor works on that
        /// connection.
        /// </summary>
        public static LifespanTableAccess<T> Create(LifespanSharedConnection con)
        {
            return new LifespanTableAccess<T>(con);
        }

        internal LifespanTableAccess() : base()
        {

        }
        internal LifespanTableAccess(LifespanSharedConnection db) : base(db)
        {

        }

        public void Insert(T obj)
        {
            Database.Connection.Insert(obj);
        }
        public void Update(T obj)
        {
            Database.Connection.Update(obj);
        }

        public void InsertOrReplace(T obj)
        {
            Database.Connection.InsertOrReplace(obj);
        }

        public void Delete(T obj)
        {
            Database.Connection.Delete(obj);
        }

        /// <summary>
        /// Closes Database.Connection itself, not only this accessor's use of it.
        /// </summary>
        public void CloseConnection()
        {
            Database.Connection.Close();
        }

        /// <summary>
        /// Removes every row of T's table that matches the predicate.
        /// </summary>
        public void Delete(System.Linq.Expressions.Expression<Func<T, bool>> query)
        {
            Database.Connection.Table<T>().Delete(query);
        }

        public IList<T> Find(System.Linq.Expressions.Expression<Func<T, bool>> query)
        {
            return Database.Connection.Table<T>().Where(query).ToList();
        }

        /// <summary>
        /// Counts the matches instead of loading them; any count of one or more gives true.
        /// </summary>
        public bool Exists(System.Linq.Expressions.Expression<Func<T, bool>> query)
        {
            var records = Database.Connection.Table<T>().Count(query);
            return records > 0;
        }


        public IList<T> Select(string strSQL)
        {
            return Database.Connection.Query<T>(strSQL); 
        }

        /// <summary>
        /// For example, ("Person", "Age &gt; 30") builds "SELECT * FROM Person WHERE (Age &gt;
        /// 30)". Only a null criteria string leaves out the WHERE clause.
        /// </summary>
        public IList<T> Select(string strTableName, string strWhereCriteria=null)
        {
            IList<T> list;
            var strSQL = "SELECT * FROM " + strTableName;
            if (strWhereCriteria != null)
                strSQL = strSQL + " WHERE (" + strWhereCriteria + ")";

            list = Select(strSQL);
            return list;
        }

        /// <summary>
        /// The field list is also used as the sort key: ("Person", "Name, Age") builds "SELECT
        /// Name, Age FROM Person ORDER BY Name, Age".
        /// </summary>
        public  IList<T> SelectFieldList(string strTableName, string strFieldList, string strWhereCriteria = null)
        {
            IList<T> list; 
            var strSQL = "SELECT " + strFieldList + " FROM " + strTableName + " ";
            if (strWhereCriteria != null)
                strSQL = strSQL + "WHERE (" + strWhereCriteria + ") ";
            strSQL = strSQL + "ORDER BY " + strFieldList;

            list = Select(strSQL);

            return list;
        }

        /// <summary>
        /// Loads every matching row and then checks the count, unlike Count, which only returns a
        /// number; a null list counts as no records.
        /// </summary>
        public bool HasRecords(string strTableName, string strWhereCriteria = null)
        {
            IList<T> list ; 
            string strSQL;
            bool boolHasRecords = false;

            strSQL = "SELECT * FROM " + strTableName;
            if (strWhereCriteria != null)
                strSQL = strSQL + " WHERE (" + strWhereCriteria + ")";

            list = Select(strSQL);

            if (list != null)
                if (list.Count > 0)
                    boolHasRecords = true;

            return boolHasRecords;
        }

        public bool HasRecords()
        {
            return (Database.Connection.Table<T>().Count() > 0);
        }

        /// <summary>
        /// ExecuteScalar reads the single COUNT(*) value as an int.
        /// </summary>
        public  int Count(string strTableName, string strWhereCriteria = null)
        {
            string strSQL = "SELECT COUNT(*) FROM " + strTableName;
            if (strWhereCriteria != null)
                strSQL = strSQL + " WHERE (" + strWhereCriteria + ")";

            return Database.Connection.ExecuteScalar<int>(strSQL);
        }

        public int Count()
        {
            return Database.Connection.Table<T>().Count();
        }

        /// <summary>
        /// With null criteria this deletes every row in the table.
        /// </summary>
        public  void Delete(string strTableName, string strWhereCriteria = null)
        {
            string strSQL = "DELETE FROM " + strTableName;
            if (strWhereCriteria != null)
                strSQL = strSQL + " WHERE (" + strWhereCriteria + ")";

            Database.Connection.Execute(strSQL);
        }

        /// <summary>
        /// strFieldList becomes the SET clause, so ("Person", "Age = 31", "Id = 5") builds "UPDATE
        /// Person SET Age = 31 WHERE (Id = 5)".
        /// </summary>
        public  void Update(string strTableName, string strFieldList, string strWhereCriteria = null) 
        {
            string strSQL = "UPDATE " + strTableName;
            strSQL = strSQL + " SET " + strFieldList;
            if (strWhereCriteria != null)
                strSQL = strSQL + " WHERE (" + strWhereCriteria + ")";

            Database.Connection.Execute(strSQL);
            
        }

        /// <summary>
        /// Looks up a single T by the given id through the connection's Find.
        /// </summary>
        public T Get(Object id)
        {
            return Database.Connection.Find<T>(id); 
        }

        public IList<T> GetAll()
        {
            return Database.Connection.Table<T>().ToList();
        }

        public void DeleteAll()
        {
            Database.Connection.DeleteAll<T>();
        }

    }
}
