using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The archival engine's database: an SQLite file (LornenoFile.GDB in the application-data
	/// folder) whose tables are those of the entities, named by their EntityMap and PropertyMap
	/// attributes. Opening a database lays the schema (the embedded LornenoFile.sql) into it, so an
	/// empty file gets its tables. Values always travel as parameters.
	/// </summary>
	public class DBManager
	{
		/// <summary>
		/// The database file's name, in the application-data folder and in the default store.
		/// </summary>
		public const string DatabaseFileName = "LornenoFile.GDB";
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

		private static Hashtable _Instances = new Hashtable();
		private static object _SyncRoot = new object();

		private string _ConnectionString;
		private object _Lock = new object();

		private DBManager(string sConnectionString)
		{
			_ConnectionString = sConnectionString;
		}

		#region Creation

		/// <summary>
		/// The manager of the database the connection string names ("Data Source=path"), one per
		/// connection string; the database gets the schema's tables that it lacks.
		/// </summary>
		public static DBManager CreateInstance(string sConnectionString)
		{
			ArgumentValidation.CheckForEmptyString(sConnectionString, "sConnectionString");
			lock(_SyncRoot)
			{
				DBManager objManager = (DBManager)_Instances[sConnectionString];
				if(objManager == null)
				{
					objManager = new DBManager(sConnectionString);
					objManager.Execute(ReadSchema());
					_Instances[sConnectionString] = objManager;
				}
				return objManager;
			}
		}

		/// <summary>
		/// Opens and closes a connection; throws what the connection throws.
		/// </summary>
		public static void CheckConnection(string sConnectionString)
		{
			using(SqliteConnection objConnection = new SqliteConnection(sConnectionString))
			{
				objConnection.Open();
			}
		}

		/// <summary>
		/// The connection string of the user's archival database.
		/// </summary>
		public static string GetPAEConnectionString()
		{
			return "Data Source=" + Path.Combine(Helper.GetApplicationDataDirectory(), DatabaseFileName);
		}

		private static string ReadSchema()
		{
			using(Stream objStream = typeof(DBManager).Assembly.GetManifestResourceStream("LornenoFile.sql"))
			using(StreamReader objReader = new StreamReader(objStream))
			{
				return objReader.ReadToEnd();
			}
		}

		#endregion

		#region Queries

		/// <summary>
		/// Runs a query and returns its rows.
		/// </summary>
		public DataTable RunQuery(string sQuery)
		{
			return RunQuery(sQuery, new object[0]);
		}

		/// <summary>
		/// Runs a query whose values are the parameters @p0, @p1... and returns its rows.
		/// </summary>
		public DataTable RunQuery(string sQuery, params object[] arrValues)
		{
			lock(_Lock)
			{
				using(SqliteConnection objConnection = Open())
				using(SqliteCommand objCommand = CreateCommand(objConnection, sQuery, arrValues))
				using(IDataReader objReader = objCommand.ExecuteReader())
				{
					DataTable objTable = new DataTable();
					objTable.Load(objReader);
					return objTable;
				}
			}
		}

		/// <summary>
		/// Runs a statement whose values are the parameters @p0, @p1...; returns the rows it
		/// changed.
		/// </summary>
		public int Execute(string sStatement, params object[] arrValues)
		{
			lock(_Lock)
			{
				using(SqliteConnection objConnection = Open())
				using(SqliteCommand objCommand = CreateCommand(objConnection, sStatement, arrValues))
				{
					return objCommand.ExecuteNonQuery();
				}
			}
		}

		private SqliteConnection Open()
		{
			SqliteConnection objConnection = new SqliteConnection(_ConnectionString);
			objConnection.Open();
			return objConnection;
		}

		private static SqliteCommand CreateCommand(SqliteConnection objConnection, string sText, object[] arrValues)
		{
			SqliteCommand objCommand = objConnection.CreateCommand();
			objCommand.CommandText = sText;
			for(int i = 0; i < arrValues.Length; i++)
			{
				objCommand.Parameters.Add(new SqliteParameter("@p" + i, ToDatabase(arrValues[i])));
			}
			return objCommand;
		}

		#endregion

		#region Entities

		/// <summary>
		/// The entities of type T whose rows meet the condition (columns and @p0, @p1... for the
		/// values; null for every row), in the order given.
		/// </summary>
		public T[] Select<T>(string sCondition, string sOrder, params object[] arrValues) where T : DataObject, new()
		{
			string sQuery = "SELECT * FROM " + GetTableName(typeof(T));
			if(sCondition != null)
				sQuery += " WHERE " + sCondition;
			if(sOrder != null)
				sQuery += " ORDER BY " + sOrder;
			DataTable objTable = RunQuery(sQuery, arrValues);
			T[] arrEntities = new T[objTable.Rows.Count];
			for(int i = 0; i < arrEntities.Length; i++)
			{
				arrEntities[i] = new T();
				foreach(PropertyInfo objProperty in GetMappedProperties(typeof(T)))
				{
					string sColumn = GetColumnName(objProperty);
					if(objTable.Columns.Contains(sColumn))
						objProperty.SetValue(arrEntities[i], FromDatabase(objTable.Rows[i][sColumn], objProperty.PropertyType), null);
				}
			}
			return arrEntities;
		}

		/// <summary>
		/// Adds the entity's row.
		/// </summary>
		public void Insert(DataObject objEntity)
		{
			ArrayList arrColumns = new ArrayList();
			ArrayList arrNames = new ArrayList();
			ArrayList arrValues = new ArrayList();
			foreach(PropertyInfo objProperty in GetMappedProperties(objEntity.GetType()))
			{
				arrNames.Add("@p" + arrValues.Count);
				arrColumns.Add(GetColumnName(objProperty));
				arrValues.Add(objProperty.GetValue(objEntity, null));
			}
			Execute("INSERT INTO " + GetTableName(objEntity.GetType()) + " (" + string.Join(", ", (string[])arrColumns.ToArray(typeof(string)))
				+ ") VALUES (" + string.Join(", ", (string[])arrNames.ToArray(typeof(string))) + ")", arrValues.ToArray());
		}

		/// <summary>
		/// Writes the entity over the row with its key; returns the rows changed (0 when there is
		/// none).
		/// </summary>
		public int Update(DataObject objEntity)
		{
			PropertyInfo objKey = GetKeyProperty(objEntity.GetType());
			ArrayList arrSets = new ArrayList();
			ArrayList arrValues = new ArrayList();
			foreach(PropertyInfo objProperty in GetMappedProperties(objEntity.GetType()))
			{
				if(objProperty == objKey)
					continue;
				arrSets.Add(GetColumnName(objProperty) + " = @p" + arrValues.Count);
				arrValues.Add(objProperty.GetValue(objEntity, null));
			}
			arrValues.Add(objKey.GetValue(objEntity, null));
			return Execute("UPDATE " + GetTableName(objEntity.GetType()) + " SET " + string.Join(", ", (string[])arrSets.ToArray(typeof(string)))
				+ " WHERE " + GetColumnName(objKey) + " = @p" + (arrValues.Count - 1), arrValues.ToArray());
		}

		/// <summary>
		/// Removes the row with the entity's key; returns the rows removed.
		/// </summary>
		public int Delete(DataObject objEntity)
		{
			PropertyInfo objKey = GetKeyProperty(objEntity.GetType());
			return Execute("DELETE FROM " + GetTableName(objEntity.GetType()) + " WHERE " + GetColumnName(objKey) + " = @p0",
				objKey.GetValue(objEntity, null));
		}

		/// <summary>
		/// The table of an entity type, from its EntityMap attribute.
		/// </summary>
		public static string GetTableName(Type entityType)
		{
			EntityMapAttribute objMap = (EntityMapAttribute)Attribute.GetCustomAttribute(entityType, typeof(EntityMapAttribute), true);
			if(objMap == null)
				throw new ArgumentException(entityType + " has no EntityMap attribute.");
			return objMap.TableName;
		}

		private static string GetColumnName(PropertyInfo objProperty)
		{
			return ((PropertyMapAttribute)Attribute.GetCustomAttribute(objProperty, typeof(PropertyMapAttribute), true)).ColumnName;
		}

		private static ArrayList GetMappedProperties(Type entityType)
		{
			ArrayList arrProperties = new ArrayList();
			foreach(PropertyInfo objProperty in entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if(objProperty.CanRead && objProperty.CanWrite && Attribute.IsDefined(objProperty, typeof(PropertyMapAttribute), true))
					arrProperties.Add(objProperty);
			}
			return arrProperties;
		}

		/// <summary>
		/// The key is the property marked PrimaryKey, else the one whose column is the table's name
		/// followed by ID.
		/// </summary>
		private static PropertyInfo GetKeyProperty(Type entityType)
		{
			string sKeyColumn = GetTableName(entityType) + "ID";
			PropertyInfo objNamed = null;
			foreach(PropertyInfo objProperty in GetMappedProperties(entityType))
			{
				if(Attribute.IsDefined(objProperty, typeof(PrimaryKeyAttribute), true))
					return objProperty;
				if(GetColumnName(objProperty) == sKeyColumn)
					objNamed = objProperty;
			}
			if(objNamed == null)
				throw new ArgumentException(entityType + " has no key column.");
			return objNamed;
		}

		#endregion

		#region Value conversion

		private static object ToDatabase(object objValue)
		{
			if(objValue == null)
				return DBNull.Value;
			if(objValue is DateTime)
				return ((DateTime)objValue).ToString(DateFormat, CultureInfo.InvariantCulture);
			if(objValue is bool)
				return (bool)objValue ? 1L : 0L;
			if(objValue is Enum)
				return Convert.ToInt64(objValue);
			if(objValue is TimeZone)
				return ((TimeZone)objValue).StandardName;
			if(objValue is string || objValue is int || objValue is long)
				return objValue;
			return objValue.ToString();
		}

		private static object FromDatabase(object objValue, Type type)
		{
			if(objValue == null || objValue == DBNull.Value)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if(type == typeof(DateTime))
				return DateTime.ParseExact(Convert.ToString(objValue, CultureInfo.InvariantCulture), DateFormat, CultureInfo.InvariantCulture);
			if(type == typeof(bool))
				return Convert.ToInt64(objValue) != 0;
			if(type.IsEnum)
				return Enum.ToObject(type, Convert.ToInt64(objValue));
			if(type == typeof(TimeZone))
				return TimeZone.CurrentTimeZone;
			if(type == typeof(int))
				return Convert.ToInt32(objValue);
			if(type == typeof(long))
				return Convert.ToInt64(objValue);
			return Convert.ToString(objValue, CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
