/*
 * Reads and writes the application's SQLite tables: BASLIKLAR rows with their TURLER categories,
 * DOSYALAR content, LINKLER relations, full-text matches from BASLIK_FTS and DOSYALAR_FTS, per-row
 * user values in KULLANICI_DATA, and one AYARLAR setting. Most methods open their own
 * SQLiteConnection from connStr, run one query, and copy each reader column by ordinal into a
 * model object, using 0, "", false or DateTime.MinValue for NULLs. RemoveBaslikUpdateDate and
 * SetLastAppliedUpdatePackage go through DatabaseExecutor instead and do nothing when its Open
 * fails. GetDosyaByID hands the Dosya it builds to the highlight and notes loaders, which fill
 * that object in place. Apart from the connection string, no state outlives a call, so the methods
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Globalization;

namespace PriroTia
{
    public class DataLayer
    {
        /// <summary>
        /// Set once per instance from DatabaseExecutor.SQLITE_CS; every method that builds an
        /// SQLiteConnection directly uses this string.
        /// </summary>
        private string connStr = PriroTia.jaltezo.lg.sys.DatabaseExecutor.SQLITE_CS;

        /// <summary>
        /// Extension of the update package files.
        /// </summary>
        public const string UpdatePackageFileExt = "mup";

        public DataLayer() { }

        ~DataLayer() { }

        // Removes BASLIKLAR.DUZENLEME_TARIHI for the given baslikId, or for all records when baslikId is not positive
        public void RemoveBaslikUpdateDate(int baslikId)
        {
            // This base statement would clear every row; the WHERE clause added below narrows it,
            // and it is built only after Open succeeds.
            string sqlStr = "UPDATE BASLIKLAR SET DUZENLEME_TARIHI = NULL";

            PriroTia.jaltezo.lg.sys.DatabaseExecutor sqldb = new PriroTia.jaltezo.lg.sys.DatabaseExecutor();

            // When Open returns false, no statement runs and the method returns without any signal
            // to the caller.
            if (sqldb.Open())
            {
                // For example, baslikId 42 gives "UPDATE BASLIKLAR SET DUZENLEME_TARIHI = NULL
                // WHERE ID = 42". Zero or a negative id takes the else branch, which has the same
                // final effect as clearing all rows but only touches rows that are not already
                // NULL.
                if ( baslikId > 0 )
                {
                    sqlStr += string.Format(" WHERE ID = {0}", baslikId);
                }
                else
                {
                    sqlStr += " WHERE DUZENLEME_TARIHI IS NOT NULL";
                }
                sqldb.ExecuteCommand(sqlStr);
                // Release is called only on the path where Open succeeded, so it always pairs with
                // a successful Open.
                sqldb.Release();
            }
        }

        // BASLIKLAR.DUZENLEME_TARIHI dolu olan, guncellenmis mevzuatlar
        public List<UpdateLog> GetLastUpdateLogs()
        {
            // A positive value limits the result to rows edited within that many days. Zero or
            // less turns off the age limit and switches on the 1970 filter in the read loop.
            int ux_expiration_days = Program.appSettings.UpdateLogExpirationDays;

            // DIFF_DAYS is inserted at ordinal 2 only when an age limit applies, which shifts
            // every later column by one. With a limit, BASLIK, DUZENLEME_TARIHI, DATA and ADI sit
            // at 3, 5, 6 and 7. Without one, they sit at 2, 4, 5 and 6. All reads past DOSYA_ID
            // add offsets to this base.
            int ux_column_count = ( ux_expiration_days > 0 ? 3 : 2 );

            // Sentinel date that the read loop compares against DUZENLEME_TARIHI when no age limit
            // applies.
            DateTime dtMin = new DateTime(1970, 1, 1);

            List<UpdateLog> updateLogs = new List<UpdateLog>();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                com.CommandText = "SELECT " +
                                  "     BAS.ID, " +
                                  "     BAS.DOSYA_ID ";

                if(ux_expiration_days > 0)
                {
                    // julianday gives fractional days, so a row edited 36 hours ago has DIFF_DAYS
                    // of 1.5.
                    com.CommandText += ", julianday('now') - julianday(BAS.DUZENLEME_TARIHI) AS DIFF_DAYS";
                }

                // The type 76 join brings in the value written by SaveGuncellemeFlag. TURLER is
                // joined on TEPE_TUR_ID, so TTUR.ADI is the top-level category name. Both joins
                // are LEFT, so rows without a match still appear.
                com.CommandText += "    ,BAS.BASLIK, " +
                                   "     BAS.OLUSTURMA_TARIHI, " +
                                   "     BAS.DUZENLEME_TARIHI, " +
                                   "     USR.DATA ," +
                                   "    TTUR.ADI " +
                                   "FROM BASLIKLAR BAS " +
                                   "LEFT JOIN KULLANICI_DATA USR ON (BAS.ID = USR.BASLIK_ID AND USR.TYPE = 76) " +
                                   "LEFT JOIN TURLER TTUR ON (TTUR.ID = BAS.TEPE_TUR_ID) " +
                                   "WHERE BAS.DUZENLEME_TARIHI IS NOT NULL AND BAS.DOSYA_ID > 0";

                if ( ux_expiration_days > 0 )
                {
                    // With a limit of 7, a row edited 6.9 days ago is kept and one edited 7.5 days
                    // ago is dropped. A 1970 sentinel row has a DIFF_DAYS in the thousands, so it
                    // is removed here without the loop's date check.
                    com.CommandText += " AND DIFF_DAYS < " + ux_expiration_days.ToString();
                }

                // Newest edits come first, and the returned list keeps that order.
                com.CommandText += " ORDER BY BAS.DUZENLEME_TARIHI DESC";

                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    UpdateLog updatelog = new UpdateLog();
                    updatelog.BaslikId = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    updatelog.DosyaId = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));
                    // Ordinal ux_column_count is BASLIK whether or not DIFF_DAYS was selected.
                    updatelog.Baslik = reader.GetString(ux_column_count);
                    // Reads DUZENLEME_TARIHI, which the WHERE clause has already required to be
                    // non-NULL.
                    updatelog.Tarih = (reader.IsDBNull(ux_column_count + 2) ? reader.GetDateTime(ux_column_count + 2) : reader.GetDateTime(ux_column_count + 2));
                    // KULLANICI_DATA.DATA holds the flag as text, as SaveGuncellemeFlag writes it.
                    // A missing type 76 row yields 0.
                    updatelog.Flag = Convert.ToInt32(reader.IsDBNull(ux_column_count + 3) ? "0" : reader.GetString(ux_column_count + 3));
                    // The fallback name covers rows whose TEPE_TUR_ID has no TURLER match.
                    updatelog.TepeTur = (reader.IsDBNull(ux_column_count + 4) ? "Bilinmeyen" : reader.GetString(ux_column_count + 4));

                    // This check is needed only without an age limit, because otherwise the
                    // DIFF_DAYS condition already drops rows dated 1970-01-01.
                    if ( ux_expiration_days <= 0 )
                    {
                        // ux_expiration_days = 0 ise veri tabaninda duzenleme tarihi null olmayan fakat kullanici tarafinda 
                        // degistirmemis (DUZENLEME_TARIHI = 1970.1.1) herhangi bir kayit varsa onu filtrele
                        if ( updatelog.Tarih.Date == dtMin.Date)
                        {
                            updatelog = null;
                            // continue skips the Add below, so the sentinel row never reaches the
                            // result.
                            continue;
                        }
                    }

                    updateLogs.Add(updatelog);
                }
                
            }
            // The list is empty when no row matches, never null.
            return updateLogs;
        }

        // Ana Kategoriler
        public List<AnaKategori> GetAnaKategoriler()
        {
            List<AnaKategori> anaKategoriList = new List<AnaKategori>();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                // Only active categories with no parent are returned, in SIRA order, so this
                // yields the top level of the TURLER tree.
                com.CommandText = "SELECT ID, ADI, SIRA " +
                                  "FROM TURLER " +
                                  "WHERE AKTIF = 1 AND UST_ID IS NULL " +
                                  "ORDER BY SIRA";

                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    AnaKategori akat = new AnaKategori();
                    akat.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    akat.Adi = (reader.IsDBNull(1) ? "" : reader.GetString(1));
                    akat.Sira = (reader.IsDBNull(2) ? 0 : reader.GetInt32(2));
                    anaKategoriList.Add(akat);
                }
            }
            return anaKategoriList;
        }

        // FTS Search
        public List<FTS> GetBasliklarFTS(string Keyword)
        {
            // Decides where each result's Keywords come from. When true, the search text or the
            // found tokens are used. When false, the terms are pulled from the highlighted
            // snippet.
            bool isExactSearch = false; // FTS Phrase Search condition flag
            string[] foundWords = null; // FTS Search Tokens

            string keyw = Keyword; // FTS Search keyword


            List<FTS> dosyaList = new List<FTS>();

            // Input the caller already wrapped in double quotes is treated as a phrase and passed
            // to MATCH unchanged.
            if (keyw.StartsWith("\"") && keyw.EndsWith("\""))
            {
                isExactSearch = true;
            }

            // When Stat.IsAdjacentWord accepts the raw keyword, it is wrapped in double quotes,
            // which FTS MATCH reads as a phrase query.
            if (Stat.IsAdjacentWord(Keyword)) // FTS Phrase Search
            {
                keyw = string.Format("\"{0}\"", Keyword);
                isExactSearch = true;
            }
            else if (Stat.IsPartedAdjacentWord(Keyword, out foundWords)) // FTS Phrase Search with FTS Search Tokens
            {
                keyw = string.Format("\"{0}\"", Keyword);
                isExactSearch = true;
            }

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                // Two FTS queries are combined: title matches, where the FTS docid is
                // BASLIKLAR.ID, and content matches, where the docid is the DOSYA_ID. snippet
                // wraps hits in <usk><b>…</b></usk> so the terms can be found and the outer tag
                // removed later. The TIP literal marks which index a row came from. UNION drops
                // rows that are identical in all seven columns. The outer ORDER BY puts the newest
                // OLUSTURMA_TARIHI first and breaks ties by BASLIK_ID descending.
                string fts_sql = "SELECT * FROM ( " +
                                 "SELECT        'Başlık' TIP,   " +
                                 "        bas.DOSYA_ID DOSYA_ID, " +
                                 "        snippet(fts.BASLIK_FTS,'<usk><b>','</b></usk>','...') TEXT, " +
                                 "        anatur.ADI KATEGORI, " +
                                 "        tur.ADI ALT_KATEGORI, " +
                                 "        bas.ID BASLIK_ID, " +
                                 "        bas.OLUSTURMA_TARIHI " +
                                 " FROM BASLIK_FTS fts " +
                                 " INNER JOIN BASLIKLAR bas ON (bas.ID = fts.docid AND bas.DOSYA_ID > 0) " +
                                 " INNER JOIN TURLER tur ON (bas.TUR_ID = tur.ID) " +
                                 " INNER JOIN TURLER anatur ON (bas.TEPE_TUR_ID = anatur.ID) " +
                                 " WHERE fts.BASLIK MATCH @icerik " +

                                 " UNION " + 

                                 " SELECT " + 
                                 "        'İçerik' TIP, " +
                                 "        fts.docid DOSYA_ID, " +
                                 "        snippet(fts.DOSYALAR_FTS,'<usk><b>','</b></usk>','...') TEXT, " +
                                 "        anatur.ADI KATEGORI, " +
                                 "        tur.ADI ALT_KATEGORI, " +
                                 "        bas.ID BASLIK_ID, " +
                                 "        bas.OLUSTURMA_TARIHI " +
                                 " FROM DOSYALAR_FTS fts " +
                                 " INNER JOIN BASLIKLAR bas ON (bas.DOSYA_ID = fts.docid AND bas.DOSYA_ID > 0) " +
                                 " INNER JOIN TURLER tur ON (bas.TUR_ID = tur.ID) " +
                                 " INNER JOIN TURLER anatur ON (bas.TEPE_TUR_ID = anatur.ID) " +
                                 " WHERE fts.ICERIK_YENI MATCH @icerik AND fts.docid > 0 " +
                                 " ) fts ORDER BY fts.OLUSTURMA_TARIHI DESC, fts.BASLIK_ID DESC";

                SQLiteCommand command = new SQLiteCommand(fts_sql, connection);
                // The keyword is bound as a parameter rather than placed in the SQL text. The same
                // trimmed string sets both its declared size and its value, and both MATCH clauses
                // share it.
                SQLiteParameter par = new SQLiteParameter("@icerik", DbType.String, (keyw.Trim()).Length);
                par.Value = keyw.Trim();
                command.Parameters.Add(par);

                SQLiteDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    FTS f = new FTS();
                    f.Tip = (reader.IsDBNull(0) ? "" : reader.GetString(0));
                    // Holds bas.DOSYA_ID for title rows and fts.docid for content rows. The join
                    // makes these the same value.
                    f.DosyaID = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));
                    f.Text = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                    f.Kategori = (reader.IsDBNull(3) ? "" : reader.GetString(3));
                    f.AltKategori = (reader.IsDBNull(4) ? "" : reader.GetString(4));
                    f.BaslikID = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5));

                    if ( isExactSearch )
                    {
                        // For example, the input "\"kira sözleşmesi\"" with no found tokens gives
                        // Keywords ["kira sözleşmesi"], because the surrounding quote characters
                        // are trimmed.
                        f.Keywords = (foundWords != null ? foundWords : new string[]{ Keyword.Trim(new char[] { '"' }) });
                    }
                    else
                    {
                        // Runs while the snippet still carries the usk markers.
                        f.Keywords = Stat.ExtractResultKeywords(f.Text);
                    }

                    // Strips the usk tag once keywords are taken, so the Text the caller gets
                    // keeps the snippet's <b> markup.
                    f.Text = Stat.RemoveTag(f.Text, "usk");

                    dosyaList.Add(f);
                }
            }
            return dosyaList;
        }

        // ID ye ait baslik
        public Baslik GetBaslikById(int ID)
        {
            // Returned even when no row matches or the row is inactive, so a caller detects "not
            // found" from the default field values rather than from null.
            Baslik b = new Baslik();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                // The type 70 join supplies the value written by SaveBaslikFlag. The AKTIF = 1
                // filter means inactive titles are never returned by id.
                com.CommandText = "SELECT BAS.ID,BAS.UST_ID,BAS.BASLIK,BAS.TUR_ID,BAS.SIRA,BAS.DOSYA_ID," +
                                   "BAS.OLUSTURMA_TARIHI,BAS.DUZENLEME_TARIHI,BAS.SAYI_NO,BAS.ESAS_NO,BAS.KARAR_NO,BAS.DAIRE_NO,BAS.BELGE_YIL,BAS.AKTIF,USR.DATA " +
                                   "FROM BASLIKLAR BAS " +
                                   "LEFT JOIN KULLANICI_DATA USR ON (BAS.ID = USR.BASLIK_ID AND USR.TYPE = 70) " +
                                   "WHERE BAS.ID = @ID AND BAS.AKTIF = 1";

                com.Parameters.AddWithValue("@ID", ID);

                // SingleRow asks the provider for at most one row; the WHERE on ID already expects
                // a single match.
                SQLiteDataReader reader = com.ExecuteReader(System.Data.CommandBehavior.SingleRow);

                if (reader.Read())
                {
                    b.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    b.UstID = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));
                    b.BaslikMetni = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                    b.TurID = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3));
                    b.Sira = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4));
                    b.DosyaID = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5));
                    b.OlusturmaTarihi = (reader.IsDBNull(6) ? DateTime.MinValue : reader.GetDateTime(6));
                    b.DuzenlemeTarihi = (reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7));
                    b.SayiNo = (reader.IsDBNull(8) ? "" : reader.GetString(8));
                    b.EsasNo = (reader.IsDBNull(9) ? "" : reader.GetString(9));
                    b.KararNo = (reader.IsDBNull(10) ? "" : reader.GetString(10));
                    b.DaireNo = (reader.IsDBNull(11) ? "" : reader.GetString(11));
                    b.BelgeYil = (reader.IsDBNull(12) ? 0 : reader.GetInt32(12));
                    b.Aktif = (reader.IsDBNull(13) ? false : reader.GetBoolean(13));
                    b.Flag = Convert.ToInt32(reader.IsDBNull(14) ? "0" : reader.GetString(14)); // Bookmark Value
                }
                reader.Close();
            }
            return b;
        }

        // TUR ID ye ait basliklar
        public List<Baslik> GetBasliklarByTurID(int TurID=0)
        {
            List<Baslik> basliklar = new List<Baslik>();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                com.CommandText = "SELECT BAS.ID,BAS.UST_ID,BAS.BASLIK,BAS.TUR_ID,BAS.SIRA,BAS.DOSYA_ID," +
                                  "BAS.OLUSTURMA_TARIHI,BAS.DUZENLEME_TARIHI,BAS.SAYI_NO,BAS.ESAS_NO,BAS.KARAR_NO,BAS.DAIRE_NO,BAS.BELGE_YIL,BAS.AKTIF,USR.DATA " +
                                  "FROM BASLIKLAR BAS " +
                                  "LEFT JOIN KULLANICI_DATA USR ON (BAS.ID = USR.BASLIK_ID AND USR.TYPE = 70) " +
                                  "WHERE BAS.AKTIF = 1 AND BAS.TEPE_TUR_ID = " + TurID + " AND BAS.UST_ID IS NOT NULL " +
                                  "ORDER BY BAS.SIRA";

                SQLiteDataReader reader = com.ExecuteReader();

                
                while (reader.Read())
                {  
                    Baslik tmp = new Baslik();
                    tmp.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    tmp.UstID = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));

                    // For TurID above 1, the title is lowercased and then title-cased with the
                    // current culture, so "GENEL HÜKÜMLER" becomes "Genel Hükümler". Categories 0
                    // and 1 keep the stored text as is.
                    if( TurID > 1)
                    {
                        tmp.BaslikMetni = CultureInfo.CurrentCulture.TextInfo.ToTitleCase((reader.IsDBNull(2) ? "" : reader.GetString(2)).ToLower());
                    }
                    else
                    {
                        tmp.BaslikMetni = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                    }
                    tmp.TurID = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3));
                    tmp.Sira = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4));
                    tmp.DosyaID = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5));
                    tmp.OlusturmaTarihi = (reader.IsDBNull(6) ? DateTime.MinValue : reader.GetDateTime(6));
                    tmp.DuzenlemeTarihi = (reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7));
                    tmp.SayiNo = (reader.IsDBNull(8) ? "" : reader.GetString(8));
                    tmp.EsasNo = (reader.IsDBNull(9) ? "" : reader.GetString(9));
                    tmp.KararNo = (reader.IsDBNull(10) ? "" : reader.GetString(10));
                    tmp.DaireNo = (reader.IsDBNull(11) ? "" : reader.GetString(11));
                    tmp.BelgeYil = (reader.IsDBNull(12) ? 0: reader.GetInt32(12));
                    tmp.Aktif = (reader.IsDBNull(13) ? false : reader.GetBoolean(13));
                    tmp.Flag = Convert.ToInt32(reader.IsDBNull(14) ? "0" : reader.GetString(14)); // Bookmark Value
                    basliklar.Add(tmp);
                }
            }
            return basliklar;
        }

        public List<Baslik> GetBasliklar(int UstID = 0)
        {
            string strUstIDColumn = "";

            // A positive UstID limits the result to direct children of that row. Zero or a
            // negative value returns every active row in the table.
            if (UstID > 0)
            {
                // For example, UstID 5 adds " AND BAS.UST_ID = 5 " between the AKTIF filter and
                // ORDER BY. The surrounding spaces keep the SQL tokens apart.
                strUstIDColumn = " AND BAS.UST_ID = " + UstID + " ";
            }

            List<Baslik> basliklar = new List<Baslik>();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                com.CommandText = "SELECT BAS.ID,BAS.UST_ID,BAS.BASLIK,BAS.TUR_ID,BAS.SIRA,BAS.DOSYA_ID," +
                                  "BAS.OLUSTURMA_TARIHI,BAS.DUZENLEME_TARIHI,BAS.SAYI_NO,BAS.ESAS_NO,BAS.KARAR_NO,BAS.DAIRE_NO,BAS.BELGE_YIL,BAS.AKTIF,USR.DATA " +
                                  "FROM BASLIKLAR BAS LEFT JOIN KULLANICI_DATA USR ON (BAS.ID = USR.BASLIK_ID AND USR.TYPE = 70) " +
                                  "WHERE BAS.AKTIF = 1 " + strUstIDColumn + " ORDER BY BAS.SIRA";

                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {

                    Baslik tmp = new Baslik();
                    tmp.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    tmp.UstID = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));
                    tmp.BaslikMetni = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                    tmp.TurID = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3));
                    tmp.Sira = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4));
                    tmp.DosyaID = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5));
                    tmp.OlusturmaTarihi = (reader.IsDBNull(6) ? DateTime.MinValue : reader.GetDateTime(6));
                    tmp.DuzenlemeTarihi = (reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7));
                    tmp.SayiNo = (reader.IsDBNull(8) ? "" : reader.GetString(8));
                    tmp.EsasNo = (reader.IsDBNull(9) ? "" : reader.GetString(9));
                    tmp.KararNo = (reader.IsDBNull(10) ? "" : reader.GetString(10));
                    tmp.DaireNo = (reader.IsDBNull(11) ? "" : reader.GetString(11));
                    tmp.BelgeYil = (reader.IsDBNull(12) ? 0 : reader.GetInt32(12));
                    tmp.Aktif = (reader.IsDBNull(13) ? false : reader.GetBoolean(13));
                    tmp.Flag = Convert.ToInt32(reader.IsDBNull(14) ? "0" : reader.GetString(14)); // Bookmark Value
                    basliklar.Add(tmp);
                    
                }
            }
            return basliklar;
        }

        // SQLite userdata type = "H" highlight datalarını getirme
        public void GetUserHighlightDataForDosya(Dosya dosya)
        {
            SQLiteConnection SQL = new SQLiteConnection(this.connStr);

            try
            {
                SQL.Open();
                SQLiteCommand Command = SQL.CreateCommand();
                // TYPE is compared with the text 'H' here, while other methods compare it with 70
                // and 76; each kind of user data has its own TYPE value.
                Command.CommandText = "SELECT ID, BASLIK_ID, DATA FROM KULLANICI_DATA WHERE TYPE='H' AND BASLIK_ID = @ID";
                Command.Parameters.AddWithValue("@ID", dosya.BaslikID);
                
                // Errors while reading are swallowed, and rows added before the failure stay in
                // the list. A failure in Open is not caught, because the outer try has only a
                // finally.
                try
                {
                    SQLiteDataReader dr = Command.ExecuteReader();
                    while (dr.Read())
                    {
                        UserDataObject userObj = new UserDataObject();
                        userObj.Type = 'H'; // highlight type
                        userObj.Id = dr.GetInt32(0);
                        userObj.BaslikId = dr.GetInt32(1);
                        userObj.Data = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                        dosya.UserHighlights.Add(userObj);
                    }

                    Command.Dispose();
                    dr.Close();
                }
                catch { }
            }
            finally
            {
                if (SQL != null)
                {
                    SQL.Dispose();
                }
            }
        }

        // SQLite userdata type = "N" not datalarını getirme
        public void LoadUserNotesDataForDosya(Dosya dosya)
        {
            using (SQLiteConnection Connection = new SQLiteConnection(this.connStr))
            {
                Connection.Open();
                SQLiteCommand Command = Connection.CreateCommand();
                // Notes are kept as one row per BASLIK_ID. SingleRow and the if below read at most
                // one of them.
                Command.CommandText = "SELECT ID, BASLIK_ID, DATA FROM KULLANICI_DATA WHERE TYPE='N' AND BASLIK_ID = @ID";
                Command.Parameters.AddWithValue("@ID", dosya.BaslikID);
                
                try
                {
                    SQLiteDataReader dr = Command.ExecuteReader(CommandBehavior.SingleRow);
                    // Writes into the UserNotes object the Dosya already holds. When no 'N' row
                    // exists, that object is left untouched.
                    if (dr.Read())
                    {
                        dosya.UserNotes.Id = dr.GetInt32(0);   
                        dosya.UserNotes.BaslikId = dr.GetInt32(1);
                        dosya.UserNotes.Type = 'N'; // notes type
                        dosya.UserNotes.Data = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                    }
                    Command.Dispose();
                    dr.Close();
                }
                catch { }
            }
        }

        // ID ye ait dosya
        public Dosya GetDosyaByID(int ID)
        {
            Dosya d = new Dosya();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                // The LEFT JOIN still returns a DOSYALAR row that no BASLIKLAR row points to; it
                // then gets an empty BaslikMetni and BaslikID 0. If several titles share the
                // DOSYA_ID, SingleRow keeps only the first one.
                com.CommandText = "SELECT DOS.ID,DOS.ICERIK_YENI,BAS.BASLIK,BAS.ID FROM DOSYALAR DOS LEFT JOIN BASLIKLAR BAS ON (BAS.DOSYA_ID = DOS.ID) WHERE DOS.ID = @ID";

                com.Parameters.AddWithValue("@ID", ID);

                try
                {
                    SQLiteDataReader reader = com.ExecuteReader(System.Data.CommandBehavior.SingleRow);

                    if (reader.Read())
                    {
                        d.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                        d.Icerik = (reader.IsDBNull(1) ? "" : reader.GetString(1));
                        d.BaslikMetni = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                        d.BaslikID = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3));
                    }
                    reader.Close();
                }
                catch{  }
            }

            // d.ID matches the request only when a row was read. The two loaders then key on the
            // BaslikID taken from the join, not on the file ID.
            if( d.ID == ID )
            {
                GetUserHighlightDataForDosya(d);
                LoadUserNotesDataForDosya(d);
            }

            return d;
        }

        // BASLIKADI Ilgili kategoriler, baslik icindeki linklerden (LINK mantıklı)
        public List<Link> GetLinkGruplariByBaslikID(int ID)
        {
            List<Link> linklist = new List<Link>();
            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                // Counts the active links from the given title, grouped by the category of each
                // linked title. Inactive titles or categories drop out through the inner joins.
                // For example, three links into category A and one into B give [A, 3] and then [B,
                // 1].
                com.CommandText = "SELECT TUR.ID,TUR.ADI,COUNT(*) CNT FROM LINKLER LNK INNER JOIN BASLIKLAR BAS ON (LNK.ILGILI_BASLIK_ID = BAS.ID AND BAS.AKTIF = 1) INNER JOIN TURLER TUR ON (BAS.TUR_ID = TUR.ID AND TUR.AKTIF = 1) WHERE LNK.BASLIK_ID = @ID AND LNK.AKTIF = 1 GROUP BY TUR.ID,TUR.ADI ORDER BY CNT DESC";

                com.Parameters.AddWithValue("@ID", ID);

                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    Link lnk = new Link();
                    // BaslikID is the source title passed in, not the linked title, so every entry
                    // in the list carries the same value.
                    lnk.BaslikID = ID;
                    lnk.TurID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    lnk.Tur = (reader.IsDBNull(1) ? "" : reader.GetString(1));
                    lnk.Count = (reader.IsDBNull(2) ? 0 : reader.GetInt32(2));
                    linklist.Add(lnk);
                }
                reader.Close();
            }
            return linklist;
        }

        // LINKLER.ILGILI_BASLIK_ID LERI
        public List<LinkDetay> GetLinkDetaylariByBaslikID(int ID)
        {
            List<LinkDetay> linkdetaylist = new List<LinkDetay>();

            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = connection.CreateCommand();
                // Produces one entry per active link, holding the linked title's full row. TUR_ADI
                // comes at ordinal 14, ahead of the type 70 DATA at 15. The query has no ORDER BY,
                // so it fixes no order.
                com.CommandText = "SELECT BAS.ID,BAS.UST_ID,BAS.BASLIK,BAS.TUR_ID,BAS.SIRA,BAS.DOSYA_ID, " +
                                  "BAS.OLUSTURMA_TARIHI,BAS.DUZENLEME_TARIHI,BAS.SAYI_NO,BAS.ESAS_NO, " +
                                  "BAS.KARAR_NO,BAS.DAIRE_NO,BAS.BELGE_YIL,BAS.AKTIF,TUR.ADI TUR_ADI, USR.DATA " +
                                  "FROM LINKLER LNK " +
                                  "INNER JOIN BASLIKLAR BAS ON (LNK.ILGILI_BASLIK_ID = BAS.ID AND BAS.AKTIF = 1) " +
                                  "INNER JOIN TURLER TUR ON (BAS.TUR_ID = TUR.ID AND TUR.AKTIF = 1) " +
                                  "LEFT JOIN KULLANICI_DATA USR ON (BAS.ID = USR.BASLIK_ID AND USR.TYPE = 70) " +
                                  "WHERE LNK.BASLIK_ID = @ID AND LNK.AKTIF = 1";

                com.Parameters.AddWithValue("@ID", ID);

                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    LinkDetay lnk = new LinkDetay();
                    lnk.BaslikDetay = new Baslik();
                    lnk.BaslikDetay.ID = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
                    lnk.BaslikDetay.UstID = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1));
                    lnk.BaslikDetay.BaslikMetni = (reader.IsDBNull(2) ? "" : reader.GetString(2));
                    lnk.BaslikDetay.TurID = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3));
                    lnk.BaslikDetay.Sira = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4));
                    lnk.BaslikDetay.DosyaID = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5));
                    lnk.BaslikDetay.OlusturmaTarihi = (reader.IsDBNull(6) ? DateTime.MinValue : reader.GetDateTime(6));
                    lnk.BaslikDetay.DuzenlemeTarihi = (reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7));
                    lnk.BaslikDetay.SayiNo = (reader.IsDBNull(8) ? "" : reader.GetString(8));
                    lnk.BaslikDetay.EsasNo = (reader.IsDBNull(9) ? "" : reader.GetString(9));
                    lnk.BaslikDetay.KararNo = (reader.IsDBNull(10) ? "" : reader.GetString(10));
                    lnk.BaslikDetay.DaireNo = (reader.IsDBNull(11) ? "" : reader.GetString(11));
                    lnk.BaslikDetay.BelgeYil = (reader.IsDBNull(12) ? 0 : reader.GetInt32(12));
                    lnk.BaslikDetay.Aktif = (reader.IsDBNull(13) ? false : reader.GetBoolean(13));
                    // Ordinal 14 is TUR_ADI, the linked title's category name, and it goes into
                    // LinkDetay rather than into the Baslik.
                    lnk.Tur = (reader.IsDBNull(14) ? "" : reader.GetString(14));
                    lnk.BaslikDetay.Flag = Convert.ToInt32(reader.IsDBNull(15) ? "0" : reader.GetString(15)); // Bookmark Value
                    linkdetaylist.Add(lnk);
                }
                reader.Close();
            }
            return linkdetaylist;
        }

        /// <summary>
        /// Writes bas.Flag as text into the type 76 KULLANICI_DATA row of bas.BaslikId, which
        /// GetLastUpdateLogs reads back. It first reads the current DATA to choose between INSERT
        /// and UPDATE.
        /// </summary>
        public bool SaveGuncellemeFlag(UpdateLog bas)
        {
            using (SQLiteConnection Connection = new SQLiteConnection(this.connStr))
            {
                Connection.Open();

                SQLiteCommand Command = Connection.CreateCommand();

                Command.CommandText = "SELECT DATA FROM KULLANICI_DATA WHERE BASLIK_ID = @ID AND TYPE = 76";
                Command.Parameters.AddWithValue("@ID", bas.BaslikId);
                SQLiteDataReader dr = Command.ExecuteReader();
                String sdata = String.Empty;
                int iret = 0;
                // If several type 76 rows exist, the last one read decides which branch runs.
                while (dr.Read())
                {
                    sdata = (dr.IsDBNull(0) ? "" : dr.GetString(0));
                }
                dr.Close();

                // A missing row and an empty or NULL DATA both count as "no value" and lead to an
                // INSERT.
                if (String.IsNullOrEmpty(sdata))
                {
                    // The command object is reused. @ID stays in its parameter list, but the new
                    // statement does not reference it.
                    Command.CommandText = "INSERT INTO KULLANICI_DATA(BASLIK_ID,TYPE,DATA) VALUES(@BASLIK_ID,@TYPE,@DATA)";
                    Command.Parameters.AddWithValue("@BASLIK_ID", bas.BaslikId);
                    Command.Parameters.AddWithValue("@TYPE", 76);
                    Command.Parameters.AddWithValue("@DATA", bas.Flag.ToString());
                    iret = Command.ExecuteNonQuery();
                }
                else
                {
                    Command.CommandText = "UPDATE KULLANICI_DATA SET DATA = @DATA WHERE BASLIK_ID = @BASLIK_ID AND TYPE = @TYPE";
                    Command.Parameters.AddWithValue("@DATA", bas.Flag.ToString());
                    Command.Parameters.AddWithValue("@BASLIK_ID", bas.BaslikId);
                    Command.Parameters.AddWithValue("@TYPE", 76);
                    iret = Command.ExecuteNonQuery();
                }

                // Success means ExecuteNonQuery reported at least one affected row. An UPDATE that
                // matches nothing returns false.
                if (iret > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        // Bookmark
        public bool SaveBaslikFlag(Baslik bas)
        {
            using (SQLiteConnection Connection = new SQLiteConnection(this.connStr))
            {
                Connection.Open();

                SQLiteCommand Command = Connection.CreateCommand();

                Command.CommandText = "SELECT DATA FROM KULLANICI_DATA WHERE BASLIK_ID = @ID AND TYPE = 70";
                Command.Parameters.AddWithValue("@ID", bas.ID);
                SQLiteDataReader dr = Command.ExecuteReader();
                String sdata = String.Empty;
                int iret = 0;
                while (dr.Read())
                {
                    sdata = (dr.IsDBNull(0) ? "" : dr.GetString(0));
                }
                dr.Close();

                if (String.IsNullOrEmpty(sdata))
                {
                    Command.CommandText = "INSERT INTO KULLANICI_DATA(BASLIK_ID,TYPE,DATA) VALUES(@BASLIK_ID,@TYPE,@DATA)";
                    Command.Parameters.AddWithValue("@BASLIK_ID", bas.ID);
                    Command.Parameters.AddWithValue("@TYPE", 70);
                    Command.Parameters.AddWithValue("@DATA", bas.Flag.ToString());
                    iret = Command.ExecuteNonQuery();
                }
                else
                {
                    Command.CommandText = "UPDATE KULLANICI_DATA SET DATA = @DATA WHERE BASLIK_ID = @BASLIK_ID AND TYPE = @TYPE";
                    Command.Parameters.AddWithValue("@DATA", bas.Flag.ToString());
                    Command.Parameters.AddWithValue("@BASLIK_ID", bas.ID);
                    Command.Parameters.AddWithValue("@TYPE", 70);
                    iret = Command.ExecuteNonQuery();
                }

                // Returns true only when the write changed at least one row.
                if ( iret > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary> 
        /// Stores the name of the last applied update package.
        /// </summary>
        public static bool SetLastAppliedUpdatePackage(string lastAppliedUpdatePack)
        {
            // Static, so no DataLayer instance is needed; it opens its own DatabaseExecutor.
            bool iret;

            // Null becomes an empty string, and each single quote is doubled for the SQL literal,
            // so a'b.mup is written as 'a''b.mup'.
            string safePack = (lastAppliedUpdatePack ?? String.Empty).Replace("'", "''");

            string sqlstr = String.Format("UPDATE AYARLAR SET LastAppliedUpdatePack = '{0}' WHERE ID = 1;", safePack);

            PriroTia.jaltezo.lg.sys.DatabaseExecutor sqldb = new PriroTia.jaltezo.lg.sys.DatabaseExecutor();
            if (sqldb.Open())
            {
                // The UPDATE targets only the AYARLAR row with ID 1, which
                // GetLastAppliedUpdatePackage reads.
                iret = sqldb.ExecuteCommand(sqlstr);

                if (!iret)
                {
                    // Runs only when ExecuteCommand reports false for the UPDATE. The INSERT gives
                    // no ID, so the new row's ID is whatever the table assigns.
                    iret = sqldb.ExecuteCommand(String.Format("INSERT INTO AYARLAR (LastAppliedUpdatePack) VALUES('{0}');", safePack));
                }
                sqldb.Release();

                return iret;
            }
            // Reached only when Open fails; nothing is written in that case.
            return false;
        }

        /// <summary>
        /// Returns the name of the last applied update package.
        /// </summary>
        public string GetLastAppliedUpdatePackage()
        {
            // Stays null when there is no row with ID 1, when the column is NULL, or when the read
            // throws.
            string lastAppliedUpdatePack = null;
            using (SQLiteConnection connection = new SQLiteConnection(this.connStr))
            {
                connection.Open();

                SQLiteCommand com = new SQLiteCommand("SELECT LastAppliedUpdatePack FROM AYARLAR WHERE ID = 1;", connection);
                try
                {
                    SQLiteDataReader reader = com.ExecuteReader(CommandBehavior.SingleRow);
                    if (reader.Read())
                    {
                        lastAppliedUpdatePack = (reader.IsDBNull(0) ? null : reader.GetString(0));
                    }
                    reader.Close();
                }
                catch { }
            }
            return lastAppliedUpdatePack;
        }
    }
}
