using System;
using System.Runtime.CompilerServices;
using MevzUpdatePackerSvc;
using PriroTia.jaltezo.lg.sys;
using PriroTia.jaltezo.io.data.log;
using System.Data.SQLite;
using HtmlAgilityPack;
using System.Globalization;

namespace PriroTia.jaltezo.lg.update
{
    /// <summary>
    /// Turns one UpdateItem into SQL statements added to a QueryPool: the main statement, plus an
    /// optional timestamp update and an optional full-text index statement.
    /// </summary>
    class UpdaterSqlHelper
    {
        #region fts_operation
        
        /// <summary>
        /// Indexed by slot, which is the FTS_TABLES value minus 1. Each row of FTS_PREPARED_QUERIES
        /// has to stay in the same order as FTS_QUERY.
        /// </summary>
        private static readonly string[] FTS_COLUMNS = { "BASLIK", "ICERIK_YENI" };
        private static readonly string[,] FTS_PREPARED_QUERIES = 
            {
                {
                    "INSERT INTO BASLIK_FTS(docid,BASLIK) VALUES({0},'{1}');",      //INSERT
	                "DELETE FROM BASLIK_FTS WHERE docid = {0};",                    //DELETE
                    "UPDATE BASLIK_FTS SET BASLIK = '{0}' WHERE docid = {1};",      //UPDATE
                },
                {
                    "INSERT INTO DOSYALAR_FTS(docid,ICERIK_YENI) VALUES({0},'{1}');",
	                "DELETE FROM DOSYALAR_FTS WHERE docid = {0};",
                    "UPDATE DOSYALAR_FTS SET ICERIK_YENI = '{0}' WHERE docid = {1};",   
                }
            };
       
        #endregion

        enum FTS_TABLES
        {
            /// <summary>
            /// Value 0 is the "not an FTS table" result, because CastEnumType returns default(T)
            /// when the name doesn't match. A real table must never be given value 0.
            /// </summary>
            NAN00NULL = 0, //dummy
            BASLIKLAR,
            DOSYALAR
        }

        enum FTS_QUERY
        {
            INSERT=0,
            DELETE,
            UPDATE
        }


        /// <summary>
        /// Parses the name case-insensitively. Any failure quietly returns default(T), so an
        /// unknown name gives 0 rather than throwing.
        /// </summary>
        private static T CastEnumType<T>(string s)
        {
            T tmp = default(T);
            try
            {
                tmp = (T)Enum.Parse(typeof(T), s, true);
            }
            catch { }
            return tmp;
        }

        /// <summary>
        /// Values that are empty or only whitespace are skipped by insert and update, so an update
        /// can never blank out a column. A null Value throws here.
        /// </summary>
        private static  bool IsIgnorableValue(ColumnValue cv)
        {
            string val = ((string)cv.Value).Trim();
            return string.IsNullOrEmpty(val);
        }

        private static string Secure(string s)
        {
            return s.Replace("'", "''");
        }

        private static string Quote(string s)
        {
            return string.Format("'{0}'", Secure(s));
        }

        private static string QuoteName(string s)
        {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Text that parses as an invariant-culture number is written unquoted; anything else
        /// becomes a quoted string. So "42" stays 42, and "1e5" also passes through as a number.
        /// </summary>
        private static string SqlLiteral(object v)
        {
            string s = (Convert.ToString(v, CultureInfo.InvariantCulture) ?? "").Trim();
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return s;
            }
            return Quote(s);
        }

        private static DateTime LoadDateTime(string s)
        {
            s = s.Trim();

            try
            {
                // Tries the current culture first, then falls back to a fixed dd.MM.yyyy format.
                // If both fail, the result is 1970-01-01 rather than an error.
                return DateTime.Parse(s);
            }
            catch
            {
                //dd.mm.yyyy hh:mi:ss
                try
                {
                    return DateTime.ParseExact(s, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                }
                catch { }
            }
            //parse edemiyorsa epoch date atayalım
            return new DateTime(1970, 1, 1); 

        }

        private static string DateTimeToEpoch(DateTime time)
        {
            //epoch nesnesi olustur
            var epoch = new DateTime(1970, 1, 1);

            //timestamp al
            var timestamp = (long)(time - epoch).TotalSeconds;

            //timestamp'e cevir
            var data = timestamp.ToString();

            return data;
        }

        private static string  GetSQLiteDate(string s)
        {
            if (s==null)
	        {
                return null;
            }

            if (string.IsNullOrEmpty(s.Trim()))
            {
                return null;
            }

            // Blank input returns null, not SQL NULL text. In an INSERT, gtv would then put an
            // empty value into the list, so the date columns rely on not being blank.
            return string.Format("datetime({0}, 'unixepoch')", DateTimeToEpoch(LoadDateTime(s)));
        }
                
        private static string  GetSQLiteDateFromDateTime(DateTime date)
        {
            return string.Format("datetime({0}, 'unixepoch')", DateTimeToEpoch(date));
        }

        private static string GetSQLiteMinDate()
        {
            return "datetime(0,'unixepoch')";
        }


        private static string gtv(ColumnValue cv)
        {
            string val = ((string)cv.Value).Trim();

            // InternalType comes from the package TYP attribute. A type that isn't listed falls
            // back to number-or-quoted-string.
            switch (cv.InternalType.ToLower())
            {
                case "str":
                    return Quote(val);
                case "bool":
                    // Only the literal "false", in any case, maps to 0. Every other non-empty
                    // text, including "0", maps to 1.
                    return val.ToLower() == "false" ? "0" : "1";
                case "date":
                    return GetSQLiteDate(val);
                default:
                    return SqlLiteral(val);
            }
        }

        private static string DecodeHtmlCharacters(string input)
        {
            // Decodes decimal numeric entities such as "&#305;" into the character they name.
            // Pieces without ';' or with a non-decimal code are kept as they are, minus the "&#"
            // that the split removed.
            string[] parcae = input.Split(new string[] { "&#" }, StringSplitOptions.None);

            for (int i = 1; i < parcae.Length; i++)
            {
                int kod = parcae[i].IndexOf(';');
                if (kod < 0)
                {
                    continue;
                }
                string karakter = parcae[i].Substring(0, kod);
                int karakterDegisim;


                try
                {
                    karakterDegisim = Convert.ToInt32(karakter, 10);

                    parcae[i] = (char)karakterDegisim + parcae[i].Substring(kod + 1);

                }
                catch { }
            }

            return String.Join("", parcae);

        }

        //FTS PREPROCESS
        private static string PrepareSecureFtsString(string s)
        {
            //s can not be null
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            // The package writer wraps each value in spaces inside its CDATA; the table columns get
            // the value trimmed (gtv), so the index text is trimmed the same way.
            s = DecodeHtmlCharacters(s.Trim());

            // Quotes are doubled here because the FTS templates put the text directly inside
            // '...'.
            s = s.Replace("'", "''");  //escape operation need
            s = s.Replace("\r\n"," ");  //remove \r\n characters due fts3 unsync issues
            s = s.Replace("\t", " ");  //remove \t characters due ftr3 unsync issue
            s = s.Replace("\0", " ");  //remove \0 characters due fts3 init amendment
            s = s.Replace("&nbsp;", " "); //space
            s = s.Replace("&amp;", "");
            s = s.Replace("&quot;", "");
            s = s.Replace("&lt;", "");
            s = s.Replace("&gt;", "");
            s = s.Replace("&lsquo;", "");
            s = s.Replace("&rsquo;", "");
            s = s.Replace("&ldquo;", "");
            s = s.Replace("&rdquo;", "");
            s = s.Replace("&prime;", "");
            s = s.Replace("&Prime;", "");

            return s;
        }

        private static string PrepareHtmlDocumentForFts(string document)
        {
            //s can not be null
            if (string.IsNullOrEmpty(document))
            {
                return "";
            }

            string res;
            HtmlDocument doc = new HtmlDocument();

            doc.LoadHtml(document);

            try
            {
                //sadece body nodundan okuma yapıyoruz
                res = doc.DocumentNode.SelectSingleNode("//body").InnerText;
            }
            catch  //body elementi bulunamıyor fts indexlemesinde fake body yaratıp query sonunda dilimlerken atlayacağız
            {
                res = document;
            }

            res = PrepareSecureFtsString(res);

            if (doc.DocumentNode != null)
            {
                doc.DocumentNode.RemoveAll(); //html document nodeları silelim
            }
            return res;

        }

        private static QueryItem PrepareFtsQuery(UpdateItem item,int slot,int op)
        {
            QueryItem query=null;
            //Generate FTS Formatted Query String
            string queryStr = FTS_PREPARED_QUERIES[slot, op];

            //!!!for html documents use prepare html document for fts

            object column = item.GetColumnValue(FTS_COLUMNS[slot]);

            // Only the DOSYALAR slot holds HTML. For deletes the column isn't used in the
            // statement, so it goes through the plain path.
            if (slot==(int)FTS_TABLES.DOSYALAR-1 && op!=(int)FTS_QUERY.DELETE)
            {
                column = PrepareHtmlDocumentForFts((string) column);
            }
            else
            {
                column = PrepareSecureFtsString((string)column);
            }

            switch (op)
            {
                case (int)FTS_QUERY.INSERT:
                    query = new QueryItem(item.TableName + "_FTS", QueryItem.QueryType.Insert);
                    // The FTS docid is the source row's identity, which keeps the index row tied
                    // to the table row for later update and delete.
                    query.QueryString = string.Format(queryStr, SqlLiteral(item.IdentityValue), column);
                    break;
                case (int)FTS_QUERY.DELETE:
                    query = new QueryItem(item.TableName + "_FTS", QueryItem.QueryType.Delete);
                    query.QueryString = string.Format(queryStr, SqlLiteral(item.IdentityValue));
                    break;
                case (int)FTS_QUERY.UPDATE:
                    query = new QueryItem(item.TableName + "_FTS", QueryItem.QueryType.Update);
                    query.QueryString = string.Format(queryStr, column, SqlLiteral(item.IdentityValue));
                    break;
            }

            return query;
        }

        private static QueryItem GenerateFtsIfApplicable(UpdateItem item, FTS_QUERY opType)
        {
            int op = (int)opType;
            //1. check table name is eligible for fts access
            FTS_TABLES tblEnum = CastEnumType<FTS_TABLES>(item.TableName);

            // Only tables named in FTS_TABLES get an index statement; every other table returns
            // null.
            if (tblEnum == FTS_TABLES.NAN00NULL)
            {
                return null;
            }

            //slottan text columnu belirlensin
            int slot = (int) tblEnum - 1; //enum diziye o

            return PrepareFtsQuery(item, slot, op);
        }

        //timestampler
        private static QueryItem GenerateUpdateTimeStampQueryForLinkler(UpdateItem item, bool isInsert)
        {

            string queryString = "";
            //update baslik
            if (item.TableName!="LINKLER")
            {
                return null;
            }

            //eğer hidden bir kayıt baslik sonucuda degistirilemez
            //bir kayıt embedded olabilir tracker ta embedded record hidden olarak ayarlanmış olabilir
            if (item.IsHidden)
            {
                return null;
            }

            //form
            QueryItem query = new QueryItem("BASLIKLAR", QueryItem.QueryType.Update);

            //datetonow
            string dateValue = GetSQLiteDateFromDateTime(DateTime.Now);

            query.QueryString = "UPDATE BASLIKLAR SET ";
            queryString = string.Format("DUZENLEME_TARIHI = {0}", 
                dateValue); 

            //update olusturma date
            if (isInsert)
            {
                queryString += string.Format(", OLUSTURMA_TARIHI = {0}",
                    dateValue);
            }

            //query string
            //güncel bilgi olan tarihi seçelim ki forkingte hatıra kaynaklı hatalar oluşmasın
            query.QueryString += queryString + " WHERE " + 
                string.Format("ID = {0};", SqlLiteral(item.GetColumnValue("BASLIK_ID")));

            //sorgu cevir
            return query;
        }

        private static QueryItem GenerateUpdateTimeStampQueryForBaslik(UpdateItem item, bool isInsert)
        {
            if (item.TableName != "BASLIKLAR")
            {
                return null;
            }


            QueryItem query;
            //hidden update time stamp
            if (item.IsHidden)
            {
                query = new QueryItem("BASLIKLAR", QueryItem.QueryType.Update);
                string zeroDate = GetSQLiteMinDate();
                
                // Hidden headings get NULL dates instead of the parsed ones. The zeroDate computed
                // above isn't used in the statement.
                query.QueryString = "UPDATE BASLIKLAR SET DUZENLEME_TARIHI = NULL";

                if (isInsert)
                {
                    query.QueryString += ", OLUSTURMA_TARIHI = NULL";
                }

                query.QueryString += string.Format(" WHERE ID={0};", SqlLiteral(item.IdentityValue));  
            }
            else
            {
                //form
                query = new QueryItem("BASLIKLAR", QueryItem.QueryType.Update);

                // A missing column will throw on ToString if GetColumnValue returns null for it.
                string date = GetSQLiteDate(item.GetColumnValue("DUZENLEME_TARIHI").ToString());
                string dyear = GetSQLiteDate(item.GetColumnValue("OLUSTURMA_TARIHI").ToString());

                //update duzenleme date
                if (!string.IsNullOrEmpty(date))
                {
                    query.QueryString = string.Format("UPDATE BASLIKLAR SET DUZENLEME_TARIHI = {0}", date);
                }

                //update olusturma date
                if (isInsert && !string.IsNullOrEmpty(dyear))
                {
                    // If DUZENLEME_TARIHI was empty, QueryString starts with ", OLUSTURMA_TARIHI"
                    // and has no UPDATE prefix. Valid decides whether that gets queued.
                    query.QueryString += string.Format(", OLUSTURMA_TARIHI = {0}", dyear);
                }

                if (string.IsNullOrEmpty(query.QueryString))
                {
                    return null;
                }

                query.QueryString += string.Format(" WHERE ID={0};", SqlLiteral(item.IdentityValue));
            }

            //sorgu cevir
            return query;
        }

        //generate update if applicable
        private static QueryItem GenerateUpdateTimeStampQuery(UpdateItem item, bool isInsert)
        {
            if (item == null)
            {
                return null;
            }

            //eger ınsert values icerisinde content column varsa ya da update values icinde content column
            //varsa gerekli olsun gerekmesin timestamp time update edilsin

            switch(item.TableName.ToUpper())
            {
                // Only BASLIKLAR gets a timestamp query. The LINKLER generator above is never
                // routed to from here.
                case "BASLIKLAR":
                    return GenerateUpdateTimeStampQueryForBaslik(item, isInsert);
            }
            return null;
        }
        
        
        //generate regular sql
        public static void GenerateSqlQuery(QueryPool pool, UpdateItem item)
        {
            QueryItem query = null;
            QueryItem ftsquery = null;
            QueryItem tstamp = null;

            string values = "";

            QueryPoolIdType pType = QueryPoolIdType.Insertion;

            //boş columnlar
            int emptyColumns=0;

            //set edilen columnlar
            int setColumns = 0;

            switch (item.Operation)
            {
                //insert
                case OperationType.Insert:
                    pType = QueryPoolIdType.Insertion;

                    //create queryitem
                    query = new QueryItem(item.TableName, QueryItem.QueryType.Insert);

                    //table info
                    query.QueryString = string.Format("INSERT INTO {0} (", QuoteName(item.TableName));
                    values = " VALUES(";

                    //insert columns values

                    for (int i = 0; i < item.ColumnValues.Count; i++)
                    {
                        ColumnValue cv = item.ColumnValues[i];
                        
                        //varchar / nvarchar alan boş oldugu için atlanıyor
                        if (IsIgnorableValue(cv))
                        {
                            //varchar nvarchar field size or nullability issue 
                            //post execution da bu sütunlar dan biri eksik o yüzden disarda cache leme yapılıyor
                            emptyColumns++;
                            continue;
                        }

                        // Places a comma before every value except the first non-skipped column.
                        // The count subtracts the empty columns seen so far, so skipped leading
                        // columns don't cause a leading comma.
                        if (i - emptyColumns > 0)
                        {
                            query.QueryString += ",";
                            values += ",";
                        }

                        query.QueryString += QuoteName(cv.Column);
                        values += gtv(cv);
                    }

                    //fts update

                    ftsquery = GenerateFtsIfApplicable(item, FTS_QUERY.INSERT);

                    // When every column is empty, a DEFAULT VALUES insert is written instead of an
                    // empty column list. No timestamp query is made in that case.
                    if (emptyColumns < item.ColumnValues.Count)
                    {
                        //configure just sql
                        values += ");";
                        //append values to query
                        query.QueryString += ") " + values;

                        //update timestamp
                        tstamp = GenerateUpdateTimeStampQuery(item,true);
                    }
                    else
                    {
                        //if there is no value found insert defaults
                        //since _rowid_ is not control we can update read id
                        query.QueryString = string.Format("INSERT INTO {0} DEFAULT VALUES;", QuoteName(item.TableName));
                    }


                    //store last inserted id on server
                    query.PostExec += (de, us) =>
                        {
                            UpdateItem tmpItem = (UpdateItem)us;

                            //record id can has different types:long/int or string value
                            //we should parse them and handle them as same;
                            int lserverid;
                            // Checks afterwards that the local last-inserted id equals the
                            // package's id. A non-integer id always reports a mismatch.
                            if (int.TryParse(tmpItem.IdentityValue.ToString(), out lserverid))
                            {
                                int llocalid = de.GetLastInserted(tmpItem.TableName);

                                Log.Verbose("localLastInserted={0}, serverLastInserted={1}", llocalid, lserverid);
                                
                                //stored lastinserted
                                return (llocalid == lserverid);
                                
                            }
                            return false;
                        };

                    //set puser state
                    query.PostExecUserState = item;

                    break;
                //update
                case OperationType.Update:
                    pType = QueryPoolIdType.Update;
                    //create queryitem
                    query = new QueryItem(item.TableName, QueryItem.QueryType.Update);

                    query.QueryString = string.Format("UPDATE {0} SET ", QuoteName(item.TableName));

                    //update columns
                    for (int i = 0; i < item.ColumnValues.Count; i++)
                    {
                        ColumnValue cv = item.ColumnValues[i];

                        //varchar / nvarchar alan boş oldugu için atlanıyor
                        //NVARCHAR(20) ALANI BOŞ GÖNDERILIYORSA ATLA
                        //boş columnlar surekli update ile dolatılıyor olabilir
                        if (IsIgnorableValue(cv))
                        {
                            continue;
                        }

                        if (setColumns > 0)
                        {
                            query.QueryString += ",";
                        }

                        query.QueryString += string.Format("{0}={1}", QuoteName(cv.Column), gtv(cv));
                        setColumns++;
                    }

                    //set identity
                    query.QueryString += string.Format(" WHERE {0}={1};", 
                        QuoteName(item.IdentityColumnName), SqlLiteral(item.IdentityValue));

                    //update timestamp
                    tstamp = GenerateUpdateTimeStampQuery(item,false);

                    //fts update
                    ftsquery = GenerateFtsIfApplicable(item, FTS_QUERY.UPDATE);

                    break;
                //delete
                case OperationType.Delete:
                    pType = QueryPoolIdType.Deletion;

                    //create queryitem
                    query = new QueryItem(item.TableName, QueryItem.QueryType.Delete);

                    query.QueryString = string.Format("DELETE FROM {0} WHERE {1}={2};",
                        QuoteName(item.TableName), QuoteName(item.IdentityColumnName), SqlLiteral(item.IdentityValue));

                    //fts update
                    ftsquery = GenerateFtsIfApplicable(item, FTS_QUERY.DELETE);

                    Log.Verbose("SqlGen: Record will be delete from {0} by id = {1}",
                        item.TableName, item.IdentityValue);

                    break;
            }

            // The pool keeps statements separated by type: the main statement first, then the
            // timestamp update, then the FTS statement.
            if (query!=null&&query.Valid)
            {
                pool.Add(pType, query);
            }

            if (tstamp!=null&&tstamp.Valid)
            {
                pool.Add(QueryPoolIdType.Update, tstamp); //bunları degitirme
            }

            if (ftsquery!=null&&ftsquery.Valid)
            {
                pool.Add(QueryPoolIdType.FullTextOp, ftsquery);
            }

        }
    }
}
