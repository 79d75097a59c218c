using System.Threading;

namespace LordaLix
{
    /// <summary>
    /// Adds a picked interface object to the page made for it, once the page editor has taken the
    /// new page: the add runs once, shortly after, on a pool thread.
    /// </summary>
    public class QtCallBackUI
    {
        public delegate void AddInterfaceObjectDelegate(string interfaceObjectName);

        private const int PageReadyDelayMs = 500;
        private readonly Timer _timer;

        public QtCallBackUI(AddInterfaceObjectDelegate addInterfaceObject, string interfaceObjectName)
        {
            _timer = new Timer(state =>
            {
                _timer.Dispose();
                addInterfaceObject(interfaceObjectName);
            }, null, PageReadyDelayMs, Timeout.Infinite);
        }
    }
}
