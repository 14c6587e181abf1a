using System.Runtime.CompilerServices;

namespace System.Threading.Tasks
{
    public static class TaskExtensions
    {
        public static ConfiguredTaskAwaitable ConfigureAwait(this Task task, bool programmatically)
            => task.ConfigureAwait(continueOnCapturedContext: programmatically);

        public static ConfiguredTaskAwaitable<T> ConfigureAwait<T>(this Task<T> task, bool programmatically)
            => task.ConfigureAwait(continueOnCapturedContext: programmatically);
    }
}
