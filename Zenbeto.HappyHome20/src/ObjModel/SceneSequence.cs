namespace Zenbeto.HappyHome20.ObjModel
{
    using Zenbeto.HappyHome20.Attributes;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a phase of a sequence.
    /// </summary>
    public struct SequencePhase
    {
        /// <summary>
        /// Identifier of the phase.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Action executed in this phase.
        /// </summary>
        public Action Action { get; set; }

        /// <summary>
        /// Number of seconds that this phase must
        /// be maintained active before proceed to next.
        /// </summary>
        public double WaitTime { get; set; }

        /// <summary>
        /// Minimum amount of seconds that the whole phase must
        /// be maintained before proceed to next. If the Action block
        /// still hasn't completed, wait until it completes.
        /// </summary>
        public double? MinTime { get; set; }
    }

    /// <summary>
    /// Represents a sequence of actions.
    /// </summary>
    public class SceneSequence : IDisposable
    {
        /// <summary>
        /// Constant denoting infinite repetitions.
        /// </summary>
        [ExcludeFromJson]
        public const int INFINITE = -1;

        /// <summary>
        /// Identifier of the sequence.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of the role creating the sequence.
        /// </summary>
        public string CreatorRole { get; set; }

        /// <summary>
        /// Name of the sequence.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// List of actions composing the sequence.
        /// </summary>
        public SequencePhase[] Phases { get; set; }

        /// <summary>
        /// Flag indicating if it is started.
        /// </summary>
        [ExcludeFromJson]
        public bool IsStarted { get; protected set; } = false;

        /// <summary>
        /// Flag indicating if sequence is stopping.
        /// </summary>
        [ExcludeFromJson]
        public bool IsStopping { get; protected set; } = false;

        /// <summary>
        /// Flag indicating if the action has been paused.
        /// </summary>
        [ExcludeFromJson]
        public virtual bool IsPaused { get; protected set; } = false;

        /// <summary>
        /// This number represents the amount of repetitions of the phases before this sequence is finished.
        /// </summary>
        public int RepetitionTimes { get; set; } = 1;

        /// <summary>
        /// This methods launches sequence execution.
        /// </summary>
        public virtual Task Start() { return null; }

        /// <summary>
        /// This method stops sequence execution.
        /// </summary>
        public virtual void Stop()
        { }

        /// <summary>
        /// Pauses the sequence.
        /// </summary>
        public virtual void Pause()
        { }

        /// <summary>
        /// Does nothing in this class; subclasses that run work override it together with Start,
        /// Stop and Pause. Only subclasses can change IsStarted, IsStopping and IsPaused, since
        /// their setters are protected, and these flags stay out of JSON. RepetitionTimes starts at
        /// 1, and INFINITE (-1) marks endless repetition. SequencePhase is a struct, so a foreach
        /// over Phases yields copies and changing one leaves the array untouched.
        /// </summary>
        public virtual void Dispose()
        { }
    }
}
