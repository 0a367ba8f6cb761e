/*
 * Caches TableSchema objects by table name, so a container reads each table's schema from the
 * database only once. GetSchema looks for an exact name match in the list. On a miss it loads the
 * schema through TableSchema.LoadSchema, using the stored connection string and policy, and keeps
 * the result for later calls.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MevzUpdatePackerSvc
{
  class SchemaContainer
  {
    UpdatePackerPolicy policy;
    string connStr;
    List<TableSchema> schemaList;

    public SchemaContainer(string connStr, UpdatePackerPolicy policy)
    {
      this.policy = policy;
      this.connStr = connStr;
      schemaList  = new List<TableSchema>();
    }

    TableSchema GetSchemaObject(string tableName)
    {
      if (schemaList.Count == 0)
      {
        return null;
      }
      return schemaList.Find(p => p.TableName == tableName);
    }

    public TableSchema GetSchema(string tableName)
    {
      TableSchema tableSchema = GetSchemaObject(tableName);
      if (tableSchema == null)
      {
        tableSchema = TableSchema.LoadSchema(tableName, this.connStr, policy);
        schemaList.Add(tableSchema);
      }
      return tableSchema;     
    }


  }


}
