// Stand-in for the Windows print spooler and the network printers that ShowYou diagnoses. The real
// ones are not rebuilt here: this class reads one XML file at each call (so a person can change the
// printers between two steps), and a port change writes that file. It sends nothing on a network.
//
// <printSystem elevation="cancel|deny">        elevation absent: a port change is allowed
//   <queue name="..." driver="..." port="..." default="true"/>
//   <printer address="..." model="..."/>      a printer that answers on the network
// </printSystem>
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Stubs
{
    public class PrintSystem
    {
        public enum PortChange
        {
            Done,
            Cancelled,
            Refused,
        }

        public class Queue
        {
            public string Name { get; set; }
            public string Driver { get; set; }
            public string Port { get; set; }
            public bool IsDefault { get; set; }
        }

        public class Printer
        {
            public string Address { get; set; }
            public string Model { get; set; }
        }

        private readonly string path;

        public PrintSystem(string path)
        {
            this.path = path;
        }

        public IList<Queue> GetQueues()
            => XDocument.Load(path).Root.Elements("queue").Select(q => new Queue
            {
                Name = (string)q.Attribute("name"),
                Driver = (string)q.Attribute("driver") ?? string.Empty,
                Port = (string)q.Attribute("port") ?? string.Empty,
                IsDefault = (bool?)q.Attribute("default") ?? false,
            }).ToList();

        public IList<Printer> FindPrinters()
            => XDocument.Load(path).Root.Elements("printer").Select(p => new Printer
            {
                Address = (string)p.Attribute("address"),
                Model = (string)p.Attribute("model") ?? string.Empty,
            }).ToList();

        /// <summary>
        /// Points the queue's port at the address, as an administrator: "cancel" stands for the user
        /// cancelling the elevation prompt, "deny" for the print system refusing the change.
        /// </summary>
        public PortChange SetPort(string queueName, string address)
        {
            var document = XDocument.Load(path);
            var elevation = (string)document.Root.Attribute("elevation");
            if (elevation == "cancel")
                return PortChange.Cancelled;
            var queue = document.Root.Elements("queue").FirstOrDefault(q => (string)q.Attribute("name") == queueName);
            if (elevation == "deny" || queue == null)
                return PortChange.Refused;
            queue.SetAttributeValue("port", address);
            document.Save(path);
            return PortChange.Done;
        }
    }
}
