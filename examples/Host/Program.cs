// The example host: it does the external-integration host's part for one call of the Connect
// module (the platform's replies loaded, the item built, the business transaction opened) and
// prints what the module returned.
using System;
using System.IO;
using System.Xml.Serialization;
using ExternalIntegration.ConnectModule.v1;
using ExternalIntegration.InterfaceModule;
using Fenlalio.CommonLibrary.BusinessTransactions;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Expects exactly five arguments in the order the usage line gives. It returns 2 for a
        /// wrong count, 1 when anything inside the try throws (the exception goes to standard
        /// error), and 0 both for a printed result and for a null one.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.Error.WriteLine("Usage: Host.exe <operation> <internal-data.xml> <platform.json> <user code> <company code>");
                return 2;
            }
            try
            {
                // Runs before the item is built, so a platform file that fails to load ends the
                // run with code 1 before the internal-data file is read.
                Stubs.Platform.Load(args[2]);
                var item = new PlatformExternalItem
                {
                    OperationUniqueName = args[0],
                    InternalData = File.ReadAllText(args[1]),
                    UserCode = args[3],
                    CompanyCode = args[4]
                };
                IModuleIntegrationResult result;
                // The using block limits the transaction to Execute. With the BusinessTransaction
                // shown, the constructor makes it CurrentContext and Dispose sets that back to
                // null, so the user and company codes are visible only during the call, even when
                // Execute throws.
                using (new BusinessTransaction(item.UserCode, item.CompanyCode))
                {
                    result = new ConnectModule().Execute(item, new ExternalIntegrationSettings());
                }
                if (result == null)
                {
                    Console.WriteLine("The module returned no result.");
                    return 0;
                }
                Console.WriteLine("Success: " + result.Success);
                Console.WriteLine("StackTrace: " + result.StackTrace);
                Console.WriteLine("ErrorResult:");
                Print(result.ErrorMessagesConnect);
                Console.WriteLine("Response:");
                Print(result.ResponseConnect);
                return 0;
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
                return 1;
            }
        }

        private static void Print(object value)
        {
            if (value == null)
            {
                Console.WriteLine("(none)");
                return;
            }
            // Serializes by the runtime type, so a subclass's extra members are written too. A
            // type XmlSerializer cannot handle throws here, and Main reports that with code 1.
            new XmlSerializer(value.GetType()).Serialize(Console.Out, value);
            Console.WriteLine();
        }
    }
}
