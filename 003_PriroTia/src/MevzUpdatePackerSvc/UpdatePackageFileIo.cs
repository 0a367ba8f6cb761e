using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Globalization;

namespace MevzUpdatePackerSvc
{
    /// <summary>
    /// Builds or reads one update package. The path-only constructor sets read mode and the
    /// item-list constructor sets write mode; Perform then either parses the compressed file or
    /// writes it.
    /// </summary>
    class UpdatePackageFileIo : IDisposable
    {
        private bool writeMode;
        private List<UpdateItem> itemObjects;
        private DateTime packDate;
        private string publishPath;
        private string packageFile;
        private string packId;

        /// <summary>
        /// Maps the tracker's one-letter op code to an operation. Any code other than I, U or D
        /// throws, so one bad record stops the whole package from being built.
        /// </summary>
        private OperationType GetOperationType(RecordItem ri)
        {
            switch (ri.TrackValue.op_type)
            {
                case 'I': return OperationType.Insert;
                case 'U': return OperationType.Update;
                case 'D': return OperationType.Delete;
            }

            throw new Exception("invalid op type");
        }

        /// <summary>
        /// Write mode. The package date is taken from the local clock at construction, not at
        /// Perform, so a long build still stamps the start time.
        /// </summary>
        public UpdatePackageFileIo(String publishPath, List<RecordItem> items)
        {
            //writemode
            writeMode = true;

            //paket tarihini belirle
            packDate = DateTime.Now;

            this.publishPath = publishPath;

            //columndatalarını kopyala
            itemObjects = new List<UpdateItem>();

            //nesneler olustur

            foreach (RecordItem item in items)
            {
                //update item nesnesi yarat
                UpdateItem newUpdateItem = new UpdateItem
                    (GetOperationType(item),
                    item.TrackValue.table_name,
                    item.Schema.GetIdentityColumn(),
                    item.TrackValue.record_id,
                    item.TrackValue.is_hidden
                    );

                //change log kaydı hidden ise column bilgisi tutmaya gereek yok.
                //gizli sütun zaten üstte var.
                if (newUpdateItem.Operation != OperationType.Delete)
                {
                    //columnlarını yükle
                    foreach (RecordColumnItem columnItem in item.Items)
                    {
                        //columnu olustur sadece strinf 
                        ColumnValue cv = new ColumnValue();
                        cv.Column = columnItem.ColumnSchema.ColumnName; //setting column name
                        cv.MaxLength = columnItem.ColumnSchema.CharacterMaxLength;
                        cv.SqlType = columnItem.ColumnSchema.ColumnType;
                        cv.Value = columnItem.Value;                               //setting column value

                        newUpdateItem.AddUpdateField(cv);
                    }
                }
                // Delete items are still added, just without columns. The reader and SQL generator
                // only need the table, identity column and id to delete.
                itemObjects.Add(newUpdateItem);
            }
        }

        /// <summary>
        /// Read mode. The pack id is the file name without extension, so "abc.mup" gives the id
        /// "abc".
        /// </summary>
        public UpdatePackageFileIo(string packageFile)
        {
            //readmode
            writeMode = false;

            publishPath = Path.GetFullPath(packageFile);
            packId = Path.GetFileNameWithoutExtension(packageFile);
            this.packageFile = packageFile;
        }

        //md5
        private string Md5(string val)
        {
            //md5 lib
            MD5 md5lib = new MD5CryptoServiceProvider();

            //calc hash
            md5lib.ComputeHash(Encoding.ASCII.GetBytes(val));

            //get hash value
            byte[] result = md5lib.Hash;

            //string builder
            StringBuilder xi = new StringBuilder();

            for (int i = 0; i < result.Length; i++)
            {
                xi.Append(result[i].ToString("x2"));
            }

            return xi.ToString();
        }

        //generate update file name
        private string GenerateUpdateFileName()
        {
            // The name is an MD5 of the current long date and time text, so two packages built
            // within the same second get the same name. The FileMode used by CompressedFileStream
            // decides what happens then.
            return Md5(DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString());
        }

        //string to operation type
        private OperationType StringToOperationType(string op)
        {
            op = op.ToLower(CultureInfo.InvariantCulture);

            switch (op)
            {
                case "insert": return OperationType.Insert;
                case "update": return OperationType.Update;
                case "delete": return OperationType.Delete;
                default: return OperationType.Unknown;
            }
        }

        //ÖTKGK nesnesini çözümle
        private bool ParseSource(string source)
        {
            //xml document nesnesi yarat
            XmlDocument xdoc = new XmlDocument();

            try
            {
                //xml parse
                source = source.TrimEnd('\0');
                // Trailing NUL characters are trimmed before parsing so the XML loads. Parse
                // decodes the whole MemoryStream buffer, which can be longer than the data
                // written.
                xdoc.LoadXml(source);
            }
            catch
            {
                //xml hatalı gelmiş
                return false;
            }

            //liste
            itemObjects = new List<UpdateItem>();

            //update item nesnesi
            UpdateItem item;

            //column nesnesi
            ColumnValue columnValue;

            //node
            XmlNode node = xdoc.GetElementsByTagName("PACK")[0];

            //nodes
            XmlNodeList nodelist = node.ChildNodes;
            // DATE is written by Dump as day-month-year, such as "7-3-2024", so the parts below
            // are read in the order day, month, year.
            string dateValue = node.Attributes["DATE"].Value;

            //tarih ayıkla
            string[] date = dateValue.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            int[] DateValues = new int[3];
            // A part that fails to parse is left as 0, and the DateTime constructor then throws
            // for a zero month or day. A missing part makes the indexing throw first.
            int.TryParse(date[0], out DateValues[0]);
            int.TryParse(date[1], out DateValues[1]);
            int.TryParse(date[2], out DateValues[2]);

            //paket tarihini dönüştür
            packDate = new DateTime(DateValues[2], DateValues[1], DateValues[0]);

            //nodelistesinden update nodelarına gidiliyor
            foreach (XmlNode xitem in nodelist)
            {
                //table ismini al
                var Tabn = xitem.Attributes["TBLN"].Value;

                //type al
                var typ = xitem.Attributes["TYPE"].Value;

                //idc al
                var idcn = xitem.Attributes["IDCN"].Value;

                //idc al
                var idcv = xitem.Attributes["IDCV"].Value;

                //hidden al
                var hidden = bool.Parse(xitem.Attributes["HIDDEN"].Value);

                //update item oluştur
                item = new UpdateItem(StringToOperationType(typ), Tabn, idcn, idcv, hidden);

                //update nodelarını tek tek dönüyoruz
                foreach (XmlNode upnode in xitem.ChildNodes)
                {
                    //nesne yarat
                    columnValue = new ColumnValue();
                    columnValue.Column = upnode.Attributes["CN"].Value;

                    //olcu al

                    int.TryParse(upnode.Attributes["ML"].Value, out DateValues[0]);

                    columnValue.MaxLength = DateValues[0];

                    columnValue.InternalType = upnode.Attributes["TYP"].Value;
                    columnValue.Value = upnode.InnerText;

                    //nesne ekle
                    item.AddUpdateField(columnValue);
                }

                //nesneyi listeye ekle
                itemObjects.Add(item);
            }

            // A package with no items counts as a failed parse, even when the XML itself is valid.
            return (itemObjects.Count > 0);
        }

        private bool Parse(CompressedFileStream cfs)
        {
            MemoryStream mstream = new MemoryStream();
            byte[] buffer = new byte[1024];

            string dump;
            int length = 0;

            while ((length = cfs.Read(buffer, 0, buffer.Length)) > 0)
            {
                mstream.Write(buffer, 0, length); //mstreame yaz
            }

            if (mstream.Length == 0) //okuma yapılmadıysa hata
            {
                return false;
            }

            // GetBuffer returns the whole internal array, including unused capacity past Length,
            // so zero bytes can follow the data. ParseSource trims these.
            dump = Encoding.UTF8.GetString(mstream.GetBuffer());

            mstream.Dispose();

            return ParseSource(dump);
        }

        private bool Dump(CompressedFileStream cfs)
        {
            //string builder
            StringBuilder sb = new StringBuilder();

            //dump info
            sb.AppendFormat("<PACK DATE=\"{0}-{1}-{2}\">", packDate.Day, packDate.Month, packDate.Year);

            //loop item objest
            foreach (UpdateItem item in itemObjects)
            {
                sb.Append(item.ToString());
            }

            //string builder last node
            sb.Append("</PACK>");

            //get bytes
            byte[] data = Encoding.UTF8.GetBytes(sb.ToString());

            sb.Remove(0, sb.Length);

            //write data
            cfs.Write(data, 0, data.Length);

            return true;
        }

        public bool Perform()
        {
            //eğer dump/yazma modu ise dosyanın yolunu al
            if (writeMode)
            {
                //id kodu ver
                packId = GenerateUpdateFileName();

                // In write mode the file name is only decided here, so PackageFileName and
                // PackageId stay null until Perform has run.
                packageFile = publishPath + "\\" + packId + ".mup";
            }

            //sonucu true false al
            bool result;

            //compressed file stream cs
            string csFilename = packageFile;

            //compress icin gerekli nesne
            CompressedFileStream cfs = new CompressedFileStream(csFilename, writeMode ? IoMode.Write : IoMode.Read);

            //mod secimi 
            if (writeMode)
            {
                result = Dump(cfs);
            }
            else
            {
                //parse 
                result = Parse(cfs);
            }

            //compressed file nesnesini dispose et
            cfs.Dispose();

            //sonucu don
            return result;
        }

        #region AlanPropertyleri

        //paket guncelleme tarihi
        public DateTime PackageDate
        {
            get { return packDate; }
        }

        //guncelleme objelerini listeler
        public List<UpdateItem> UpdateItems
        {
            get { return itemObjects; }
        }

        public string PackageFileName
        {
            get { return packageFile; }
        }

        public string PackageId
        {
            get { return packId; }
        }

        #endregion AlanPropertyleri

        #region MetotIDispose

        //dispose
        public void Dispose()
        {
            // This only drops the item list. The compressed stream is already disposed inside
            // Perform.
            if (itemObjects != null)
            {
                itemObjects.Clear();
                itemObjects = null;
            }
        }

        #endregion MetotIDispose
    }
}
