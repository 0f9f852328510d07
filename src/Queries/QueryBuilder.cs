using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace PistolGrip.Queries
{
	/// <summary>
	/// A select built from a base query, the conditions added to it (joined with "and") and an
	/// order; every value goes into the command as a parameter.
	/// </summary>
	public class QueryBuilder
	{
		private string baseQuery;
		private List<string> conditions = new List<string>();
		private List<object> values = new List<object>();
		private string orderBy;

		public QueryBuilder(string baseQuery)
		{
			this.baseQuery = baseQuery;
		}

		/// <summary>
		/// Adds a condition whose values are marked {0}, {1}... in its text, e.g.
		/// addCondition("b.b_name like {0}", "%B00%"); each mark becomes a parameter.
		/// </summary>
		public QueryBuilder addCondition(string condition, params object[] conditionValues)
		{
			string[] names = new string[conditionValues.Length];
			for (int i = 0; i < conditionValues.Length; i++)
			{
				names[i] = "@p" + values.Count;
				values.Add(conditionValues[i]);
			}
			conditions.Add(string.Format(condition, names));
			return this;
		}

		public QueryBuilder setOrderBy(string orderBy)
		{
			this.orderBy = orderBy;
			return this;
		}

		public SQLiteCommand build(SQLiteConnection con)
		{
			string sql = baseQuery;
			if (conditions.Count > 0)
			{
				sql += " where " + string.Join(" and ", conditions.ToArray());
			}
			if (orderBy != null)
			{
				sql += " order by " + orderBy;
			}
			SQLiteCommand cmd = new SQLiteCommand(sql, con);
			for (int i = 0; i < values.Count; i++)
			{
				cmd.Parameters.AddWithValue("@p" + i, values[i]);
			}
			return cmd;
		}
	}
}
