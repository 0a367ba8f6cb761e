/*
 * Declares five menu operation kinds and a void delegate that receives one integer, dosyaId.
 */
namespace PriroTia
{
    #region Support Structures
    internal enum MenuOperationType
    {
        None,
        ShowProgram,
        CheckNowUpdates,
        ExitProgram,
        Halt,
    }
    public delegate void NewDocumentOpenRequestTrap(int dosyaId);
    #endregion
}
