/*
 * Contract for controls that refresh their data from a wait handle and report whether they can be
 * resized.
 */
using System.Threading;

namespace beldeVan
{
    interface IBaseCtrl
    {
        void UpdateData(EventWaitHandle handle, bool fullUpdate);
        bool IsResizable();
    }
}
