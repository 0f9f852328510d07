/*
 * Supplies the Building table's column names and select-all query to the shared logic in
 * BaseDTOAdapter.
 */
using System.Data.SQLite;
using PistolGrip.ixlalio;
using PistolGrip.Queries;

namespace PistolGrip.dtoAdapters
{
    class BuildingDTOAdapter : BaseDTOAdapter
    {
        public override string getIdField()
        {
            return "i_id";
        }

        public override string getNameField()
        {
            return "i_name";
        }

        public override string getDescriptionField()
        {
            return "i_description";
        }

        public override QueryBuilder getSelectAllQuery()
        {
            // Selects every column, so each row carries the i_ fields named above.
            return new QueryBuilder("select i.* from Building i");
        }
    }
}
