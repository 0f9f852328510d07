/*
 * Adapts Cooper rows to the coded-DTO base by naming the c_-prefixed id, code, name and
 * description columns, plus a select-all query on the Cooper table.
 */
using PistolGrip.Queries;

namespace PistolGrip.dtoAdapters
{
	internal class CooperDTOAdapter : CodedDTOAdapter
	{
		public CooperDTOAdapter()
		{
		}

		public override string getCodeField()
		{
			return "c_code";
		}

		public override string getIdField()
		{
			return "c_id";
		}

		public override string getNameField()
		{
			return "c_name";
		}

		public override string getDescriptionField()
		{
			return "c_description";
		}
		/// <summary>
		/// The alias c and c.* return unqualified columns, which match the field names above.
		/// </summary>
		public override QueryBuilder getSelectAllQuery()
		{
			return new QueryBuilder("select c.* from Cooper c");
		}

	}
}
