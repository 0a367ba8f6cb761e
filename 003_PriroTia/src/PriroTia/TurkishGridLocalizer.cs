using DevExpress.XtraGrid.Localization;

namespace PriroTia
{
    /// <summary>
    /// Supplies Turkish texts for the grid control's built-in strings by overriding GridLocalizer.
    /// Any GridStringId without a case below gets the base class text.
    /// </summary>
    public class TurkishGridLocalizer : GridLocalizer
    {
        /// <summary>
        /// Reports the name of this localizer's language. It has no effect on which texts
        /// GetLocalizedString returns, because that method picks them only by id.
        /// </summary>
        public override string Language
        {
            get { return "Turkish"; }
        }

        #region GetLocalizedString
        /// <summary>
        /// Provides access to the text of localized resources that are used in controls assigned to the GridControl.
        /// </summary>
        /// <param name="id">An enumerated value that specifies the localized resource to be returned.</param>
        /// <returns>The text of the requested localized resource.</returns>
        public override string GetLocalizedString(GridStringId id)
        {
            // The empty string set here is replaced by every case that matches, and by the base
            // text in the default branch.
            string res = "";
            switch (id)
            {
                
                       case GridStringId.CardViewNewCard:
                        res = "Yeni Kart";
                        break;
                    case GridStringId.CardViewQuickCustomizationButton:
                        res = "Özelleştir";
                        break;
                    case GridStringId.CardViewQuickCustomizationButtonFilter:
                        res = "Filtrele";
                        break;
                    case GridStringId.CardViewQuickCustomizationButtonSort:
                        // Represents the static text that is displayed to describe the sorting options in the CardView sort panel. 
                        res = "Sırala:";
                        break;
                    case GridStringId.ColumnViewExceptionMessage:
                        // This is shown when a cell value fails validation. The wording asks
                        // whether to fix the value, so it has to fit the dialog's yes/no choice.
                        res = "Değeri düzeltmek istiyor musunuz?";
                        break;
                    case GridStringId.CustomFilterDialog2FieldCaption:
                        // Represents the text of the caption of the column selection combo box used in the FilterDialog 
                        res = "Alan";
                        break;
                    case GridStringId.CustomFilterDialogCancelButton:
                        // Represents the text of the caption of the Cancel button used in the FilterDialog 
                        res = "&Vazgeç";
                        break;
                    case GridStringId.CustomFilterDialogCaption:
                        // The trailing colon is part of the text because the dialog shows this
                        // caption as a label in front of the filter rows.
                        res = "Satırları şurada göster:";
                        break;
                    case GridStringId.CustomFilterDialogClearFilter:
                        // The '&' makes F the access key for clearing the filter from the dialog.
                        res = "&Filtreyi Temizle";
                        break;
                    case GridStringId.CustomFilterDialogEmptyOperator:
                        res = "(Operatör seçiniz)";
                        break;
                    case GridStringId.CustomFilterDialogEmptyValue:
                        // Represents the text appearing in the combo box for an unassigned value 
                        res = "(Değer giriniz)";
                        break;
                    case GridStringId.CustomFilterDialogFormCaption:
                        // Represents the caption of an FilterDialog 
                        res = "Özel otomatik filtre";
                        break;
                    case GridStringId.CustomFilterDialogOkButton:
                        // Represents the text of the caption of the OK button used in the FilterDialog 
                        res = "&Tamam";
                        break;
                    case GridStringId.CustomFilterDialogRadioAnd:
                        // Represents the text of the AND option used in the FilterDialog 
                        res = "V&e";
                        break;
                    case GridStringId.CustomFilterDialogRadioOr:
                        // Represents the text of the OR option used in the FilterDialog 
                        res = "Ve&ya";
                        break;
                    case GridStringId.CustomizationBands:
                        // Represents the text of a pane that lists all currently available bands in the Customization Form page. 
                        res = "Bantlar";
                        break;
                    case GridStringId.CustomizationCaption:
                        // Represents the text that is displayed within the Customization Form. 
                        res = "Özelleştirme";
                        break;
                    case GridStringId.CustomizationColumns:
                        // Represents the text that is displayed within the column selection tab in the Customization Form 
                        res = "Sütunlar";
                        break;
                    case GridStringId.CustomizationFormBandHint:
                        // Represents the default hint used within the Customization form to describe the band drag/drop feature. 
                        res = "Yerleşimi özelleştirmek için bantları sürükleyin ve buraya bırakın";
                        break;
                    case GridStringId.CustomizationFormColumnHint:
                        // Represents the default hint used within the Customization form to describe the column drag/drop feature. 
                        res = "Yerleşimi özelleştirmek için sütunları sürükleyin ve buraya bırakın";
                        break;
                    case GridStringId.FileIsNotFoundError:
                        // Represents the text that is displayed in the dialog window 
                        res = "{0 }Dosyası bulunamadı";
                        break;
                    case GridStringId.FilterBuilderApplyButton:
                        // Represents the text message raised to describe the "Apply" button within a Filter Editor 
                        res = "&Uygula";
                        break;
                    case GridStringId.FilterBuilderCancelButton:
                        // Represents the text message raised to describe the "Cancel" button within a Filter Editor 
                        res = "Va&zgeç";
                        break;
                    case GridStringId.FilterBuilderCaption:
                        // Represents the text message that is displayed within the filter editor's header 
                        res = "Filtre Yapılandırıcı";
                        break;
                    case GridStringId.FilterBuilderOkButton:
                        // Represents the text message raised to describe the "Ok" button within a Filter Editor 
                        res = "&Tamam";
                        break;
                    case GridStringId.FilterPanelCustomizeButton:
                        // This is the caption of the filter panel button that opens the filter
                        // editor.
                        res = "Filtreyi düzenle";
                        break;
                    case GridStringId.FindControlClearButton:
                        res = "Temizle";
                        break;
                    case GridStringId.FindControlFindButton:
                        res = "Ara";
                        break;
                    case GridStringId.GridGroupPanelText:
                        res = "Gruplamak için bir sütun başlığını buraya sürükleyin";
                        break;
                    case GridStringId.GridNewRowText:
                        res = "Yeni bir satır eklemek için buraya tıklayın";
                        break;
                    case GridStringId.GridOutlookIntervals:
                        // This value is one string split on ';', and the grid reads each entry by
                        // its position. The empty entries are slots with no caption, and they keep
                        // later names such as Dün and Bugün at the right positions. Adding or
                        // removing a single ';' shifts every label after it into the wrong
                        // interval. Keep the trailing ';' and the number of separators unchanged
                        // when you edit the wording.
                        res = "Daha Eski;Son Ay;Bu Aydan Önce;Üç Hafta Önce;İki Hafta Önce;Son Hafta;;;;;;;;Dün;Bugün;Yarın;;;;;;;;Sonraki Hafta;İki Hafta Sonra;Üç Hafta Sonra;Bu Aydan Sonra;Sonraki Ay;Bu Aydan Sonraki Ay;";
                        break;
                    case GridStringId.GroupSummaryEditorFormCancelButton:
                        res = "Vazgeç";
                        break;
                    case GridStringId.GroupSummaryEditorFormOkButton:
                        // This text has no '&', so the OK button on the group summary editor gets
                        // no access key from it.
                        res = "Tamam";
                        break;
                    case GridStringId.GroupSummaryEditorFormOrderTabCaption:
                        res = "Sıralama";
                        break;
                    case GridStringId.LayoutModifiedWarning:
                        // This is shown as a yes/no question, so it has to stay a question that a
                        // Yes or No button answers.
                        res = "Düzen değişti. Değişiklikleri kaydetmek ister misin?";
                        break;
                    case GridStringId.LayoutViewButtonApply:
                        // Represents the text of the caption of the Apply button used in the Customization Form 
                        res = "&Uygula";
                        break;
                    case GridStringId.LayoutViewButtonCancel:
                        // Represents the text of the caption of the Cancel button used in the Customization Form 
                        res = "&İptal";
                        break;
                    case GridStringId.LayoutViewButtonCustomizeHide:
                        res = "Özelleştirmeyi &Gizle";
                        break;
                    case GridStringId.LayoutViewButtonCustomizeShow:
                        // Represents the text of the caption of the Show Customization button used in the Customization Form 
                        res = "Özelleştirmeyi Gös&ter";
                        break;
                    case GridStringId.LayoutViewButtonLoadLayout:
                        res = "&Yerleşim Düzeni Aç";
                        break;
                    case GridStringId.LayoutViewButtonOk:
                        // Represents the text of the caption of the Ok button used in the Customization Form 
                        res = "&Tamam";
                        break;
                    case GridStringId.LayoutViewButtonPreview:
                        res = "Daha Fazla Kart Göster";
                        break;
                    case GridStringId.LayoutViewButtonReset:
                        res = "Şablon Kartı Sıfırla";
                        break;
                    case GridStringId.LayoutViewButtonSaveLayout:
                        // Represents the text of the caption of the Save Layout toolstrip button 
                        res = "Yerleşim Düzenini &Kaydet";
                        break;
                    case GridStringId.LayoutViewButtonShrinkToMinimum:
                        // The access key is on 'S' for the shrink command in the layout
                        // customization toolbar.
                        res = "Şablon Kartı &Sıkıştır";
                        break;
                    case GridStringId.LayoutViewCardCaptionFormat:
                        // The card caption is a composite format string with two arguments. The
                        // grid fills {0} and {1} in that order, so with 3 and 10 it reads "Kayıt
                        // [3 / 10]". Both placeholders must stay, or one of the numbers is
                        // dropped.
                        res = "Kayıt [{0} / {1}]";
                        break;
                    case GridStringId.LayoutViewCarouselModeBtnHint:
                        res = "Atlı Karınca Modu";
                        break;
                    case GridStringId.LayoutViewCloseZoomBtnHintClose:
                        res = "Görünümü Yeniden Yükle";
                        break;
                    case GridStringId.LayoutViewCloseZoomBtnHintZoom:
                        // Zoom In button hint 
                        res = "Detayı Büyüt";
                        break;
                    case GridStringId.LayoutViewColumnModeBtnHint:
                        res = "Tek Sütun";
                        break;
                    case GridStringId.LayoutViewCustomizationFormCaption:
                        // "LayoutView" is left untranslated on purpose, because it is the name of
                        // the view type.
                        res = "LayoutView Özelleştirmesi";
                        break;
                    case GridStringId.LayoutViewCustomizationFormDescription:
                        res = "Kart düzenini ve özelleştirme menüsünü taşıyıp bırakarak özelleştir. Veriyi Görünüm Düzeni sayfasında önizle.";
                        break;
                    case GridStringId.LayoutViewCustomizeBtnHint:
                        res = "Özelleştirme";
                        break;
                    case GridStringId.LayoutViewGroupCaptions:
                        res = "Başlıklar";
                        break;
                    case GridStringId.LayoutViewGroupCards:
                        res = "Kartlar";
                        break;
                    case GridStringId.LayoutViewGroupCustomization:
                        res = "Özelleştirme";
                        break;
                    case GridStringId.LayoutViewGroupFields:
                        res = "Alanlar";
                        break;
                    case GridStringId.LayoutViewGroupHiddenItems:
                        // Represents the text that is displayed on the Customization tab labeled "Empty Space Items" 
                        res = "Gizli Elemanlar";
                        break;
                    case GridStringId.LayoutViewGroupIndents:
                        // Represents the text that is displayed on the Customization tab labeled "Text Indents" 
                        res = "Girintiler";
                        break;
                    case GridStringId.LayoutViewGroupIntervals:
                        res = "Zaman Aralıkları";
                        break;
                    case GridStringId.LayoutViewGroupLayout:
                        res = "Yerleşim";
                        break;
                    case GridStringId.LayoutViewGroupPropertyGrid:
                        // Represents the text that is displayed on the Customization tab labeled "Option Grid" 
                        res = "Özellik Gridi";
                        break;
                    case GridStringId.LayoutViewGroupTreeStructure:
                        // Represents the text that is displayed on the Customization tab labeled "Layout Tree" 
                        res = "Yerleşim Ağacı";
                        break;
                    case GridStringId.LayoutViewGroupView:
                        res = "Görünüm";
                        break;
                    case GridStringId.LayoutViewLabelCaptionLocation:
                        // Represents the text that is displayed in the category named 'Caption Position' appearing in the Option Grid within the Customization Form 
                        res = "Alan Başlık Yerleşimi";
                        break;
                    case GridStringId.LayoutViewLabelCardArrangeRule:
                        // The labels that end in ':' are shown directly before their editors.
                        // Labels without a colon are used as bare captions.
                        res = "Kural Düzenleme:";
                        break;
                    case GridStringId.LayoutViewLabelCardEdgeAlignment:
                        res = "Kart Kenar Hizalama:";
                        break;
                    case GridStringId.LayoutViewLabelGroupCaptionLocation:
                        // Represents the text that is displayed in the category named 'Group Caption Position' appearing in the Option Grid within the Customization Form 
                        res = "Grup Başlık Yerleşimi";
                        break;
                    case GridStringId.LayoutViewLabelHorizontal:
                        // Represents the text that is displayed in the category named 'Horizontal Time Interval' appearing in the Option Grid within the Customization Form 
                        res = "Yatay zaman aralığı";
                        break;
                    case GridStringId.LayoutViewLabelScrollBarVisibility:
                        res = "Sürükleme Çubuğu Görünürlüğü:";
                        break;
                    case GridStringId.LayoutViewLabelShowCardBorder:
                        res = "Kenarları Göster";
                        break;
                    case GridStringId.LayoutViewLabelShowCardCaption:
                        res = "Başlığı Göster";
                        break;
                    case GridStringId.LayoutViewLabelShowCardExpandButton:
                        // Represents the text that is displayed in the category named 'Show Expand Button' appearing in the Option Grid within the Customization Form 
                        res = "Genişletme Düğmesini Göster";
                        break;
                    case GridStringId.LayoutViewLabelShowFieldBorder:
                        // This has the same wording as the card border label. The two ids are
                        // separate, so changing one does not change the other.
                        res = "Kenarları Göster";
                        break;
                    case GridStringId.LayoutViewLabelShowFieldHint:
                        // Represents the text that is displayed in the category named 'Show Tooltip Text' appearing in the Option Grid within the Customization Form 
                        res = "İpucu Göster";
                        break;
                    case GridStringId.LayoutViewLabelShowFilterPanel:
                        // Represents the text that is displayed in the category named 'Show Filter Panel' appearing in the Option Grid within the Customization Form 
                        res = "Filtreleme Panelini Göster:";
                        break;
                    case GridStringId.LayoutViewLabelShowHeaderPanel:
                        res = "Başlık Panelini Göster:";
                        break;
                    case GridStringId.LayoutViewLabelShowLines:
                        res = "Çizgileri Göster:";
                        break;
                    case GridStringId.LayoutViewLabelSpacing:
                        res = "Boşluk";
                        break;
                    case GridStringId.LayoutViewLabelTextAlignment:
                        // Represents the text that is displayed in the category named 'Caption Text Align' appearing in the Option Grid within the Customization Form 
                        res = "Alan başlığı metni hizalaması";
                        break;
                    case GridStringId.LayoutViewLabelTextIndent:
                        // Represents the text that is displayed in the category named 'Text Indents' appearing in the Option Grid within the Customization Form 
                        res = "Metin girintileri";
                        break;
                    case GridStringId.LayoutViewLabelVertical:
                        // Represents the text that is displayed in the category named 'Vertical Time Interval' appearing in the Option Grid within the Customization Form 
                        res = "Dikey Zaman Aralığı";
                        break;
                    case GridStringId.LayoutViewLabelViewMode:
                        res = "Görünüm Modu:";
                        break;
                    case GridStringId.LayoutViewMultiColumnModeBtnHint:
                        // Multiple columns layout mode 
                        res = "Çoklu Sütunlar";
                        break;
                    case GridStringId.LayoutViewMultiRowModeBtnHint:
                        // Multi-row initial layout mode 
                        res = "Çoklu Satırlar";
                        break;
                    case GridStringId.LayoutViewPageTemplateCard:
                        // Represents the text of the name of a TemplateCard 
                        res = "Şablon Kartı";
                        break;
                    case GridStringId.LayoutViewPageViewLayout:
                        // Represents the text of the name of a Tab Page 
                        res = "Yerleşim Görünümü";
                        break;
                    case GridStringId.LayoutViewPanBtnHint:
                        res = "Kaydırma";
                        break;
                    case GridStringId.LayoutViewRowModeBtnHint:
                        res = "Tek Satır";
                        break;
                    case GridStringId.LayoutViewSingleModeBtnHint:
                        res = "Tek Kart";
                        break;
                    case GridStringId.MenuColumnAutoFilterRowHide:
                        // Hide the automatic filter row 
                        res = "Otomatik Filtreleme Satırını Gizle";
                        break;
                    case GridStringId.MenuColumnAutoFilterRowShow:
                        // Display an automatic filter row 
                        res = "Otomatik Filtreleme Satırını Göster";
                        break;
                    case GridStringId.MenuColumnBestFit:
                        // Represents the text of the BestFit item. 
                        res = "En Uygun";
                        break;
                    case GridStringId.MenuColumnBestFitAllColumns:
                        // Represents the text of the BestFit item for all columns 
                        res = "En Uygun (Tüm Sütunlar)";
                        break;
                    case GridStringId.MenuColumnClearFilter:
                        // Represents the text of the ClearFilterItem 
                        res = "Filtreyi Temizle";
                        break;
                    case GridStringId.MenuColumnClearSorting:
                        // Represents the text that is displayed on the clear sorting context menu command. 
                        res = "Sıralamayı Temizle";
                        break;
                    case GridStringId.MenuColumnColumnCustomization:
                        // Represents the text of the ColumnsItem 
                        res = "Sütun Seçimi";
                        break;
                    case GridStringId.MenuColumnExpressionEditor:
                        // Represents the text of the caption of the ExpressionEditor item 
                        res = "İfade Editorü...";
                        break;
                    case GridStringId.MenuColumnFilter:
                        res = "Filtrelenebilir mi?";
                        break;
                    case GridStringId.MenuColumnFilterEditor:
                        res = "Filtre Editörü";
                        break;
                    case GridStringId.MenuColumnFindFilterHide:
                        // Represents the menu item caption of the find panel 
                        res = "Arama Kutusunu Gizle";
                        break;
                    case GridStringId.MenuColumnFindFilterShow:
                        res = "Arama Kutusunu Göster";
                        break;
                    case GridStringId.MenuColumnGroup:
                        // Represents the text of the caption of the grouping item 
                        res = "Bu sütuna göre grupla";
                        break;
                    case GridStringId.MenuColumnGroupBox:
                        res = "Birçok sütuna göre grupla";
                        break;
                    case GridStringId.MenuColumnGroupIntervalDay:
                        // Represents the caption of the day group interval used in function of the group value 
                        res = "Gün";
                        break;
                    case GridStringId.MenuColumnGroupInterval:
                        // Represents the text of the caption of the Group Interval item 
                        res = "Grup Aralığı";
                        break;
                    case GridStringId.MenuColumnGroupIntervalMonth:
                        // Represents the caption of the month group interval used in function of the group value 
                        res = "Ay";
                        break;
                    case GridStringId.MenuColumnGroupIntervalSmart:
                        // Represents the caption of the smart group interval used in function of the group value 
                        res = "Akıllı";
                        break;
                    case GridStringId.MenuColumnGroupIntervalYear:
                        // Represents the caption of the year group interval used in function of the group value 
                        res = "Yıl";
                        break;
                    case GridStringId.MenuColumnRemoveColumn:
                        // Represents the text of the caption of the hide item 
                        res = "Sütunu Gizle";
                        break;
                    case GridStringId.MenuColumnShowColumn:
                        // Represents the text of the caption of the show item 
                        res = "Sütunu Göster";
                        break;
                    case GridStringId.MenuColumnSortAscending:
                        // Represents the text of the caption of the sort first smallest item 
                        res = "Artan Yönde Sırala";
                        break;
                    case GridStringId.MenuColumnSortDescending:
                        // Represents the text of the caption of the sort first largest item 
                        res = "Azalan Yönde Sırala";
                        break;
                    case GridStringId.MenuColumnUnGroup:
                        // Represents the text of the caption of the ungroup item 
                        res = "Gruplamayı Kaldır";
                        break;
                    case GridStringId.MenuFooterAverage:
                        // Represents the text of the caption of the average item 
                        res = "Ortalama";

                        break;
                    case GridStringId.MenuFooterAverageFormat:
                        // Represents the text of the column footer menu item that displays the average of values within a specific column 
                        res = "ORT={0}";
                        break;
                    case GridStringId.MenuFooterCount:
                        // Represents the text of the caption of the count item 
                        res = "Adet";

                        break;
                    case GridStringId.MenuFooterCountGroupFormat:
                        // Represents the text of the column footer menu item that displays the count of values within a specific column 
                        res = "Adet={0}";
                        break;
                    case GridStringId.MenuFooterCustomFormat:
                        // Represents the text of the column footer menu item that is displayed when defining a custom function 
                        res = "Özel={0}";
                        break;
                    case GridStringId.MenuFooterMax:
                        // Represents the text of the caption of the max item
                        res = "En Büyük";

                        break;
                    case GridStringId.MenuFooterMaxFormat:
                        // Represents the text of the column footer menu item that displays the maximum value within a specific column 
                        res = "MAKS={0}";
                        break;
                    case GridStringId.MenuFooterMin:
                        // Represents the text of the caption of the min item 
                        res = "En Küçük";
                        break;
                    case GridStringId.MenuFooterNone:
                        // Represents the text of the caption of the none item 
                        res = "Hiçbiri";
                        break;
                    case GridStringId.MenuFooterSum:
                        // Represents the text of the caption of the sum item 
                        res = "Toplam";

                        break;
                    case GridStringId.MenuFooterSumFormat:
                        // Represents the text of the column footer menu item that displays the sum of values within a specific column 
                        res = "TOPLAM={0}";
                        break;
                    case GridStringId.MenuGroupPanelClearGrouping:
                        // Represents the menu item caption that clears all grouping. 
                        res = "Gruplamayı Kaldır";
                        break;
                    case GridStringId.MenuGroupPanelFullCollapse:
                        // Represents the menu item caption that collapses all rows. 
                        res = "Hepsini Kapat (Daralt)";
                        break;
                    case GridStringId.MenuGroupPanelFullExpand:
                        // Represents the menu item caption that expands all rows. 
                        res = "Hepsini Aç (Genişlet)";

                        break;
                    case GridStringId.MenuGroupPanelHide:
                        // Represents the text of the caption of the group panel hide item 
                        res = "Gruplama Kutusunu Gizle";
                        break;
                    case GridStringId.MenuGroupPanelShow:
                        // Represents the text of the caption of the group panel show item 
                        res = "Gruplama Kutusunu Göster";

                        break;
                    case GridStringId.PopupFilterAll:
                        // The parentheses set these filter list entries apart from real column
                        // values that could carry the same words.
                        res = "(Hepsi)";

                        break;
                    case GridStringId.PopupFilterBlanks:
                        res = "(Boş Olanlar)";
                        break;
                    case GridStringId.PopupFilterCustom:
                        // Represents the text value "(Custom)". 
                        res = "(Özel)";
                        break;
                    case GridStringId.PopupFilterNonBlanks:
                        res = "(Boş Olmayanlar)";

                        break;
                    case GridStringId.PrintDesignerBandedView:
                        // Represents the text of the caption displayed in BandedView-Specific Advanced page form. 
                        res = "Yazdırma Ayarları (Banded View)";
                        break;
                    case GridStringId.PrintDesignerBandHeader:
                        // Represents the text of the header displayed in band-group of BandedView-Specific Advanced page form. 
                        res = "Bant Başlığı";
                        break;
                    case GridStringId.PrintDesignerCardView:
                        // Represents the text of the caption displayed in CardView-Specific Advanced page form. 
                        res = "Yazdırma Ayarları (Card View)";
                        break;
                    case GridStringId.PrintDesignerDescription:
                        res = "Geçerli görünüm için çeşitli yazdırma seçeneklerini hazırla";
                        break;
                    case GridStringId.PrintDesignerGridView:
                        // Represents the text of the caption displayed in GridView-Specific Advanced page form. 
                        res = "Yazdırma Ayarları (Grid View)";

                        break;
                    case GridStringId.PrintDesignerLayoutView:
                        // Represents the text of the caption displayed in LayoutView-Specific Advanced page form. 
                        res = "Yazdırma Ayarları (Layout View)";
                        break;
                    case GridStringId.FindNullPrompt:
                        // This is the grey prompt shown in the empty search box. It describes
                        // clearing the search with Enter or the search button.
                        res = "Tüm satırların görünmesi için Enter yada Araya tıklayınız.";

                        break;
                    case GridStringId.WindowErrorCaption:
                        // Represents the header prefix in an ErrorWindow. 
                        res = "Hata";
                        break;
                // Every id not listed above, including ids that later grid versions may add,
                // falls back to base.GetLocalizedString.
                default:
                    res = base.GetLocalizedString(id);
                    break;
            }
            // Callers get either a translation or the base text.
            return res;
        }
        #endregion
    }
}
