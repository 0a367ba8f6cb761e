namespace PriroTia
{
    partial class RegistrationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
            this.txtNameSurname = new DevExpress.XtraEditors.TextEdit();
            this.lblNameSurname = new DevExpress.XtraEditors.LabelControl();
            this.lblCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.cbStates = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPostAddress = new DevExpress.XtraEditors.LabelControl();
            this.txtPostAddress = new DevExpress.XtraEditors.MemoEdit();
            this.lblState = new DevExpress.XtraEditors.LabelControl();
            this.lblMailAddress = new DevExpress.XtraEditors.LabelControl();
            this.lblCellPhoneNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtMailAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtCellPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtPhoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblPhoneNumber = new DevExpress.XtraEditors.LabelControl();
            this.btnRegister = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpYeniKullanici = new DevExpress.XtraTab.XtraTabPage();
            this.btnCopyTicket = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtTicketCode = new DevExpress.XtraEditors.TextEdit();
            this.lblLicenseLimit = new DevExpress.XtraEditors.LabelControl();
            this.txtLicenseLimit = new DevExpress.XtraEditors.TextEdit();
            this.chkMultipleLicense = new DevExpress.XtraEditors.CheckEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.tpMevcutKullanici = new DevExpress.XtraTab.XtraTabPage();
            this.lblMessage2 = new DevExpress.XtraEditors.LabelControl();
            this.btnBilgilerimiGetir = new DevExpress.XtraEditors.SimpleButton();
            this.lblMevcutSifre = new DevExpress.XtraEditors.LabelControl();
            this.txtMevcutSifre = new DevExpress.XtraEditors.TextEdit();
            this.btnSifremiUnuttum = new DevExpress.XtraEditors.SimpleButton();
            this.txtMevcutMail = new DevExpress.XtraEditors.TextEdit();
            this.lblMevcutMail = new DevExpress.XtraEditors.LabelControl();
            this.tpLicenseDirectObtain = new DevExpress.XtraTab.XtraTabPage();
            this.lblExistCustomerMessage = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCustomerPassword = new System.Windows.Forms.TextBox();
            this.txtCustomerMail = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkExtraLicense = new DevExpress.XtraEditors.CheckEdit();
            this.btnObtain = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.picProgressAnim = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNameSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpYeniKullanici.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTicketCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMultipleLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            this.tpMevcutKullanici.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMevcutSifre.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMevcutMail.Properties)).BeginInit();
            this.tpLicenseDirectObtain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtraLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgressAnim.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNameSurname
            // 
            this.txtNameSurname.Location = new System.Drawing.Point(106, 10);
            this.txtNameSurname.Name = "txtNameSurname";
            this.txtNameSurname.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtNameSurname.Size = new System.Drawing.Size(216, 20);
            this.txtNameSurname.TabIndex = 0;
            // 
            // lblNameSurname
            // 
            this.lblNameSurname.Location = new System.Drawing.Point(11, 13);
            this.lblNameSurname.Name = "lblNameSurname";
            this.lblNameSurname.Size = new System.Drawing.Size(59, 13);
            this.lblNameSurname.TabIndex = 1;
            this.lblNameSurname.Text = "Adı Soyadı *";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Location = new System.Drawing.Point(11, 39);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(45, 13);
            this.lblCompanyName.TabIndex = 9;
            this.lblCompanyName.Text = "Şirket Adı";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(106, 36);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(216, 20);
            this.txtCompanyName.TabIndex = 1;
            // 
            // cbStates
            // 
            this.cbStates.EditValue = "Adana";
            this.cbStates.Location = new System.Drawing.Point(106, 166);
            this.cbStates.Name = "cbStates";
            this.cbStates.Properties.AutoComplete = false;
            this.cbStates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStates.Properties.Items.AddRange(new object[] {
            "Adana",
            "Adıyaman",
            "Afyon",
            "Ağrı",
            "Aksaray",
            "Amasya",
            "Ankara",
            "Antalya",
            "Ardahan",
            "Artvin",
            "Aydın",
            "Balıkesir",
            "Bartın",
            "Batman",
            "Bayburt",
            "Bilecik",
            "Bingöl",
            "Bitlis",
            "Bolu",
            "Burdur",
            "Bursa",
            "Çanakkale",
            "Çankırı",
            "Çorum",
            "Denizli",
            "Diyarbakır",
            "Düzce",
            "Edirne",
            "Elazığ",
            "Erzincan",
            "Erzurum",
            "Eskişehir",
            "Gaziantep",
            "Giresun",
            "Gümüşhane",
            "Hakkari",
            "Hatay",
            "Iğdır",
            "Isparta",
            "İçel",
            "İstanbul",
            "İzmir",
            "K.maraş",
            "Karabük",
            "Karaman",
            "Kars",
            "Kastamonu",
            "Kayseri",
            "Kırıkkale",
            "Kırklareli",
            "Kırşehir",
            "Kilis",
            "Kocaeli",
            "Konya",
            "Kütahya",
            "Malatya",
            "Manisa",
            "Mardin",
            "Muğla",
            "Muş",
            "Nevşehir",
            "Niğde",
            "Ordu",
            "Osmaniye",
            "Rize",
            "Sakarya",
            "Samsun",
            "Siirt",
            "Sinop",
            "Sivas",
            "Şanlıurfa",
            "Şırnak",
            "Tekirdağ",
            "Tokat",
            "Trabzon",
            "Tunceli",
            "Uşak",
            "Van",
            "Yalova",
            "Yozgat",
            "Zonguldak"});
            this.cbStates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStates.Size = new System.Drawing.Size(216, 20);
            this.cbStates.TabIndex = 6;
            // 
            // lblPostAddress
            // 
            this.lblPostAddress.Location = new System.Drawing.Point(11, 195);
            this.lblPostAddress.Name = "lblPostAddress";
            this.lblPostAddress.Size = new System.Drawing.Size(28, 13);
            this.lblPostAddress.TabIndex = 18;
            this.lblPostAddress.Text = "Adres";
            // 
            // txtPostAddress
            // 
            this.txtPostAddress.Location = new System.Drawing.Point(106, 192);
            this.txtPostAddress.Name = "txtPostAddress";
            this.txtPostAddress.Size = new System.Drawing.Size(216, 60);
            this.txtPostAddress.TabIndex = 7;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(11, 169);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(24, 13);
            this.lblState.TabIndex = 15;
            this.lblState.Text = "Şehir";
            // 
            // lblMailAddress
            // 
            this.lblMailAddress.Location = new System.Drawing.Point(11, 117);
            this.lblMailAddress.Name = "lblMailAddress";
            this.lblMailAddress.Size = new System.Drawing.Size(60, 13);
            this.lblMailAddress.TabIndex = 14;
            this.lblMailAddress.Text = "Mail Adresi *";
            // 
            // lblCellPhoneNumber
            // 
            this.lblCellPhoneNumber.Location = new System.Drawing.Point(11, 91);
            this.lblCellPhoneNumber.Name = "lblCellPhoneNumber";
            this.lblCellPhoneNumber.Size = new System.Drawing.Size(73, 13);
            this.lblCellPhoneNumber.TabIndex = 13;
            this.lblCellPhoneNumber.Text = "Cep Telefonu *";
            // 
            // txtMailAddress
            // 
            this.txtMailAddress.Location = new System.Drawing.Point(106, 114);
            this.txtMailAddress.Name = "txtMailAddress";
            this.txtMailAddress.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtMailAddress.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtMailAddress.Size = new System.Drawing.Size(216, 20);
            this.txtMailAddress.TabIndex = 4;
            // 
            // txtCellPhoneNumber
            // 
            this.txtCellPhoneNumber.Location = new System.Drawing.Point(106, 88);
            this.txtCellPhoneNumber.Name = "txtCellPhoneNumber";
            this.txtCellPhoneNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtCellPhoneNumber.Size = new System.Drawing.Size(216, 20);
            this.txtCellPhoneNumber.TabIndex = 3;
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Location = new System.Drawing.Point(106, 62);
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Size = new System.Drawing.Size(216, 20);
            this.txtPhoneNumber.TabIndex = 2;
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.Location = new System.Drawing.Point(11, 65);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(63, 13);
            this.lblPhoneNumber.TabIndex = 8;
            this.lblPhoneNumber.Text = "Sabit Telefon";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(201, 305);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(121, 23);
            this.btnRegister.TabIndex = 8;
            this.btnRegister.Text = "Yeni Kullanıcı Kaydı";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tpYeniKullanici;
            this.xtraTabControl1.Size = new System.Drawing.Size(340, 370);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpYeniKullanici,
            this.tpMevcutKullanici,
            this.tpLicenseDirectObtain});
            // 
            // tpYeniKullanici
            // 
            this.tpYeniKullanici.Controls.Add(this.btnCopyTicket);
            this.tpYeniKullanici.Controls.Add(this.labelControl1);
            this.tpYeniKullanici.Controls.Add(this.txtTicketCode);
            this.tpYeniKullanici.Controls.Add(this.lblLicenseLimit);
            this.tpYeniKullanici.Controls.Add(this.txtLicenseLimit);
            this.tpYeniKullanici.Controls.Add(this.chkMultipleLicense);
            this.tpYeniKullanici.Controls.Add(this.lblPassword);
            this.tpYeniKullanici.Controls.Add(this.txtPassword);
            this.tpYeniKullanici.Controls.Add(this.lblMessage);
            this.tpYeniKullanici.Controls.Add(this.lblCompanyName);
            this.tpYeniKullanici.Controls.Add(this.txtPostAddress);
            this.tpYeniKullanici.Controls.Add(this.btnRegister);
            this.tpYeniKullanici.Controls.Add(this.cbStates);
            this.tpYeniKullanici.Controls.Add(this.lblPhoneNumber);
            this.tpYeniKullanici.Controls.Add(this.txtCompanyName);
            this.tpYeniKullanici.Controls.Add(this.txtPhoneNumber);
            this.tpYeniKullanici.Controls.Add(this.txtNameSurname);
            this.tpYeniKullanici.Controls.Add(this.txtCellPhoneNumber);
            this.tpYeniKullanici.Controls.Add(this.lblPostAddress);
            this.tpYeniKullanici.Controls.Add(this.txtMailAddress);
            this.tpYeniKullanici.Controls.Add(this.lblNameSurname);
            this.tpYeniKullanici.Controls.Add(this.lblCellPhoneNumber);
            this.tpYeniKullanici.Controls.Add(this.lblMailAddress);
            this.tpYeniKullanici.Controls.Add(this.lblState);
            this.tpYeniKullanici.Name = "tpYeniKullanici";
            this.tpYeniKullanici.Size = new System.Drawing.Size(335, 344);
            this.tpYeniKullanici.Text = "Yeni Kullanıcı Kaydı";
            // 
            // btnCopyTicket
            // 
            this.btnCopyTicket.Location = new System.Drawing.Point(135, 437);
            this.btnCopyTicket.Name = "btnCopyTicket";
            this.btnCopyTicket.Size = new System.Drawing.Size(60, 23);
            this.btnCopyTicket.TabIndex = 28;
            this.btnCopyTicket.Text = "Kopyala";
            this.btnCopyTicket.Visible = false;
            this.btnCopyTicket.Click += new System.EventHandler(this.btnCopyTicket_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(15, 342);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(300, 39);
            this.labelControl1.TabIndex = 27;
            this.labelControl1.Text = "Diğer makinelerde lisans alımı için kullanılacak lisans ticket kodunuz aşağıdadır. Bu kodu saklayın ve sadece lisans almasını istediğiniz cihazlarda kullanın.";
            this.labelControl1.Visible = false;
            // 
            // txtTicketCode
            // 
            this.txtTicketCode.EditValue = "[TICKET_CODE]";
            this.txtTicketCode.Location = new System.Drawing.Point(13, 391);
            this.txtTicketCode.Name = "txtTicketCode";
            this.txtTicketCode.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtTicketCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTicketCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtTicketCode.Properties.Appearance.Options.UseFont = true;
            this.txtTicketCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTicketCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTicketCode.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtTicketCode.Size = new System.Drawing.Size(309, 40);
            this.txtTicketCode.TabIndex = 26;
            this.txtTicketCode.Visible = false;
            // 
            // lblLicenseLimit
            // 
            this.lblLicenseLimit.Location = new System.Drawing.Point(203, 271);
            this.lblLicenseLimit.Name = "lblLicenseLimit";
            this.lblLicenseLimit.Size = new System.Drawing.Size(59, 13);
            this.lblLicenseLimit.TabIndex = 25;
            this.lblLicenseLimit.Text = "Lisans Adet:";
            this.lblLicenseLimit.Visible = false;
            // 
            // txtLicenseLimit
            // 
            this.txtLicenseLimit.EditValue = "5";
            this.txtLicenseLimit.Location = new System.Drawing.Point(272, 268);
            this.txtLicenseLimit.Name = "txtLicenseLimit";
            this.txtLicenseLimit.Properties.Mask.EditMask = "d";
            this.txtLicenseLimit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLicenseLimit.Size = new System.Drawing.Size(50, 20);
            this.txtLicenseLimit.TabIndex = 24;
            this.txtLicenseLimit.Visible = false;
            // 
            // chkMultipleLicense
            // 
            this.chkMultipleLicense.Location = new System.Drawing.Point(11, 268);
            this.chkMultipleLicense.Name = "chkMultipleLicense";
            this.chkMultipleLicense.Properties.Caption = "Çoklu Lisans";
            this.chkMultipleLicense.Size = new System.Drawing.Size(89, 19);
            this.chkMultipleLicense.TabIndex = 23;
            this.chkMultipleLicense.Visible = false;
            this.chkMultipleLicense.CheckedChanged += new System.EventHandler(this.chkMultipleLicense_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(11, 143);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(74, 13);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Text = "Program Şifre *";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(106, 140);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(216, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMessage.Location = new System.Drawing.Point(11, 305);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(184, 23);
            this.lblMessage.TabIndex = 20;
            // 
            // tpMevcutKullanici
            // 
            this.tpMevcutKullanici.Controls.Add(this.lblMessage2);
            this.tpMevcutKullanici.Controls.Add(this.btnBilgilerimiGetir);
            this.tpMevcutKullanici.Controls.Add(this.lblMevcutSifre);
            this.tpMevcutKullanici.Controls.Add(this.txtMevcutSifre);
            this.tpMevcutKullanici.Controls.Add(this.btnSifremiUnuttum);
            this.tpMevcutKullanici.Controls.Add(this.txtMevcutMail);
            this.tpMevcutKullanici.Controls.Add(this.lblMevcutMail);
            this.tpMevcutKullanici.Name = "tpMevcutKullanici";
            this.tpMevcutKullanici.PageEnabled = false;
            this.tpMevcutKullanici.PageVisible = false;
            this.tpMevcutKullanici.Size = new System.Drawing.Size(334, 342);
            this.tpMevcutKullanici.Text = "Mevcut Kullanıcı";
            // 
            // lblMessage2
            // 
            this.lblMessage2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMessage2.Location = new System.Drawing.Point(11, 99);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(0, 13);
            this.lblMessage2.TabIndex = 29;
            // 
            // btnBilgilerimiGetir
            // 
            this.btnBilgilerimiGetir.Location = new System.Drawing.Point(220, 62);
            this.btnBilgilerimiGetir.Name = "btnBilgilerimiGetir";
            this.btnBilgilerimiGetir.Size = new System.Drawing.Size(102, 23);
            this.btnBilgilerimiGetir.TabIndex = 12;
            this.btnBilgilerimiGetir.Text = "Bilgilerimi Getir";
            this.btnBilgilerimiGetir.Click += new System.EventHandler(this.btnBilgilerimiGetir_Click);
            // 
            // lblMevcutSifre
            // 
            this.lblMevcutSifre.Location = new System.Drawing.Point(11, 39);
            this.lblMevcutSifre.Name = "lblMevcutSifre";
            this.lblMevcutSifre.Size = new System.Drawing.Size(74, 13);
            this.lblMevcutSifre.TabIndex = 27;
            this.lblMevcutSifre.Text = "Program Şifre *";
            // 
            // txtMevcutSifre
            // 
            this.txtMevcutSifre.Location = new System.Drawing.Point(106, 36);
            this.txtMevcutSifre.Name = "txtMevcutSifre";
            this.txtMevcutSifre.Size = new System.Drawing.Size(216, 20);
            this.txtMevcutSifre.TabIndex = 10;
            // 
            // btnSifremiUnuttum
            // 
            this.btnSifremiUnuttum.Location = new System.Drawing.Point(106, 62);
            this.btnSifremiUnuttum.Name = "btnSifremiUnuttum";
            this.btnSifremiUnuttum.Size = new System.Drawing.Size(102, 23);
            this.btnSifremiUnuttum.TabIndex = 11;
            this.btnSifremiUnuttum.Text = "Şifremi Unuttum";
            this.btnSifremiUnuttum.Click += new System.EventHandler(this.btnSifremiUnuttum_Click);
            // 
            // txtMevcutMail
            // 
            this.txtMevcutMail.Location = new System.Drawing.Point(106, 10);
            this.txtMevcutMail.Name = "txtMevcutMail";
            this.txtMevcutMail.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtMevcutMail.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtMevcutMail.Size = new System.Drawing.Size(216, 20);
            this.txtMevcutMail.TabIndex = 9;
            // 
            // lblMevcutMail
            // 
            this.lblMevcutMail.Location = new System.Drawing.Point(11, 13);
            this.lblMevcutMail.Name = "lblMevcutMail";
            this.lblMevcutMail.Size = new System.Drawing.Size(60, 13);
            this.lblMevcutMail.TabIndex = 25;
            this.lblMevcutMail.Text = "Mail Adresi *";
            // 
            // tpLicenseDirectObtain
            // 
            this.tpLicenseDirectObtain.Controls.Add(this.lblExistCustomerMessage);
            this.tpLicenseDirectObtain.Controls.Add(this.label3);
            this.tpLicenseDirectObtain.Controls.Add(this.txtCustomerPassword);
            this.tpLicenseDirectObtain.Controls.Add(this.txtCustomerMail);
            this.tpLicenseDirectObtain.Controls.Add(this.label2);
            this.tpLicenseDirectObtain.Controls.Add(this.label1);
            this.tpLicenseDirectObtain.Controls.Add(this.chkExtraLicense);
            this.tpLicenseDirectObtain.Controls.Add(this.btnObtain);
            this.tpLicenseDirectObtain.Controls.Add(this.lblStatus);
            this.tpLicenseDirectObtain.Controls.Add(this.picProgressAnim);
            this.tpLicenseDirectObtain.Name = "tpLicenseDirectObtain";
            this.tpLicenseDirectObtain.Size = new System.Drawing.Size(334, 342);
            this.tpLicenseDirectObtain.Text = "Mevcut Kullanıcı";
            // 
            // lblExistCustomerMessage
            // 
            this.lblExistCustomerMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblExistCustomerMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblExistCustomerMessage.Location = new System.Drawing.Point(11, 302);
            this.lblExistCustomerMessage.Name = "lblExistCustomerMessage";
            this.lblExistCustomerMessage.Size = new System.Drawing.Size(184, 23);
            this.lblExistCustomerMessage.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(21, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(293, 39);
            this.label3.TabIndex = 29;
            this.label3.Text = "Kayıtlı bir müşteriye bağlı bir lisans almak veya müşteriye bağlı bir ek lisans talebinde bulunmak için ilgili müşterinin mail ve parolasını girin. ";
            // 
            // txtCustomerPassword
            // 
            this.txtCustomerPassword.Location = new System.Drawing.Point(77, 100);
            this.txtCustomerPassword.Name = "txtCustomerPassword";
            this.txtCustomerPassword.Size = new System.Drawing.Size(207, 21);
            this.txtCustomerPassword.TabIndex = 28;
            // 
            // txtCustomerMail
            // 
            this.txtCustomerMail.Location = new System.Drawing.Point(77, 72);
            this.txtCustomerMail.Name = "txtCustomerMail";
            this.txtCustomerMail.Size = new System.Drawing.Size(207, 21);
            this.txtCustomerMail.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Parola:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Mail:";
            // 
            // chkExtraLicense
            // 
            this.chkExtraLicense.Location = new System.Drawing.Point(75, 127);
            this.chkExtraLicense.Name = "chkExtraLicense";
            this.chkExtraLicense.Properties.Caption = "Ek Lisans İsteği";
            this.chkExtraLicense.Size = new System.Drawing.Size(104, 19);
            this.chkExtraLicense.TabIndex = 24;
            this.chkExtraLicense.Visible = false;
            // 
            // btnObtain
            // 
            this.btnObtain.Location = new System.Drawing.Point(213, 297);
            this.btnObtain.Name = "btnObtain";
            this.btnObtain.Size = new System.Drawing.Size(101, 28);
            this.btnObtain.TabIndex = 4;
            this.btnObtain.Text = "Aktar";
            this.btnObtain.Click += new System.EventHandler(this.btnObtain_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStatus.Location = new System.Drawing.Point(11, 155);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(316, 72);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "[]";
            this.lblStatus.Visible = false;
            // 
            // picProgressAnim
            // 
            this.picProgressAnim.EditValue = global::PriroTia.Properties.Resources.loading;
            this.picProgressAnim.Location = new System.Drawing.Point(290, 82);
            this.picProgressAnim.Name = "picProgressAnim";
            this.picProgressAnim.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picProgressAnim.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picProgressAnim.Size = new System.Drawing.Size(32, 31);
            this.picProgressAnim.TabIndex = 2;
            this.picProgressAnim.Visible = false;
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 370);
            this.Controls.Add(this.xtraTabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kullanıcı Kaydı";
            ((System.ComponentModel.ISupportInitialize)(this.txtNameSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpYeniKullanici.ResumeLayout(false);
            this.tpYeniKullanici.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTicketCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMultipleLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.tpMevcutKullanici.ResumeLayout(false);
            this.tpMevcutKullanici.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMevcutSifre.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMevcutMail.Properties)).EndInit();
            this.tpLicenseDirectObtain.ResumeLayout(false);
            this.tpLicenseDirectObtain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtraLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgressAnim.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtNameSurname;
        private DevExpress.XtraEditors.LabelControl lblNameSurname;
        private DevExpress.XtraEditors.TextEdit txtMailAddress;
        private DevExpress.XtraEditors.TextEdit txtCellPhoneNumber;
        private DevExpress.XtraEditors.TextEdit txtPhoneNumber;
        private DevExpress.XtraEditors.LabelControl lblPhoneNumber;
        private DevExpress.XtraEditors.LabelControl lblCompanyName;
        private DevExpress.XtraEditors.TextEdit txtCompanyName;
        private DevExpress.XtraEditors.LabelControl lblCellPhoneNumber;
        private DevExpress.XtraEditors.LabelControl lblState;
        private DevExpress.XtraEditors.LabelControl lblMailAddress;
        private DevExpress.XtraEditors.LabelControl lblPostAddress;
        private DevExpress.XtraEditors.MemoEdit txtPostAddress;
        private DevExpress.XtraEditors.SimpleButton btnRegister;
        private DevExpress.XtraEditors.ComboBoxEdit cbStates;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tpYeniKullanici;
        private DevExpress.XtraTab.XtraTabPage tpMevcutKullanici;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblMevcutSifre;
        private DevExpress.XtraEditors.TextEdit txtMevcutSifre;
        private DevExpress.XtraEditors.SimpleButton btnSifremiUnuttum;
        private DevExpress.XtraEditors.TextEdit txtMevcutMail;
        private DevExpress.XtraEditors.LabelControl lblMevcutMail;
        private DevExpress.XtraEditors.SimpleButton btnBilgilerimiGetir;
        private DevExpress.XtraEditors.LabelControl lblMessage2;
        private DevExpress.XtraEditors.CheckEdit chkMultipleLicense;
        private DevExpress.XtraEditors.LabelControl lblLicenseLimit;
        private DevExpress.XtraEditors.TextEdit txtLicenseLimit;
        private DevExpress.XtraTab.XtraTabPage tpLicenseDirectObtain;
        private DevExpress.XtraEditors.PictureEdit picProgressAnim;
        private DevExpress.XtraEditors.SimpleButton btnObtain;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtTicketCode;
        private DevExpress.XtraEditors.SimpleButton btnCopyTicket;
        private DevExpress.XtraEditors.CheckEdit chkExtraLicense;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCustomerPassword;
        private System.Windows.Forms.TextBox txtCustomerMail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl lblExistCustomerMessage;
    }
}
