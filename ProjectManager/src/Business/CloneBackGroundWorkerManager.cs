/*
 * Runs a project clone on a BackgroundWorker thread. The shared project manager's CloneProject is
 * called with the stored source project and snapshot flag, and the returned directory path is kept
 * on the instance. The worker's result is set to whether that path is null or empty. Instances
 * come only from the nested activator, and callers attach handlers to WorkerInstance and start it
 * there.
 */
using System.ComponentModel;

using ProjectManager.Business;
using ProjectManager.Controls.Containers;

namespace ProjectManager.Business
{
    public class CloneBackgroundWorkerManager
    {
        private Project SourceProject { get; }
        private bool IncludeSnapshots { get; }
        public string NewClonedProjectDirectoryPath { get; private set; }
        
        public BackgroundWorker WorkerInstance { get; }

        private CloneBackgroundWorkerManager()
        {
            WorkerInstance = new BackgroundWorker();
            WorkerInstance.DoWork += WorkerInstance_DoWork;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the worker and its DoWork handler exist
        /// before the clone inputs are stored.
        /// </summary>
        private CloneBackgroundWorkerManager(Project sourceProject, bool includeSnapshots) : this()
        {
            this.SourceProject = sourceProject;
            this.IncludeSnapshots = includeSnapshots;
        }

        private void WorkerInstance_DoWork(object sender, DoWorkEventArgs e)
        {
            this.NewClonedProjectDirectoryPath = ProjectManager.ProjectManagerActivator.ProjectManagerUniqueInstanceSharedObject.CloneProject(this.IncludeSnapshots, this.SourceProject);
            bool resultSuccessfullyValue = string.IsNullOrEmpty(this.NewClonedProjectDirectoryPath);
            
            e.Result = resultSuccessfullyValue;
        }

        /// <summary>
        /// The constructors are private, so this factory is the only way to get an instance.
        /// </summary>
        public static class CloneBackgroundWorkerActivator
        {
            public static CloneBackgroundWorkerManager GetCloneBackgroundWorker(Project sourceProject, bool includeSnapshots)
            {
                return new CloneBackgroundWorkerManager(sourceProject, includeSnapshots);
            }
        }
    }
}
