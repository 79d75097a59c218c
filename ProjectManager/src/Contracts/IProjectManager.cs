/*
 * Contracts for group controls that collapse and expand, reporting both sizes, a gap and a
 * collapsed height, and for containers that host such children and give the next child's location.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectManager.Contracts
{
    public interface IExpandableControl
    {
        IHostableControl Parent { get; }
        ExpandableGroupBoxState ExpandableState { get; }

        Size ExpandedSize { get; }

        Size CollapsedSize { get; }

        int Gap { get; }

        int CollapsedHeight { get; }

        void Collapse();

        void Expand();
    }

    public interface IHostableControl
    {
        Control HostContainer { get; }

        Size HostSize { get; }

        Point NextHostedChildLocation { get; }

        void PushControl(int insertIndex, Control toHostChild);

        void QueueControl(Control toHostChild, bool prepend);
    }
}
