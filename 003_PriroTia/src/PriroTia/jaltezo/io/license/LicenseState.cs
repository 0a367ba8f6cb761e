using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PriroTia.jaltezo.io.license
{
    /// <summary>
    /// Result of a licence check. None means no state has been set yet.
    /// </summary>
    enum LicenseState
    {
        None,
        CustomerNotRegistered,  // Müşteri kaydolmamış
        CustomerIsNotValid,     // Müşteri geçersiz
        ProductIsNotLicensed,   // Ürün lisanslı değil
        ProductLicensed,        // Ürün lisanslı
        ProductLicenseIsNotValid,
        ProductTrial,            // Ürün için uygun trial lisansı bulunmaktadır
        TrialExpired,            // Trial süresi geçmiş
        ProductLicenseExpired,   // Ürünün lisansı geçmiş
        InvalidMachine,              // Geçersiz bilgisayar
    }
}
