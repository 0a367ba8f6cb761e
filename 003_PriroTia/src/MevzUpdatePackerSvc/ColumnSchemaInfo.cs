/*
 * Holds one column's metadata as TableSchema.LoadSchema reads it: name, SQL type, maximum length
 * and identity flag.
 */
using System.Data.SqlClient;
namespace MevzUpdatePackerSvc
{
  class ColumnSchemaInfo
  {
    public string ColumnName { get; set; }
    public string ColumnType { get; set; }
    public int CharacterMaxLength { get; set; }
    public bool IsIdentity { get; set; }
  }
}
