using System;
using System.Data.SQLite;

namespace PistolGrip.Queries
{
	// SKELETON: filled by the cache issue.
	public class QueryBuilder
	{
		private string baseQuery;

		public QueryBuilder(string baseQuery)
		{
			this.baseQuery = baseQuery;
		}

		public SQLiteCommand build(SQLiteConnection con)
		{
			return new SQLiteCommand(baseQuery, con);
		}
	}
}
