/*
 * Serialises one row change for a table into a markup fragment. A caller builds an UpdateItem with
 * the operation, table, identity column and identity value, then adds one ColumnValue per changed
 * column through AddUpdateField or the live ColumnValues list. ToString then writes an OP element
 * with one ITEM child per column, in the order the columns were added. Each ITEM's TYP attribute
 * comes from mapping the column's SQL type name to a coarse category, and GetColumnValue reads a
 * value back by column name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MevzUpdatePackerSvc
{
    class ColumnValue
    {
        /// <summary>
        /// Matched case-sensitively against lower-case names such as "varchar" or "int"; any other
        /// spelling leaves the ITEM's TYP attribute empty.
        /// </summary>
        public string SqlType { get; set; }

        public string InternalType { get; set; }

        public int MaxLength { get; set; }

        public string Column { get; set; }

        public object Value { get; set; }
    }

    class UpdateItem
    {
        private List<ColumnValue> colValueList;
        private string identityColumnName;
        private string tableName;
        private object identityValue;

        private bool isHidden;

        private OperationType opType;

        /// <summary>
        /// Throws when the operation type is Unknown; the other arguments are stored unchecked.
        /// </summary>
        public UpdateItem(OperationType opType, string tableName, string idColName, object idVal, bool isHidden)
        {
            if (opType == OperationType.Unknown)
                throw new System.Exception(@"Invalid optype");

            // Starts empty, so an item with no fields still serialises as an OP element with no
            // ITEM children.
            colValueList = new List<ColumnValue>();
            
            this.tableName = tableName;
            this.opType = opType;

            this.identityColumnName = idColName;
            this.identityValue = idVal;

            this.isHidden = isHidden;
        }

        public void AddUpdateField(ColumnValue value)
        {
            colValueList.Add(value);
        }                      

        /// <summary>
        /// Maps a SQL type name to STR, NUM, NUMF, BOOL or DATE. The match is exact and
        /// case-sensitive, so "INT" or "datetime2" fall to the default and return null.
        /// </summary>
        private string GetTagTypeString(string sqlType)
        {
            switch (sqlType)
            {
                case @"varchar":
                case @"nvarchar":
                case @"char":
                case @"nchar":
                case @"text":
                case @"ntext":
                    return "STR";

                case @"int":
                case @"decimal":
                case @"money":
                case @"numeric":
                case @"smallint":
                case @"bigint":
                case @"smallmoney":
                case @"tinyint":
                    return @"NUM";

                case @"float":
                case @"real":
                    return @"NUMF";

                case @"bit":
                    return @"BOOL";

                case @"datetime":
                    return @"DATE";

                default:
                    break;
            }
            return null;
        }

        public override string ToString()
        {
            string colType;
            StringBuilder sb = new StringBuilder();

            // TYPE is the enum name upper-cased, and HIDDEN is the bool's text, "True" or "False".
            // A null identity value is written as an empty string.
            sb.AppendFormat(@"<OP TBLN=""{0}"" TYPE=""{1}"" IDCN=""{2}"" IDCV=""{3}"" HIDDEN=""{4}"">", tableName, opType.ToString().ToUpper(), identityColumnName, identityValue, isHidden);
            foreach (var col in colValueList)
            {
                // A null category is written by AppendFormat as an empty string, giving TYP="".
                colType = GetTagTypeString(col.SqlType);
                sb.AppendFormat(@"<ITEM CN=""{0}"" ML=""{1}"" TYP=""{2}"">", col.Column, col.MaxLength, colType);
                // The value is wrapped in CDATA with one space on each side, so a reader gets
                // those spaces too; a null value yields "<![CDATA[  ]]>".
                sb.AppendFormat(@"<![CDATA[ {0} ]]>", col.Value);
                sb.Append(@"</ITEM>");
            }
            sb.AppendFormat(@"</OP>");

            return sb.ToString();
        }

        public OperationType Operation
        {
            get 
            {
                return this.opType;
            }
        }

        public string TableName
        {
            get
            {
                return tableName;
            }
        }

        public string IdentityColumnName
        {
            get
            {
                return identityColumnName;
            }
        }

        public object IdentityValue
        {
            get
            {
                return identityValue;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so columns added or removed through it show up in
        /// ToString and GetColumnValue.
        /// </summary>
        public List<ColumnValue> ColumnValues
        {
            get
            {
                return colValueList;
            }
        }

        /// <summary>
        /// Returns the value of the first column whose name matches. A null result means either
        /// there is no such column or that column's value is null.
        /// </summary>
        public object GetColumnValue(string colName)
        {
            foreach (var item in ColumnValues)
            {
                // The whole name is matched, ignoring case, so asking for "BASLIK_ID" never returns
                // "ILGILI_BASLIK_ID".
                if (string.Equals(item.Column, colName, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value;
                }
            }
            return null;
        }
    }
}
