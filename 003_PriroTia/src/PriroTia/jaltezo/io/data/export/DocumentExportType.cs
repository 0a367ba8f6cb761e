/*
 * Public enumeration with two members, Word at zero and Excel at one.
 */
namespace PriroTia.jaltezo.io.data.export
{
    public enum DocumentExportType
    {
        Word,
        Excel,
    }
}
