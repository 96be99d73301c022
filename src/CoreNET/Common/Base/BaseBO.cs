/*
 * Maps table rows onto subclass properties by reflection. Each call opens its own connection
 * through BaseDao.Open and builds a command from GetSql(key), binding every @Name to the
 * same-named property of this object. It then either reads rows into new instances of the runtime
 * type (View, Load takes the first or null) or returns the affected row count (Update).
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;
using CoreNET.Common.Dao;

namespace CoreNET.Common.Base
{
    /// <summary>
    /// A table row: GetSql gives the statement of a key, whose @Name parameters take the property of that name.
    /// </summary>
    public abstract class BaseBO
    {
        protected abstract string GetSql(string key);

        public BaseBO Load(string key)
        {
            IList list = View(key);
            return list.Count > 0 ? (BaseBO)list[0] : null;
        }

        public IList View(string key)
        {
            return View(key, null);
        }

        protected IList View(string key, string db)
        {
            ArrayList list = new ArrayList();
            using (DbConnection connection = BaseDao.Open(db))
            using (DbDataReader reader = CreateCommand(connection, key).ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each row becomes a new instance of the runtime type, so subclasses need a
                    // public parameterless constructor.
                    BaseBO bo = (BaseBO)Activator.CreateInstance(GetType());
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Columns with no matching property (case ignored) and database nulls are
                        // skipped, leaving that property at its default.
                        PropertyInfo property = GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                            property.SetValue(bo, Convert.ChangeType(reader.GetValue(i), property.PropertyType), null);
                    }
                    list.Add(bo);
                }
            }
            return list;
        }

        public int Update(string key)
        {
            using (DbConnection connection = BaseDao.Open(null))
                return CreateCommand(connection, key).ExecuteNonQuery();
        }

        private DbCommand CreateCommand(DbConnection connection, string key)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = GetSql(key);
            foreach (Match match in Regex.Matches(command.CommandText, @"@(\w+)"))
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = match.Groups[1].Value;
                // GetProperty returns null for a name with no property, so GetValue then throws; a
                // null property value is sent as DBNull.
                parameter.Value = GetProperty(parameter.ParameterName).GetValue(this, null) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private PropertyInfo GetProperty(string name)
        {
            return GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }
    }
}
