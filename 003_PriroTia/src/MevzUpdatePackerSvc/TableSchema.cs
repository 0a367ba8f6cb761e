/*
 * Describes a table's columns as read from INFORMATION_SCHEMA.COLUMNS and finds its identity
 * column. LoadSchema opens its own connection and reads each column's name, data type, maximum
 * character length and identity flag. It keeps only the columns the policy does not mark Exclude.
 * RecordItem then uses the result to choose which columns to read and to find the row's key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace MevzUpdatePackerSvc
{
  class TableSchema
  {
    public string TableName { get; private set; }
    public List<ColumnSchemaInfo> Columns { get; private set; }

    /// <summary>
    /// Returns the first identity column in column order, or null when the schema holds none, which
    /// is also the case when the policy excluded it.
    /// </summary>
    public string GetIdentityColumn()
    {
      foreach (var column in Columns )
      {
        if (column.IsIdentity)
        {
          return column.ColumnName;
        }
      }
      return null;
    }

    /// <summary>
    /// Reads column metadata from INFORMATION_SCHEMA and leaves out columns the policy marks
    /// Exclude. An error is thrown on, so no partial schema is kept.
    /// </summary>
    public static TableSchema LoadSchema(string tableName, string connStr, UpdatePackerPolicy policy)
    {
      List<ColumnSchemaInfo> schemas = new List<ColumnSchemaInfo>();
      string query = "SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, "
                     + "COLUMNPROPERTY( OBJECT_ID(@tableName),COLUMN_NAME,'ISIdentity')IDENT "
                     + "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName";

      SqlConnection conn = new SqlConnection(connStr);
      try
      {
        conn.Open();
        SqlCommand cmd = new SqlCommand(query, conn);
        cmd.Parameters.AddWithValue("@tableName", tableName);
        SqlDataReader rdr = cmd.ExecuteReader();
        while (rdr.Read())
        {
          ColumnSchemaInfo item = new ColumnSchemaInfo();          
          item.ColumnName = rdr.GetString(0);

          // The exclusion check runs right after the name is read, so the remaining fields of an
          // excluded column are never read.
          if (policy.CheckCondition(tableName, item.ColumnName, UpdatePackerPolicy.PolicyCondition.Exclude))          
          {              
              continue;
          }

          item.ColumnType = rdr.GetString(1);
          try
          {
              // CHARACTER_MAXIMUM_LENGTH is NULL for non-character types; GetInt32 throws on it
              // and the length stays 0.
              item.CharacterMaxLength = rdr.GetInt32(2);
          } catch (Exception){}
          
          // COLUMNPROPERTY with 'IsIdentity' gives 1 for an identity column and 0 otherwise.
          item.IsIdentity = (rdr.GetInt32(3) == 0) ? false : true;
          schemas.Add(item);          
        }
        rdr.Close();
        rdr.Dispose();
        cmd.Dispose();
        conn.Close();
        conn.Dispose();
      }
      finally
      {
        conn.Dispose();
      }
      return new TableSchema 
      {
        TableName = tableName,
        Columns = schemas
      };
    }
    
  }


}
