using System.Net;

namespace Ralvirix.ShowYou.Model.Type
{
    /// <summary>
    /// A printer that answered on the network.
    /// </summary>
    public class PrinterInfo
    {
        public PrinterInfo(IPAddress ipAddress, string modelName)
        {
            IPAddress = ipAddress;
            ModelName = modelName;
        }

        public IPAddress IPAddress { get; }

        public string ModelName { get; }
    }
}
