using System;
using System.Collections.Generic;
using UndoMethods.Interfaces;
using UndoMethods.UndoModel;

namespace UndoMethods
{
    /// <summary>
    /// The program-wide undo/redo stacks. saveStackCondition sets the current stacks aside and starts
    /// empty ones (an editor dialog's own history); restoreStackCondition drops those and brings back
    /// the ones set aside. Between StartTransaction and EndTransaction every step pushed, by whichever
    /// caller, is kept and becomes part of one step.
    /// </summary>
    public class UndoRedoManager
    {
        public delegate void OnStackStatusChanged(bool hasItems);

        public event OnStackStatusChanged UndoStackStatusChanged;
        public event OnStackStatusChanged RedoStackStatusChanged;

        private static UndoRedoManager instance;
        private StackCondition current = new StackCondition();
        private readonly Stack<StackCondition> saved = new Stack<StackCondition>();
        private bool undoing;
        private bool redoing;
        private List<IUndoRedoOperation> transaction;
        private string transactionName;
        private int transactionDepth;

        public static UndoRedoManager Instance()
        {
            if (instance == null)
                instance = new UndoRedoManager();
            return instance;
        }

        public int UndoOperationCount { get { return current.UndoStack.Count; } }
        public int RedoOperationCount { get { return current.RedoStack.Count; } }

        /// <summary>True when an editor's own history (after saveStackCondition) has something to undo.</summary>
        public bool HasUndoCollectionOperations { get { return saved.Count > 0 && current.UndoStack.Count > 0; } }
        public bool HasRedoCollectionOperations { get { return saved.Count > 0 && current.RedoStack.Count > 0; } }

        public void saveStackCondition()
        {
            saved.Push(current);
            current = new StackCondition();
            FireStatus();
        }

        public void restoreStackCondition()
        {
            // With nothing set aside, the current history stays in place.
            if (saved.Count > 0)
                current = saved.Pop();
            FireStatus();
        }

        public void Push<T>(UndoRedoOperation<T> operation)
        {
            // While a transaction is open every push is collected, even during Undo or Redo. This
            // is how the inverse steps of a replayed transaction are gathered into one step again.
            if (transaction != null)
                transaction.Add(operation);
            else if (undoing)
                current.RedoStack.Push(operation);
            else
            {
                current.UndoStack.Push(operation);
                // Only a fresh edit discards the redo history. The inverse pushed during Redo
                // keeps the remaining redo steps.
                if (!redoing)
                    current.RedoStack.Clear();
            }
            FireStatus();
        }

        /// <summary>Starts collecting steps into one; nested calls join the outer transaction.</summary>
        public void StartTransaction(string name)
        {
            if (transactionDepth++ == 0)
            {
                transaction = new List<IUndoRedoOperation>();
                transactionName = name;
            }
        }

        /// <summary>Records the collected steps as one, which undoes them in reverse order.</summary>
        public void EndTransaction()
        {
            // An EndTransaction with no open transaction is ignored. Only the outermost call
            // records anything.
            if (transactionDepth == 0 || --transactionDepth > 0)
                return;
            List<IUndoRedoOperation> steps = transaction;
            string name = transactionName;
            transaction = null;
            // An empty transaction records nothing.
            if (steps.Count > 0)
                Push(new UndoRedoOperation<List<IUndoRedoOperation>>(list =>
                {
                    // Replaying reopens a transaction, so the inverse steps pushed by each
                    // replayed step become one. EndTransaction then pushes that composite while
                    // the undoing or redoing flag is still set, so it lands on the opposite stack.
                    StartTransaction(name);
                    for (int i = list.Count - 1; i >= 0; i--)
                        list[i].Execute();
                    EndTransaction();
                }, steps, name));
        }

        public void Push<T>(UndoRedoOperation<T> operation, T value, string description)
        {
            // This overwrites Value and Description on the caller's own object before pushing it.
            operation.Value = value;
            operation.Description = description;
            Push(operation);
        }

        public void Push<T>(Action<T> action, T value, string description)
        {
            Push(new UndoRedoOperation<T>(action, value, description));
        }

        public void Undo()
        {
            if (current.UndoStack.Count == 0)
                return;
            // The step is popped before it runs, so the inverse it pushes goes to the other stack
            // and not back onto this one. The flag is cleared even when Execute throws.
            IUndoRedoOperation operation = current.UndoStack.Pop();
            undoing = true;
            try { operation.Execute(); }
            finally { undoing = false; }
            FireStatus();
        }

        public void Redo()
        {
            if (current.RedoStack.Count == 0)
                return;
            IUndoRedoOperation operation = current.RedoStack.Pop();
            redoing = true;
            try { operation.Execute(); }
            finally { redoing = false; }
            FireStatus();
        }

        public void Clear()
        {
            current.UndoStack.Clear();
            current.RedoStack.Clear();
            FireStatus();
        }

        private void FireStatus()
        {
            UndoStackStatusChanged?.Invoke(current.UndoStack.Count > 0);
            RedoStackStatusChanged?.Invoke(current.RedoStack.Count > 0);
        }
    }

    /// <summary>One undoable step: the action that restores <see cref="Value"/>.</summary>
    public class UndoRedoOperation<T> : IUndoRedoOperation
    {
        private readonly Action<T> action;

        public T Value { get; set; }
        public string Description { get; set; }

        public UndoRedoOperation(Action<T> action)
        {
            this.action = action;
        }

        public UndoRedoOperation(Action<T> action, T value, string description) : this(action)
        {
            Value = value;
            Description = description;
        }

        public void Execute()
        {
            action(Value);
        }
    }
}

namespace UndoMethods.Interfaces
{
    public interface IUndoRedoOperation
    {
        string Description { get; }
        void Execute();
    }
}

namespace UndoMethods.UndoModel
{
    /// <summary>The undo and redo stacks of one history.</summary>
    public class StackCondition
    {
        public readonly Stack<IUndoRedoOperation> UndoStack = new Stack<IUndoRedoOperation>();
        public readonly Stack<IUndoRedoOperation> RedoStack = new Stack<IUndoRedoOperation>();
    }
}
