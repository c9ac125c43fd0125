/*
 * Runs a stored action once when disposed, so a using block can pair a setup step with its
 * matching teardown.
 */
using System;
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// Disopse with action.
    /// </summary>
    public class CDisposableAction : IDisposable
    {
        public Action DisposeAction { get; set; }

        public CDisposableAction()
        { }

        public CDisposableAction(Action dispose)
        {
            if (dispose == null) throw new ArgumentNullException(nameof(dispose));
            DisposeAction = dispose;
        }

        /// <summary>
        /// construct runs at once inside the constructor, so an exception from it escapes before
        /// the object exists and dispose is never registered.
        /// </summary>
        public CDisposableAction(Action construct, Action dispose)
        {
            if (construct == null) throw new ArgumentNullException(nameof(construct));
            if (dispose == null) throw new ArgumentNullException(nameof(dispose));
            construct();
            this.DisposeAction = dispose;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The action is cleared after it runs, so later Dispose calls do nothing; exceptions it
        /// throws are swallowed, and Dispose(false) runs nothing.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (DisposeAction == null)
                {
                    return;
                }

                try
                {
                    DisposeAction();
                }
                catch (Exception) { }

                DisposeAction = null;
            }
        }
    }
}
