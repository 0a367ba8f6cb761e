/*
 * Declares Form and Browser dock kinds and an mshtml element delegate that receives the depth and
 * a ref stopWalk flag.
 */
using mshtml;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PriroTia.jaltezo.ui
{
    enum DockContainerType
    {
        Form,
        Browser,
    };

    internal delegate void ElementWalkEventHandler(mshtml.IHTMLElement element, object userData, int depth, ref bool stopWalk);
}
