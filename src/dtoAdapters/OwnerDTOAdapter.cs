/*
 * Maps Owner rows for the coded adapter base class. It names the o_ prefixed columns for code, id,
 * name and description, and supplies the query that selects every Owner row.
 */
using System;
using PistolGrip.Queries;
namespace PistolGrip.dtoAdapters {
    class OwnerDTOAdapter : CodedDTOAdapter {

        override public String getCodeField() {
            return "o_code";
        }

        override public String getIdField() {
            return "o_id";
        }

        override public String getNameField()
        {
            return "o_name";
        }

        override public String getDescriptionField()
        {
            return "o_description";
        }

        override public QueryBuilder getSelectAllQuery()
        {
            return new QueryBuilder("select o.* from Owner o");
        }
    }
}
