namespace Ralvirix.ShowYou.Model.Type
{
    /// <summary>
    /// A print queue of this PC, as the print system lists it.
    /// </summary>
    public class PrintQueueInfo
    {
        public PrintQueueInfo(string name, bool isDefaultPrinter)
        {
            Name = name;
            IsDefaultPrinter = isDefaultPrinter;
        }

        public string Name { get; }

        public bool IsDefaultPrinter { get; }
    }
}
