using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ExternalIntegration.ConnectModule.v1;
using ExternalIntegration.InterfaceModule;
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectTests
{
    /// <summary>
    /// Runs the module as the host does: the input entity written as the item's XML, the business
    /// transaction opened for the item's user and company, and the platform's replies registered
    /// with the stand-in (cleared before every test).
    /// </summary>
    public abstract class ConnectTest
    {
        protected const string User = "U1";
        protected const string Company = "C1";

        protected ConnectTest()
        {
            Stubs.Platform.Clear();
        }

        protected static IModuleIntegrationResult Execute(string operation, object input, string user = User, string company = Company)
        {
            var writer = new StringWriter();
            new XmlSerializer(input.GetType()).Serialize(writer, input);
            var item = new PlatformExternalItem { OperationUniqueName = operation, InternalData = writer.ToString(), UserCode = user, CompanyCode = company };
            using (new BusinessTransaction(user, company))
            {
                return new ConnectModule().Execute(item, new ExternalIntegrationSettings());
            }
        }

        protected static T Response<T>(IModuleIntegrationResult result)
        {
            return Assert.IsType<T>(result.ResponseConnect);
        }

        protected static CustomListDataContract<T> List<T>(params T[] items)
        {
            var list = new CustomListDataContract<T>();
            list.Items.AddRange(items);
            return list;
        }

        protected static CUDListDataContract<T> Cud<T>(params T[] items)
        {
            return new CUDListDataContract<T> { ExistingEntities = List(items) };
        }

        /// <summary>Registers a reply that also hands the request the module sent to the test.</summary>
        protected static void Reply<TRequest>(string operation, object reply, Action<TRequest> sent)
        {
            Stubs.Platform.Register<TRequest>(operation, request => { sent(request); return reply; });
        }
    }
}
