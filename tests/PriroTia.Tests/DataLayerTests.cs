using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriroTia.jaltezo.lg.sys;
using Xunit;

namespace PriroTia.Tests
{
    /// <summary>
    /// Data layer on a database made from Database/schema.sql in a temp folder
    /// (J14-J19, J23).
    /// </summary>
    [Collection("Database")]
    public class DataLayerTests : IDisposable
    {
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "h5db_" + Guid.NewGuid().ToString("N") + ".db");

        private const string Fixture =
            "INSERT INTO TURLER(ID,UST_ID,ADI,SIRA,AKTIF) VALUES(1,NULL,'Kanunlar',2,1),(2,NULL,'Yönetmelikler',1,1),(3,NULL,'Mülga',0,0),(4,1,'Alt Tür',0,1);" +
            "INSERT INTO BASLIKLAR(ID,UST_ID,TUR_ID,TEPE_TUR_ID,BASLIK,SIRA,DOSYA_ID,OLUSTURMA_TARIHI,DUZENLEME_TARIHI,SAYI_NO,BELGE_YIL,AKTIF) VALUES" +
            "(10,0,1,1,'Ceza Kanunları',1,0,NULL,NULL,NULL,NULL,1)," +
            "(11,10,1,1,'TÜRK CEZA KANUNU',3,100,'2004-10-12 00:00:00','2024-05-02 10:00:00','5237',2004,1)," +
            "(12,10,1,1,'CEZA MUHAKEMESİ KANUNU',2,101,'2004-12-17 00:00:00','2024-06-01 09:00:00','5271',2004,1)," +
            "(13,10,1,1,'MÜLGA CEZA KANUNU',0,102,'1926-03-01 00:00:00',NULL,'765',1926,0)," +
            "(14,0,2,2,'ARSIV YONETMELIGI',1,103,'2010-01-01 00:00:00','1970-01-01 00:00:00','1',2010,1);" +
            "INSERT INTO DOSYALAR(ID,ICERIK_YENI) VALUES(100,'<html><body>Bu kanun ceza hükümlerini düzenler.</body></html>');" +
            "INSERT INTO BASLIK_FTS(docid,BASLIK) VALUES(11,'TÜRK CEZA KANUNU'),(12,'CEZA MUHAKEMESİ KANUNU'),(14,'ARSIV YONETMELIGI');" +
            "INSERT INTO DOSYALAR_FTS(docid,ICERIK_YENI) VALUES(100,'Bu kanun ceza hükümlerini düzenler.');" +
            "INSERT INTO KULLANICI_DATA(BASLIK_ID,TYPE,DATA) VALUES(11,70,'2'),(11,76,'2'),(11,'H','h1'),(11,'H','h2'),(11,'N','not metni'),(12,'H','x'),(12,70,'1');" +
            "INSERT INTO LINKLER(BASLIK_ID,ILGILI_BASLIK_ID,AKTIF) VALUES(11,12,1),(11,10,1),(11,14,1),(11,13,1),(11,12,0);";

        public DataLayerTests()
        {
            Program.appSettings = new SystemSettings();
            TestDatabase.Create(dbFile, Fixture);
        }

        public void Dispose()
        {
            File.Delete(dbFile);
        }

        [Fact]
        public void J14_TreeQueriesReturnActiveItemsInSiraOrderUnderTheirParent()
        {
            DataLayer dl = new DataLayer();
            Assert.Equal(new[] { "Yönetmelikler", "Kanunlar" }, dl.GetAnaKategoriler().Select(k => k.Adi));
            Assert.Equal(new[] { 10, 12, 11 }, dl.GetBasliklarByTurID(1).Select(b => b.ID));
            Assert.Equal("Arsiv Yonetmeligi", dl.GetBasliklarByTurID(2).Single().BaslikMetni);
            Assert.Equal(new[] { 12, 11 }, dl.GetBasliklar(10).Select(b => b.ID));

            Baslik b11 = dl.GetBaslikById(11);
            Assert.Equal("TÜRK CEZA KANUNU", b11.BaslikMetni);
            Assert.Equal(10, b11.UstID);
            Assert.Equal("5237", b11.SayiNo);
            Assert.Equal(2004, b11.BelgeYil);
            Assert.Equal(new DateTime(2004, 10, 12), b11.OlusturmaTarihi);
            Assert.True(b11.Aktif);
            Assert.Equal(2, b11.Flag);
            Assert.Equal(0, dl.GetBaslikById(13).ID);
        }

        [Fact]
        public void J15_FullTextSearchFindsTitlesAndTextWithKeywords()
        {
            DataLayer dl = new DataLayer();
            List<FTS> res = dl.GetBasliklarFTS("ceza");
            Assert.Equal(12, res[0].BaslikID);
            FTS title = res.Single(f => f.Tip == "Başlık" && f.BaslikID == 11);
            FTS text = res.Single(f => f.Tip == "İçerik");
            Assert.Equal(3, res.Count);
            Assert.Equal("TÜRK <b>CEZA</b> KANUNU", title.Text);
            Assert.Equal(new[] { "CEZA" }, title.Keywords);
            Assert.Equal(11, text.BaslikID);
            Assert.Equal(100, text.DosyaID);
            Assert.Equal("Kanunlar", text.Kategori);
            Assert.Equal(new[] { "ceza" }, text.Keywords);

            FTS phrase = dl.GetBasliklarFTS("\"ceza kanunu\"").Single();
            Assert.Equal(11, phrase.BaslikID);
            Assert.Equal(new[] { "ceza kanunu" }, phrase.Keywords);
        }

        [Fact]
        public void J16_DocumentLoadsWithHighlightsAndNote()
        {
            DataLayer dl = new DataLayer();
            Dosya d = dl.GetDosyaByID(100);
            Assert.Contains("ceza hükümlerini", d.Icerik);
            Assert.Equal("TÜRK CEZA KANUNU", d.BaslikMetni);
            Assert.Equal(11, d.BaslikID);
            Assert.Equal(new[] { "h1", "h2" }, d.UserHighlights.Select(h => h.Data));
            Assert.Equal('N', d.UserNotes.Type);
            Assert.Equal("not metni", d.UserNotes.Data);
            Assert.Empty(dl.GetDosyaByID(999).UserHighlights);
        }

        [Fact]
        public void J17_LinksGroupedByCategoryWithCounts()
        {
            DataLayer dl = new DataLayer();
            List<Link> groups = dl.GetLinkGruplariByBaslikID(11);
            Assert.Equal(new[] { "Kanunlar:2", "Yönetmelikler:1" }, groups.Select(l => l.Tur + ":" + l.Count));
            Assert.All(groups, l => Assert.Equal(11, l.BaslikID));

            List<LinkDetay> details = dl.GetLinkDetaylariByBaslikID(11);
            Assert.Equal(new[] { 10, 12, 14 }, details.Select(l => l.BaslikDetay.ID).OrderBy(i => i));
            Assert.Equal("Yönetmelikler", details.Single(l => l.BaslikDetay.ID == 14).Tur);
            Assert.Equal(1, details.Single(l => l.BaslikDetay.ID == 12).BaslikDetay.Flag);
        }

        [Fact]
        public void J18_BookmarkSavedAndReadBackStaysOneRow()
        {
            DataLayer dl = new DataLayer();
            Assert.True(dl.SaveBaslikFlag(new Baslik { ID = 14, Flag = 3 }));
            Assert.Equal(3, dl.GetBaslikById(14).Flag);
            Assert.True(dl.SaveBaslikFlag(new Baslik { ID = 14, Flag = 1 }));
            Assert.Equal(1, dl.GetBaslikById(14).Flag);
            Assert.Equal(1L, TestDatabase.Exec("SELECT COUNT(*) FROM KULLANICI_DATA WHERE BASLIK_ID = 14 AND TYPE = 70"));
        }

        [Fact]
        public void J19_UpdateLogNewestFirstKeepsFlagAndRemoveClearsDate()
        {
            DataLayer dl = new DataLayer();
            List<UpdateLog> logs = dl.GetLastUpdateLogs();
            Assert.Equal(new[] { 12, 11 }, logs.Select(l => l.BaslikId));
            Assert.Equal(new DateTime(2024, 6, 1, 9, 0, 0), logs[0].Tarih);
            Assert.Equal(2, logs[1].Flag);
            Assert.Equal("Kanunlar", logs[1].TepeTur);

            logs[0].Flag = 3;
            Assert.True(dl.SaveGuncellemeFlag(logs[0]));
            Assert.Equal(3, dl.GetLastUpdateLogs()[0].Flag);

            dl.RemoveBaslikUpdateDate(logs[0].BaslikId);
            Assert.Equal(new[] { 11 }, dl.GetLastUpdateLogs().Select(l => l.BaslikId));
            dl.RemoveBaslikUpdateDate(-1);
            Assert.Empty(dl.GetLastUpdateLogs());
            Assert.Equal(DateTime.MinValue, dl.GetBaslikById(14).DuzenlemeTarihi);
        }

        [Fact]
        public void J19_UpdateLogAgeFilterKeepsColumnsInPlace()
        {
            Program.appSettings.UpdateLogExpirationDays = 30;
            TestDatabase.Exec("UPDATE BASLIKLAR SET DUZENLEME_TARIHI = datetime('now','-1 day') WHERE ID = 11;" +
                 "UPDATE BASLIKLAR SET DUZENLEME_TARIHI = datetime('now','-60 day') WHERE ID = 12;");
            UpdateLog log = new DataLayer().GetLastUpdateLogs().Single();
            Assert.Equal("TÜRK CEZA KANUNU", log.Baslik);
            Assert.Equal(DateTime.UtcNow.AddDays(-1).Date, log.Tarih.Date);
            Assert.Equal(2, log.Flag);
            Assert.Equal("Kanunlar", log.TepeTur);
        }

        [Fact]
        public void J23_LastAppliedPackageInsertedWhenNoRowChangedThenUpdated()
        {
            Assert.True(DataLayer.SetLastAppliedUpdatePackage("p1"));
            Assert.Equal("p1", new DataLayer().GetLastAppliedUpdatePackage());
            Assert.True(DataLayer.SetLastAppliedUpdatePackage("p'2"));
            Assert.Equal("p'2", new DataLayer().GetLastAppliedUpdatePackage());
            Assert.Equal(1L, TestDatabase.Exec("SELECT COUNT(*) FROM AYARLAR"));
        }
    }
}
