using UndoMethods;
using Xunit;

namespace commComponents.Tests
{
    public class UndoRedoTests
    {
        private int value;

        private void Set(int newValue)
        {
            // A setter that records its own undo step, as the program's properties do.
            UndoRedoManager.Instance().Push(v => Set(v), value, "value");
            value = newValue;
        }

        [Fact]
        public void UndoRestoresAndRedoReapplies()
        {
            UndoRedoManager manager = UndoRedoManager.Instance();
            // Instance returns one shared manager, so Clear keeps steps from other tests out of
            // the counts.
            manager.Clear();
            value = 0;
            Set(1);
            Set(2);

            manager.Undo();
            Assert.Equal(1, value);
            manager.Undo();
            Assert.Equal(0, value);
            // Both undone steps wait for redo. After one redo, exactly one undo step exists.
            Assert.Equal(2, manager.RedoOperationCount);

            manager.Redo();
            Assert.Equal(1, value);
            Assert.Equal(1, manager.UndoOperationCount);
        }

        [Fact]
        public void NewStepAfterUndoDropsTheRedoHistory()
        {
            UndoRedoManager manager = UndoRedoManager.Instance();
            manager.Clear();
            value = 0;
            Set(1);
            manager.Undo();
            Set(5);

            // A new step after an undo clears the redo history.
            Assert.Equal(0, manager.RedoOperationCount);
        }

        [Fact]
        public void EditorHistoryIsSetAsideAndDroppedOnRestore()
        {
            UndoRedoManager manager = UndoRedoManager.Instance();
            manager.Clear();
            value = 0;
            Set(1);
            bool? lastStatus = null;
            UndoRedoManager.OnStackStatusChanged handler = hasItems => lastStatus = hasItems;
            manager.UndoStackStatusChanged += handler;

            // The saved history is set aside. Steps pushed afterwards count as collection
            // operations until restore drops them and brings the saved step back.
            manager.saveStackCondition();
            Assert.False(manager.HasUndoCollectionOperations);
            Set(7);
            Assert.True(manager.HasUndoCollectionOperations);
            manager.restoreStackCondition();
            manager.UndoStackStatusChanged -= handler;

            Assert.Equal(1, manager.UndoOperationCount);
            // The handler last reported true because the restored stack still holds the Set(1)
            // step.
            Assert.True(lastStatus);
            Assert.False(manager.HasUndoCollectionOperations);
            manager.Undo();
            Assert.Equal(0, value);
        }
    }
}
