using System;
using System.Collections.Generic;

namespace PriroTia
{
    /// <summary>
    /// An edited title in the update history (BASLIKLAR.DUZENLEME_TARIHI). The grid binds the
    /// properties by name; Flag is the pin colour 0-3.
    /// </summary>
    public class UpdateLog
    {
        public int BaslikId { get; set; }
        public int DosyaId { get; set; }
        public string Baslik { get; set; }
        public DateTime Tarih { get; set; }
        public int Flag { get; set; }
        public string TepeTur { get; set; }
    }

    /// <summary>
    /// A top-level category (TURLER row with no parent).
    /// </summary>
    public class AnaKategori
    {
        public int ID { get; set; }
        public string Adi { get; set; }
        public int Sira { get; set; }
    }

    /// <summary>
    /// One full-text search hit, in a title ("Başlık") or in a document's text ("İçerik").
    /// Keywords are the words to highlight in the opened document.
    /// </summary>
    public class FTS
    {
        public string Tip { get; set; }
        public int DosyaID { get; set; }
        public string Text { get; set; }
        public string Kategori { get; set; }
        public string AltKategori { get; set; }
        public int BaslikID { get; set; }
        public string[] Keywords { get; set; }
    }

    /// <summary>
    /// A BASLIKLAR row; Flag is the user's bookmark value.
    /// </summary>
    public class Baslik
    {
        public int ID { get; set; }
        public int UstID { get; set; }
        public int TurID { get; set; }
        public int Sira { get; set; }
        public int DosyaID { get; set; }
        public int BelgeYil { get; set; }
        public int Flag { get; set; }
        public string BaslikMetni { get; set; }
        public string SayiNo { get; set; }
        public string EsasNo { get; set; }
        public string KararNo { get; set; }
        public string DaireNo { get; set; }
        public DateTime OlusturmaTarihi { get; set; }
        public DateTime DuzenlemeTarihi { get; set; }
        public bool Aktif { get; set; }
    }

    /// <summary>
    /// A document with its title and the user's highlight and note rows.
    /// </summary>
    public class Dosya
    {
        public int ID { get; set; }
        public string Icerik { get; set; }
        public string BaslikMetni { get; set; }
        public int BaslikID { get; set; }
        public List<UserDataObject> UserHighlights { get; set; }
        public UserDataObject UserNotes { get; set; }

        public Dosya()
        {
            UserHighlights = new List<UserDataObject>();
            UserNotes = new UserDataObject();
        }
    }

    /// <summary>
    /// A KULLANICI_DATA row: 'H' highlight or 'N' note of a title.
    /// </summary>
    public class UserDataObject
    {
        public char Type { get; set; }
        public int Id { get; set; }
        public int BaslikId { get; set; }
        public string Data { get; set; }
    }

    /// <summary>
    /// Number of links from a title into one category.
    /// </summary>
    public class Link
    {
        public int BaslikID { get; set; }
        public int TurID { get; set; }
        public string Tur { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// A linked title with its category name.
    /// </summary>
    public class LinkDetay
    {
        public Baslik BaslikDetay { get; set; }
        public string Tur { get; set; }
    }
}
