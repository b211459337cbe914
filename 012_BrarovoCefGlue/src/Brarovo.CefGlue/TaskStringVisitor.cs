using System.Threading.Tasks;

using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// CefStringVisitor impelented with using TaskCompletionSource
    /// Required for async get source html code.
    /// </summary>
    public class TaskStringVisitor : CefStringVisitor
    {
        private readonly TaskCompletionSource<string> taskCompletionSource;

        /// <summary>Initializes a new instance of the <see cref="TaskStringVisitor"/> class.</summary>
        public TaskStringVisitor()
        {
            taskCompletionSource = new TaskCompletionSource<string>();
        }

        /// <inheritdoc />
        protected override void Visit(string value)
        {
            taskCompletionSource.SetResult(value);
        }

        /// <summary>The task.</summary>
        public Task<string> Task
        {
            get { return taskCompletionSource.Task; }
        }
    }
}
