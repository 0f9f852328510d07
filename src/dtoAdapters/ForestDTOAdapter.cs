/*
 * Maps Forest rows for the coded adapter base class. It names the f_ prefixed columns for code,
 * id, name and description, and supplies the query that selects every Forest row.
 */
using System;
using PistolGrip.Queries;
namespace PistolGrip.dtoAdapters {
    class ForestDTOAdapter : CodedDTOAdapter {

        override public String getCodeField() {
            return "f_code";
        }

        override public String getIdField() {
            return "f_id";
        }

        override public String getNameField()
        {
            return "f_name";
        }

        override public String getDescriptionField()
        {
            return "f_description";
        }

        override public QueryBuilder getSelectAllQuery()
        {
            return new QueryBuilder("select f.* from Forest f");
        }
    }
}
