// Stand-in for the common library (Fenlalio.CommonLibrary.*, Fenlalio.NextSerializerHelper and
// System.Collections.Generic.CollectionExtensions): it holds only what the Connect module calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;

namespace Fenlalio
{
    public sealed class NextSerializerHelper
    {
        private readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

        public static NextSerializerHelper Instance { get; } = new NextSerializerHelper();

        public XmlSerializer Get(Type type)
        {
            lock (serializers)
            {
                XmlSerializer serializer;
                if (!serializers.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type);
                    serializers.Add(type, serializer);
                }
                return serializer;
            }
        }
    }
}

namespace System.Collections.Generic
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}

namespace Fenlalio.CommonLibrary.Collections
{
    public class CustomList<T> : List<T>
    {
    }

    public class StringListDataRecord : List<string>
    {
        public StringListDataRecord(List<string> values) : base(values)
        {
        }
    }
}

namespace Fenlalio.CommonLibrary.Entities
{
    public class EntityList<T> : CustomList<T>
    {
    }
}

namespace Fenlalio.CommonLibrary.SOA
{
    public interface IRequestCaller
    {
    }

    public class CustomListDataContract<T>
    {
        public CustomList<T> Items { get; set; } = new CustomList<T>();
        public int Count { get { return Items == null ? 0 : Items.Count; } }
        public bool HasMoreEntities { get; set; }

        public void Add(T item)
        {
            Items.Add(item);
        }
    }

    public class CUDListDataContract<TUpdate>
    {
        public CustomListDataContract<TUpdate> ExistingEntities { get; set; }
    }

    public class CUDListDataContract<TUpdate, TCreate> : CUDListDataContract<TUpdate>
    {
        public CustomListDataContract<TCreate> NewEntities { get; set; }
    }

    public class QueryResponseMessage<T>
    {
        public T QueryResult { get; set; }
    }
}

namespace Fenlalio.CommonLibrary.BusinessTransactions
{
    public sealed class BusinessTransaction : IRequestCaller, IDisposable
    {
        private readonly string userCode;
        private readonly string companyCode;

        public BusinessTransaction(string userCode, string companyCode)
        {
            this.userCode = userCode;
            this.companyCode = companyCode;
            CurrentContext = this;
        }

        public static BusinessTransaction CurrentContext { get; private set; }

        public string GetUserCode()
        {
            return userCode;
        }

        public string GetCompanyCode()
        {
            return companyCode;
        }

        public void Dispose()
        {
            CurrentContext = null;
        }
    }
}

namespace Fenlalio.CommonLibrary.Helpers
{
    public static class LovHelper
    {
        public static T? TransformEnum<T>(Enum value) where T : struct
        {
            return value == null ? (T?)null : (T)Enum.Parse(typeof(T), value.ToString());
        }
    }
}

namespace Fenlalio.CommonLibrary.Services.Contracts.Common
{
    public enum ItemTypeEnumDataContract { CDP, AVF }

    public enum ItemIntegrationStateEnumDataContract { Pending, Integrated }

    public enum DateTypeDataContract { PublicationDate, ProposalsDeadline, OpeningDate }

    public enum WhenWillSampleSubmissionBeRequiredEnumDataContract { WithProposal, BeforeAward }
}

namespace Fenlalio.CommonLibrary.Services.Contracts.Messages
{
    public enum MessageTypeDataContract { Clarification, Notification }

    public enum MessageStateDataContract { Unread, Read }
}

namespace Fenlalio.CommonLibrary.Services.Contracts.Documents
{
    public enum DocumentUploadTypeExternalIntegrationDataContract { Procedure, Contract }

    public class DocumentDataContract
    {
        public long Id { get; set; }
        public string UniqueIdentifier { get; set; }
        public string Name { get; set; }
    }

    public class GetDocumentFilePathExternalIntegrationRequestMessage
    {
        public GetDocumentFilePathExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string DocumentUniqueIdentifier { get; set; }
    }

    public class GetSignatureFilePathExternalIntegrationRequestMessage
    {
        public GetSignatureFilePathExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string SignatureUniqueIdentifier { get; set; }
    }

    public class GetSignatureFilePathExternalIntegrationResponseMessage
    {
        public bool HasAccess { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public long FileLength { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class GetDocumentFilePathExternalIntegrationResponseMessage : GetSignatureFilePathExternalIntegrationResponseMessage
    {
        public CustomListDataContract<string> Signatures { get; set; }
    }
}
