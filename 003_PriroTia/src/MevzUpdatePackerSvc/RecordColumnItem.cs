/*
 * Turns one tracked row change into a set of column values. RecordItem first checks that the
 * TableSchema has an identity column and that the operation type is known. For any operation but
 * Delete it fills its items in one of two ways. If the track carries the EmptyRecord flag, every
 * column gets a null value; otherwise the values come from the row whose identity column equals
 * record_id. Identity columns are left out in both cases. RecordColumnItem pairs a column's schema
 * with the value read for it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MevzUpdatePackerSvc
{
  class RecordColumnItem
  {
    public RecordColumnItem(ColumnSchemaInfo csi, object value)
    {
      ColumnSchema = csi;
      Value = value;
    }
    public ColumnSchemaInfo ColumnSchema { get; private set; }
    public object Value { get; private set; }
  }

  class RecordItem 
  {
    IoTrackInfo trackVal;
    // table_schema içeriğini baz alır.
    TableSchema schema;
    /// <summary>
    /// Stays null for Delete operations, so Items returns null for them.
    /// </summary>
    RecordColumnItem[] items;

    /// <summary>
    /// The schema must have an identity column, because the row is looked up by it. The operation
    /// type must not be Unknown.
    /// </summary>
    public RecordItem(IoTrackInfo trackValue, TableSchema schema, string connStr)
    {
      string idntCol = schema.GetIdentityColumn();
      if (string.IsNullOrEmpty(idntCol))
        throw new Exception("Identitiy conflict");

      if (trackValue.OperationType == OperationType.Unknown)
      {
        throw new Exception("Invalid I/O op type");
      }

      this.trackVal = trackValue;
      this.schema = schema;
      if (trackVal.OperationType != OperationType.Delete)
      {        
        items = Populate(connStr);
        if (items == null)
        {
          throw new Exception("No record populated");
        }
      }
    }

    RecordColumnItem[] Populate(string connStr)
    {
      List<RecordColumnItem> list = new List<RecordColumnItem>();
      if (trackVal.HasFlag(IoTrackFlags.EmptyRecord))
      {
        foreach (var item in schema.Columns)
        {
          if (!item.IsIdentity)
          {
            list.Add(new RecordColumnItem(item, null));
          }
        }
      }
      else
      {
        // Only the record id is a parameter; the table and identity column names are formatted
        // into the SQL text.
        string query = string.Format("SELECT * FROM {0} WHERE {1}=@recordId;", trackVal.table_name, schema.GetIdentityColumn());
        SqlConnection cn = new SqlConnection(connStr);
        try
        {
          cn.Open();
          SqlCommand cmd = new SqlCommand(query, cn);
          cmd.Parameters.AddWithValue("@recordId", trackVal.record_id);
          SqlDataReader rdr = cmd.ExecuteReader();
          rdr.Read();
          foreach (var item in schema.Columns)
          {
            if (!item.IsIdentity)
            {
              // Values are read by column name, so columns the policy excluded from the schema are
              // never read, even though SELECT * returns them.
              list.Add(new RecordColumnItem(item, rdr[item.ColumnName]));
            }
          }
          rdr.Close();
          rdr.Dispose();
          cmd.Dispose();
          cn.Close();
          cn.Dispose();
        }
        catch (Exception e)
        { 
          // The constructor's failure, with the cause kept.
          throw new Exception("No record populated", e);
        }
        finally
        {
          // Also reached when the read throws; disposing an already disposed connection has no
          // further effect.
          cn.Dispose();
        }
      }
      // When every column is an identity column, the list is empty and a zero-length array is
      // returned rather than null.
      RecordColumnItem[]  result = new RecordColumnItem[list.Count];
      list.CopyTo(result);
      list.Clear();
      return result;
    }

    public RecordColumnItem[] Items
    {
      get
      {
        return items;
      }
    }

    public TableSchema Schema
    {
      get
      {
        return schema;
      }
    }

    public IoTrackInfo TrackValue
    {
      get
      {
        return trackVal;
      }
    }
  }
}
