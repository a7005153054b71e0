/*
 * Wraps a print queue as a display name plus an optional queue entity for a selection list; Create
 * fills both from a queue, while the shared NullObject has an empty name and no entity and stands
 * for "nothing selected".
 */
using Optional;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
    public class PrintQueueNameViewModel
    {
        public static PrintQueueNameViewModel Create(PrintQueueInfo printQueue)
            => new PrintQueueNameViewModel(printQueue.Name, printQueue.Some());

        public static readonly PrintQueueNameViewModel NullObject = new PrintQueueNameViewModel(string.Empty, Option.None<PrintQueueInfo>());

        private PrintQueueNameViewModel(string displayName, Option<PrintQueueInfo> entity)
        {
            DisplayName = displayName;
            Entity = entity;
        }

        public string DisplayName { get; }

        internal Option<PrintQueueInfo> Entity { get; }
    }
}
