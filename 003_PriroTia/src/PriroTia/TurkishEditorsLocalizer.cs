/*
 * Supplies Turkish text for the DevExpress XtraEditors controls by overriding the library's
 * Localizer. The Language property names the language. GetLocalizedString maps each StringId it
 * knows to a fixed Turkish literal through one switch and hands every other id back to the base
 * class. No state is kept, so each call is a pure lookup that needs no setup and no call order.
 * Some literals carry composite-format slots such as {0}, or pipe-separated lists, whose structure
 * matters as much as their wording.
 */
using System;
using DevExpress.XtraEditors.Controls;

namespace PriroTia
{
    /// <summary>
    /// Subclass of the DevExpress editors Localizer that adds no fields. Only the two overridden
    /// members change behaviour, and every lookup gives the same answer no matter which instance
    /// answers it.
    /// </summary>
    public class TurkishEditorsLocalizer : Localizer {

        /// <summary>
        /// Reports the language as the English word Turkish rather than as a culture code. The
        /// value is a constant and does not follow the thread's current culture.
        /// </summary>
        public override string Language {
            get { return "Turkish"; }
        }
        /// <summary>
        /// Returns the Turkish text for a known id. Any id with no case falls through to the base
        /// text at the end.
        /// </summary>
        public override string GetLocalizedString(StringId id) {
            // One flat switch over StringId in which every case returns at once. The order of the
            // cases therefore has no effect, and no id can pick up another id's text. Example:
            // StringId.OK yields TAMAM, while an id with no case skips the whole switch.
            switch (id) {
                // General button and caption texts. The Cancel entry here, and the progress and
                // message box Cancel entries further down, each return İptal on their own, so
                // rewording one leaves the others unchanged.
                case StringId.Apply:
                    return "Uygula";
                // Calculator popup texts: the caption of the back button and the message used for
                // a calculation error.
                case StringId.CalcButtonBack:
                    return "Geri";
                case StringId.CalcError:
                    return "Hesaplama Hatası";
                case StringId.Cancel:
                    return "İptal";
                case StringId.CaptionError:
                    return "Hata";
                // Texts for the three check-box states. Orta is the wording for the indeterminate
                // state, which sits between checked and unchecked.
                case StringId.CheckChecked:
                    return "Seçili";
                case StringId.CheckIndeterminate:
                    return "Orta";
                case StringId.CheckUnchecked:
                    return "Seçili değil";
                // Color picker texts: the caption of the automatic item, then the titles of the
                // custom, system and web color tabs. The web tab keeps the English word Web.
                case StringId.ColorPickPopupAutomaticItemCaption:
                    return "Otomatik";
                case StringId.ColorTabCustom:
                    return "Kişisel";
                case StringId.ColorTabSystem:
                    return "Sistem";
                case StringId.ColorTabWeb:
                    return "Web";
                // Accessible name reported for the control that does the in-place editing.
                case StringId.ContainerAccessibleEditName:
                    return "Kontrol düzenleme";
                // Text used when an image value holds no data.
                case StringId.DataEmpty:
                    return "Resim verisi yok";
                // Date editor buttons that clear the value and select the current day.
                case StringId.DateEditClear:
                    return "Temizle";
                case StringId.DateEditToday:
                    return "Bugün";
                // Text for the default choice of a DefaultBoolean setting, alongside its true and
                // false choices.
                case StringId.DefaultBooleanDefault:
                    return "Varsayılan";
                // Field list caption. {0} is a composite-format slot, so the braces must survive
                // any rewording or the formatted caption loses its argument.
                case StringId.FieldListName:
                    return "Alan Listesi ({0})";
                // Names of the filter aggregates average, count, exists, max, min and sum. Max and
                // Min here read En çok and En az, while the criteria functions Max and Min further
                // down read En fazla and En az, because each id is looked up separately.
                case StringId.FilterAggregateAvg:
                    return "Ortalama";
                case StringId.FilterAggregateCount:
                    return "Sayı";
                case StringId.FilterAggregateExists:
                    return "Var";
                case StringId.FilterAggregateMax:
                    return "En çok";
                case StringId.FilterAggregateMin:
                    return "En az";
                case StringId.FilterAggregateSum:
                    return "Toplam";
                // Operator names offered by filter clauses, from any-of through not-like. Each one
                // is a standalone label with no format slots, so it can be reworded freely.
                case StringId.FilterClauseAnyOf:
                    return "Herhangi biri";
                case StringId.FilterClauseBeginsWith:
                    return "İle başlayan";
                case StringId.FilterClauseBetween:
                    return "Arasında";
                // Joining word placed between the two bounds of a between clause. It is written in
                // lowercase, unlike the capitalised operator names around it.
                case StringId.FilterClauseBetweenAnd:
                    return "ve";
                case StringId.FilterClauseContains:
                    return "İçeren";
                case StringId.FilterClauseDoesNotContain:
                    return "İçermeyen";
                case StringId.FilterClauseDoesNotEqual:
                    return "Eşit değil";
                case StringId.FilterClauseEndsWith:
                    return "İle biten";
                case StringId.FilterClauseEquals:
                    return "Eşit";
                case StringId.FilterClauseGreater:
                    return "Büyük";
                case StringId.FilterClauseGreaterOrEqual:
                    return "Büyük eşit";
                // The plain null tests keep the word Null. The null-or-empty variants use Boş
                // (empty) and Boş değil instead.
                case StringId.FilterClauseIsNotNull:
                    return "Null değil";
                case StringId.FilterClauseIsNotNullOrEmpty:
                    return "Boş değil";
                case StringId.FilterClauseIsNull:
                    return "Null";
                case StringId.FilterClauseIsNullOrEmpty:
                    return "Boş";
                case StringId.FilterClauseLess:
                    return "Küçük";
                case StringId.FilterClauseLessOrEqual:
                    return "Küçük eşit";
                case StringId.FilterClauseLike:
                    return "Benzer";
                case StringId.FilterClauseNoneOf:
                    return "Hiçbiri değil";
                case StringId.FilterClauseNotBetween:
                    return "Arasında değil";
                case StringId.FilterClauseNotLike:
                    return "Benzer değil";
                // Parse error text with two slots. The first format argument is placed after satır
                // (line) and the second after karakter (character); swapping the slots in a
                // rewording would swap where each number is reported.
                case StringId.FilterCriteriaInvalidExpression:
                    return "Belirtilen ifadede geçersiz semboller var (satır {0}, karakter {1}).";
                // Shorter parse error with no slots, returned for the extended invalid-expression
                // id.
                case StringId.FilterCriteriaInvalidExpressionEx:
                    return "Belirtilen ifade geçersiz.";
                // Texts used when a criteria expression is shown as a readable string. The divide,
                // multiply and not-equal entries keep their operator symbol in front of the
                // Turkish word, so the symbol stays visible next to the translation.
                case StringId.FilterCriteriaToStringBetween:
                    return "Arasında";
                case StringId.FilterCriteriaToStringBinaryOperatorDivide:
                    return "/ (Bölü)";
                case StringId.FilterCriteriaToStringBinaryOperatorLike:
                    return "Benzer";
                case StringId.FilterCriteriaToStringBinaryOperatorMultiply:
                    return "* (Çarpı)";
                case StringId.FilterCriteriaToStringBinaryOperatorNotEqual:
                    return "<> (Eşit Olmayan)";
                // Display names of criteria functions, one per StringId. This group starts with
                // absolute value and continues with the date-add family, from days through years,
                // each read as the unit plus ekle.
                case StringId.FilterCriteriaToStringFunctionAbs:
                    return "Mutlak";
                case StringId.FilterCriteriaToStringFunctionAddDays:
                    return "Gün ekle";
                case StringId.FilterCriteriaToStringFunctionAddHours:
                    return "Saat ekle";
                case StringId.FilterCriteriaToStringFunctionAddMilliSeconds:
                    return "Milisaniy ekle";
                case StringId.FilterCriteriaToStringFunctionAddMinutes:
                    return "Dakika ekle";
                case StringId.FilterCriteriaToStringFunctionAddMonths:
                    return "Ay ekle";
                case StringId.FilterCriteriaToStringFunctionAddSeconds:
                    return "Saniye ekle";
                case StringId.FilterCriteriaToStringFunctionAddTicks:
                    return "An ekle";
                case StringId.FilterCriteriaToStringFunctionAddTimeSpan:
                    return "Zaman aralığı ekle";
                case StringId.FilterCriteriaToStringFunctionAddYears:
                    return "Yıl ekle";
                // Rounding, character-position, concatenation and containment function names.
                // Custom and its non-deterministic variant both start with Kişisel, and the second
                // adds the English term in parentheses.
                case StringId.FilterCriteriaToStringFunctionCeiling:
                    return "Yukarı yuvarla";
                case StringId.FilterCriteriaToStringFunctionCharIndex:
                    return "Char sırası";
                case StringId.FilterCriteriaToStringFunctionConcat:
                    return "Birleştir";
                case StringId.FilterCriteriaToStringFunctionContains:
                    return "İçerir";
                case StringId.FilterCriteriaToStringFunctionCustom:
                    return "Kişisel";
                case StringId.FilterCriteriaToStringFunctionCustomNonDeterministic:
                    return "Kişisel belirleyici olmayan(non deterministic)";
                // Names of the date difference functions, each built as Tarih, then the unit, then
                // farkı, running from day through year.
                case StringId.FilterCriteriaToStringFunctionDateDiffDay:
                    return "Tarih gün farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffHour:
                    return "Tarih saat farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffMilliSecond:
                    return "Tarih milisaniye farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffMinute:
                    return "Tarih dakika farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffMonth:
                    return "Tarih ay farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffSecond:
                    return "Tarih saniye farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffTick:
                    return "Tarih an farkı";
                case StringId.FilterCriteriaToStringFunctionDateDiffYear:
                    return "Tarih yıl farkı";
                // Ends-with, exponent and floor names, followed by the date-part getters. Each
                // getter reads as the unit plus al, for example Saat al for GetHour.
                case StringId.FilterCriteriaToStringFunctionEndsWith:
                    return "İle biten";
                case StringId.FilterCriteriaToStringFunctionExp:
                    return "Exp";
                case StringId.FilterCriteriaToStringFunctionFloor:
                    return "Aşağı yuvarla";
                case StringId.FilterCriteriaToStringFunctionGetDate:
                    return "Tarih al";
                case StringId.FilterCriteriaToStringFunctionGetDay:
                    return "Gün al";
                case StringId.FilterCriteriaToStringFunctionGetDayOfWeek:
                    return "Haftanın gününü al";
                case StringId.FilterCriteriaToStringFunctionGetDayOfYear:
                    return "Yılın gününü al";
                case StringId.FilterCriteriaToStringFunctionGetHour:
                    return "Saat al";
                case StringId.FilterCriteriaToStringFunctionGetMilliSecond:
                    return "Milisaniye al";
                case StringId.FilterCriteriaToStringFunctionGetMinute:
                    return "Dakika al";
                case StringId.FilterCriteriaToStringFunctionGetMonth:
                    return "Ay al";
                case StringId.FilterCriteriaToStringFunctionGetSecond:
                    return "Saniye al";
                case StringId.FilterCriteriaToStringFunctionGetTimeOfDay:
                    return "Günün zamanını al";
                case StringId.FilterCriteriaToStringFunctionGetYear:
                    return "Yıl al";
                // Insert and the null-check functions. These are phrased as questions ending in mı
                // or mu, like the interval tests that follow.
                case StringId.FilterCriteriaToStringFunctionInsert:
                    return "Ekle";
                case StringId.FilterCriteriaToStringFunctionIsNull:
                    return "Null mı";
                case StringId.FilterCriteriaToStringFunctionIsNullOrEmpty:
                    return "Null yada boş mu";
                // Outlook-style interval tests, each phrased as a yes-or-no question. The question
                // particle changes between mı, mi and mü to follow Turkish vowel harmony with the
                // word before it.
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear:
                    return "Bu yıl daha sonra mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth:
                    return "Bu ay daha önce mi";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek:
                    return "Bu hafta daha önce mi";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear:
                    return "Bu yıl daha önce mi";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek:
                    return "Geçen hafta mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth:
                    return "Bu ay daha sonra mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek:
                    return "Bu hafta daha sonra mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear:
                    return "Bu yıl daha sonra mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek:
                    return "Gelecek hafta mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear:
                    return "Bu yıldan önce mi";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalToday:
                    return "Bugün mü";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow:
                    return "Yarın mı";
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalYesterday:
                    return "Dün mü";
                // Tests for whether a date falls in the current month, week or year.
                case StringId.FilterCriteriaToStringFunctionIsThisMonth:
                    return "Bu ay mı";
                case StringId.FilterCriteriaToStringFunctionIsThisWeek:
                    return "Bu hafta mı";
                case StringId.FilterCriteriaToStringFunctionIsThisYear:
                    return "Bu yıl mı";
                // Name of the string length function.
                case StringId.FilterCriteriaToStringFunctionLen:
                    return "Boy";
                // Named date constants, written as plain nouns with no question particle, unlike
                // the interval tests above. The LocalDateTimeToday entry here and the Today
                // function further down both return Bugün.
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeDayAfterTomorrow:
                    return "Yarından sonraki gün";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeLastWeek:
                    return "Geçen hafta";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextMonth:
                    return "Gelecek ay";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextWeek:
                    return "Gelecek hafta";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextYear:
                    return "Gelecek Yıl";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNow:
                    return "Şimdi";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisMonth:
                    return "Bu ay";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisWeek:
                    return "Bu hafta";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisYear:
                    return "Bu yıl";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeToday:
                    return "Bugün";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeTomorrow:
                    return "Yarın";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeTwoWeeksAway:
                    return "İki hafta sonra";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeYesterday:
                    return "Dün";
                // Lower, Max, Min, None and Now. Lower reads Alt, and Upper further down reads
                // Büyük, the same word used for the greater-than clause.
                case StringId.FilterCriteriaToStringFunctionLower:
                    return "Alt";
                case StringId.FilterCriteriaToStringFunctionMax:
                    return "En fazla";
                case StringId.FilterCriteriaToStringFunctionMin:
                    return "En az";
                case StringId.FilterCriteriaToStringFunctionNone:
                    return "Hiçbiri";
                case StringId.FilterCriteriaToStringFunctionNow:
                    return "Şimdi";
                // Names of the padding, power and string-editing functions: remove, replace,
                // reverse, round, sign, starts-with and substring.
                case StringId.FilterCriteriaToStringFunctionPadLeft:
                    return "Solu doldur";
                case StringId.FilterCriteriaToStringFunctionPadRight:
                    return "Sağı doldur";
                case StringId.FilterCriteriaToStringFunctionPower:
                    return "Üssü";
                case StringId.FilterCriteriaToStringFunctionRemove:
                    return "Kaldır";
                case StringId.FilterCriteriaToStringFunctionReplace:
                    return "Yer değiştir";
                case StringId.FilterCriteriaToStringFunctionReverse:
                    return "Ters çevir";
                case StringId.FilterCriteriaToStringFunctionRound:
                    return "Yuvarla";
                case StringId.FilterCriteriaToStringFunctionSign:
                    return "İşaret";
                case StringId.FilterCriteriaToStringFunctionStartsWith:
                    return "İle başlayan";
                case StringId.FilterCriteriaToStringFunctionSubstring:
                    return "Parçala";
                case StringId.FilterCriteriaToStringFunctionToday:
                    return "Bugün";
                case StringId.FilterCriteriaToStringFunctionToDecimal:
                    return "Decimal'e";
                case StringId.FilterCriteriaToStringFunctionToDouble:
                    return "Double'a";
                case StringId.FilterCriteriaToStringFunctionToFloat:
                    return "Float'a";
                case StringId.FilterCriteriaToStringFunctionToInt:
                    return "Int'e";
                case StringId.FilterCriteriaToStringFunctionToLong:
                    return "Long'a";
                case StringId.FilterCriteriaToStringFunctionToStr:
                    return "str'ye";
                // Names of the trim, uppercase and UTC-now functions.
                case StringId.FilterCriteriaToStringFunctionTrim:
                    return "Sıkıştır";
                case StringId.FilterCriteriaToStringFunctionUpper:
                    return "Büyük";
                case StringId.FilterCriteriaToStringFunctionUtcNow:
                    return "Utc şimdi";
                // And and Or group operators used in criteria strings. The same Ve and Veya words
                // are returned again, under their own ids, for the filter editor group entries
                // further down.
                case StringId.FilterCriteriaToStringGroupOperatorAnd:
                    return "Ve";
                case StringId.FilterCriteriaToStringGroupOperatorOr:
                    return "Veya";
                case StringId.FilterCriteriaToStringIn:
                    return "İçinde";
                // Membership, not-null, not-like and unary operators used in criteria strings.
                case StringId.FilterCriteriaToStringIsNotNull:
                    return "Null değil mi";
                case StringId.FilterCriteriaToStringNotLike:
                    return "Benzer değil";
                case StringId.FilterCriteriaToStringUnaryOperatorIsNull:
                    return "Null mı";
                case StringId.FilterCriteriaToStringUnaryOperatorNot:
                    return "Değil";
                // Pipes separate the items of this verbatim string. Sonrası is followed by three
                // pipes, which leave two empty items before Gelecek hafta, so adding or removing a
                // pipe would change the position of every later item. The last item uses one
                // argument twice, first as the year and then as the full month name.
                case StringId.FilterDateTextAlt:
                    return @"Hepsini göster|Boş göster|Belirli bir tarihe göre süz:|Sonrası|||Gelecek hafta|Bugün|Bu hafta|Bu ay|Öncesi|{0:yyyy}, {0:MMMM}";
                // Captions of the filter editor menus for date-time constants, date-time operators
                // and functions, and the titles of its text and visual tabs.
                case StringId.FilterDateTimeConstantMenuCaption:
                    return "Tarih ve zaman sabitleri";
                case StringId.FilterDateTimeOperatorMenuCaption:
                    return "Tarih ve zaman operatörleri";
                case StringId.FilterEditorTabText:
                    return "Metin";
                case StringId.FilterEditorTabVisual:
                    return "Görsel";
                // Prompts shown when a value or parameter slot is empty. The angle brackets belong
                // to the text itself.
                case StringId.FilterEmptyEnter:
                    return "<bir değer girin>";
                case StringId.FilterEmptyParameter:
                    return "<bir değişken girin>";
                case StringId.FilterEmptyValue:
                    return "<boş>";
                case StringId.FilterFunctionsMenuCaption:
                    return "Fonksiyonlar";
                // Names of the group types, including the negated and-not and or-not forms.
                case StringId.FilterGroupAnd:
                    return "Ve";
                case StringId.FilterGroupNotAnd:
                    return "Ve değil";
                case StringId.FilterGroupNotOr:
                    return "Veya değil";
                case StringId.FilterGroupOr:
                    return "Veya";
                // Commands of the filter editor context menu: add parameter, clear all, add
                // condition, add group, and remove row.
                case StringId.FilterMenuAddNewParameter:
                    return "Yeni bir parametre ekle...";
                case StringId.FilterMenuClearAll:
                    return "Hespini temizle";
                case StringId.FilterMenuConditionAdd:
                    return "Koşul Ekle";
                case StringId.FilterMenuGroupAdd:
                    return "Grup Ekle";
                case StringId.FilterMenuRowRemove:
                    return "Grup Çıkar";
                // Sixteen pipe-separated items: show all, show empty, a filter-by-date heading,
                // then thirteen periods ordered from beyond this year down to before this year.
                // Reordering the items changes which text sits at each position, so every pipe
                // must be kept when editing.
                case StringId.FilterOutlookDateText:
                    return "Hepsini göster|Boş göster|Belirli bir tarihe göre filtrele:|Bu yılın sonrası|Bu yıl daha sonra|Bu ay daha sonra|Gelecek hafta|Bu hafta daha sonra|Yarın|Bugün|Dün|Bu hafta daha önce|Geçen hafta|Bu ay daha önce|Bu yıl daha önce|Bu yıldan önce";
                // Toggle captions on the filter popup toolbar: incremental search, invert,
                // multi-selection, radio mode, show new values and show only available items.
                case StringId.FilterPopupToolbarIncrementalSearch:
                    return "Artırmalı arama";
                case StringId.FilterPopupToolbarInvertFilter:
                    return "Süzgeci evir";
                case StringId.FilterPopupToolbarMultiSelection:
                    return "Çoklu-seçim";
                case StringId.FilterPopupToolbarRadioMode:
                    return "Radyo modu";
                case StringId.FilterPopupToolbarShowNewValues:
                    return "Yeni Alan Değerlerini Göster";
                case StringId.FilterPopupToolbarShowOnlyAvailableItems:
                    return "Sadece Kullanılabilir Öğeleri Göster";
                // Select-all entry of the filter value list, kept inside parentheses.
                case StringId.FilterShowAll:
                    return "(Hepsini Seç)";
                // Filter editor tooltips. The key hints name the Insert, Add, Delete and Subtract
                // keys by their English key labels, inside parentheses.
                case StringId.FilterToolTipElementAdd:
                    return "Listeye yeni öğe ekle";
                case StringId.FilterToolTipKeysAdd:
                    return "(Insert veya Add tuşunu kullanın)";
                case StringId.FilterToolTipKeysRemove:
                    return "(Delete veya Subtract tuşunu kullanın)";
                case StringId.FilterToolTipNodeAction:
                    return "Aksiyonlar";
                case StringId.FilterToolTipNodeAdd:
                    return "Bu gruba yeni bir koşul ekler";
                case StringId.FilterToolTipNodeRemove:
                    return "Bu koşulu kaldırır";
                case StringId.FilterToolTipValueType:
                    return "Bir değerle / başka bir alanın değeriyle karşılaştır";
                // Image popup texts for an empty picture value and a filled one.
                case StringId.ImagePopupEmpty:
                    return "(Boş)";
                case StringId.ImagePopupPicture:
                    return "(Resim)";
                case StringId.InvalidValueText:
                    return "Geçersiz Değer";
                // Lookup editor texts. The null-value marker and the type error keep the names
                // EditValue and LookUpEdit untranslated.
                case StringId.LookUpColumnDefaultName:
                    return "Ad";
                case StringId.LookUpEditValueIsNull:
                    return "[EditValue Null]";
                case StringId.LookUpInvalidEditValueType:
                    return "Geçersiz LookUpEdit EditValue tipi.";
                case StringId.MaskBoxValidateError:
                    return "Girilen değer eksik.  Düzeltmek istiyor musunuz?";
                // Hints for the data navigator buttons. NavigatorTextStringFormat below fills {0}
                // and {1} in order, so the arguments 3 and 10 produce Kayıt 3 / 10.
                case StringId.NavigatorAppendButtonHint:
                    return "Sona Ekle";
                case StringId.NavigatorCancelEditButtonHint:
                    return "Düzenlemeyi İptal Et";
                case StringId.NavigatorEditButtonHint:
                    return "Düzenle";
                case StringId.NavigatorEndEditButtonHint:
                    return "Düzenlemeyi Bitir";
                case StringId.NavigatorFirstButtonHint:
                    return "İlk";
                case StringId.NavigatorLastButtonHint:
                    return "Son";
                case StringId.NavigatorNextButtonHint:
                    return "Sonraki";
                case StringId.NavigatorNextPageButtonHint:
                    return "Sonraki Sayfa";
                case StringId.NavigatorPreviousButtonHint:
                    return "Önceki";
                case StringId.NavigatorPreviousPageButtonHint:
                    return "Önceki Sayfa";
                case StringId.NavigatorRemoveButtonHint:
                    return "Sil";
                case StringId.NavigatorTextStringFormat:
                    return "Kayıt {0} / {1}";
                case StringId.NotValidArrayLength:
                    return "Geçersiz dizi uzunluğu.";
                // OK returns the capitalised TAMAM, while the message box OK button further down
                // returns Tamam. They are separate ids and change independently.
                case StringId.OK:
                    return "TAMAM";
                // Context menu and error texts of the picture editor, from copy through zoom.
                case StringId.PictureEditCopyImageError:
                    return "Rsim kopyalanamıyor.";
                case StringId.PictureEditMenuCopy:
                    return "Kopyala";
                case StringId.PictureEditMenuCut:
                    return "Kes";
                case StringId.PictureEditMenuDelete:
                    return "Sil";
                case StringId.PictureEditMenuFitImage:
                    return "Resmi Sığdır";
                case StringId.PictureEditMenuFullSize:
                    return "Tam Boyut";
                case StringId.PictureEditMenuLoad:
                    return "Yükle";
                case StringId.PictureEditMenuPaste:
                    return "Yapıştır";
                case StringId.PictureEditMenuSave:
                    return "Kaydet";
                case StringId.PictureEditMenuZoom:
                    return "Zoom";
                case StringId.PictureEditMenuZoomIn:
                    return "Yaklaştır";
                case StringId.PictureEditMenuZoomOut:
                    return "Uzaklaştır";
                case StringId.PictureEditMenuZoomTo:
                    return "Yaklaştır:";
                // Zoom tooltip in which the percent sign comes before the {0} slot, as Turkish
                // writes it, so the argument 150 is shown as %150.
                case StringId.PictureEditMenuZoomToolTip:
                    return "%{0}";
                case StringId.PictureEditOpenFileError:
                    return "Yanlış resim biçimi";
                case StringId.PictureEditOpenFileErrorCaption:
                    return "Açma hatası";
                // Open-dialog filter made of seven description|pattern pairs. A pattern can list
                // several extensions joined by semicolons, as in the JPEG pair and the
                // all-pictures pair. Dropping one pipe would break the alternation of descriptions
                // and patterns for every pair after it.
                case StringId.PictureEditOpenFileFilter:
                    return "Bitmap Dosyaları (*.bmp)|*.bmp|Graphics Interchange Biçimi (*.gif)|*.gif|JPEG File Interchange Biçimi (*.jpg;*.jpeg)|*.jpg;*.jpeg|Simge Dosyaları (*.ico)|*.ico|Portable Network Graphics Biçimi (*.png)|*.png|Tüm Resim Dosyaları |*.bmp;*.gif;*.jpg;*.jpeg;*.ico;*.png;*.tif|All Files |*.*";
                case StringId.PictureEditOpenFileTitle:
                    return "Aç";
                // Save-dialog filter with four description|pattern pairs of one extension each. It
                // has no all-files pair.
                case StringId.PictureEditSaveFileFilter:
                    return "Bitmap Dosyaları (*.bmp)|*.bmp|Graphics Interchange Biçimi (*.gif)|*.gif|JPEG File Interchange Biçimi (*.jpg)|*.jpg|Portable Network Graphics Biçimi (*.png)|*.png";
                case StringId.PictureEditSaveFileTitle:
                    return "Farklı Kaydet";
                case StringId.PreviewPanelText:
                    return "Önizle:";
                // Texts of the progress window: cancel, pending cancel, and the stages of document
                // creation, export, loading and printing.
                case StringId.ProgressCancel:
                    return "İptal";
                case StringId.ProgressCancelPending:
                    return "Bekleyeni iptal et";
                case StringId.ProgressCreateDocument:
                    return "Doküman yaratılıyor";
                case StringId.ProgressExport:
                    return "Dışarı aktarılıyor";
                case StringId.ProgressLoadingData:
                    return "Veri yükleniyor";
                case StringId.ProgressPrinting:
                    return "Yazılıyor";
                // Dialogs for restoring and saving a layout. The restore filter has an all-files
                // pair after the XML pair; the save filter offers XML only.
                case StringId.RestoreLayoutDialogFileFilter:
                    return "XML dosyaları (*.xml)|*.xml|Bütün dosyalar|*.*";
                case StringId.RestoreLayoutDialogTitle:
                    return "Biçimi Geri Yükle";
                case StringId.SaveLayoutDialogFileFilter:
                    return "XML dosyaları (*.xml)|*.xml";
                case StringId.SaveLayoutDialogTitle:
                    return "Biçimi Kaydet";
                // Captions of the tab header buttons for closing, scrolling right and left, and
                // showing the window list.
                case StringId.TabHeaderButtonClose:
                    return "Kapat";
                case StringId.TabHeaderButtonNext:
                    return "Sağa Kaydır";
                case StringId.TabHeaderButtonPrev:
                    return "Sola Kaydır";
                case StringId.TabHeaderSelectorButton:
                    return "Pencere Listesini Göster";
                // Commands of the text editor context menu.
                case StringId.TextEditMenuCopy:
                    return "Kopyala";
                case StringId.TextEditMenuCut:
                    return "Kes";
                case StringId.TextEditMenuDelete:
                    return "Sil";
                case StringId.TextEditMenuPaste:
                    return "Yapıştır";
                case StringId.TextEditMenuSelectAll:
                    return "Hepsini Seç";
                case StringId.TextEditMenuUndo:
                    return "Geri Al";
                case StringId.TransparentBackColorNotSupported:
                    return "Bu kontrol saydam arkaplan renkelrini desteklemez.";
                case StringId.UnknownPictureFormat:
                    return "Tanınmayan resim biçimi";
                // Captions of the XtraMessageBox buttons, one for each standard dialog button.
                case StringId.XtraMessageBoxAbortButtonText:
                    return "Durdur";
                case StringId.XtraMessageBoxCancelButtonText:
                    return "İptal";
                case StringId.XtraMessageBoxIgnoreButtonText:
                    return "Gözardı et";
                case StringId.XtraMessageBoxNoButtonText:
                    return "Hayır";
                case StringId.XtraMessageBoxOkButtonText:
                    return "Tamam";
                case StringId.XtraMessageBoxRetryButtonText:
                    return "Yeniden Dene";
                case StringId.XtraMessageBoxYesButtonText:
                    return "Evet";
            }
            return base.GetLocalizedString(id);
        }
    }
}
