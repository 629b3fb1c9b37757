// Stand-in for the translator (Fenlalio.Translator.*): it holds only what the Connect module calls.
// No sentence store runs here, so every lookup answers the default text it is given.
namespace Fenlalio.Translator.Services.Contracts.Core
{
    public enum SentenceTypeDataContract { Message, SYSTEM }

    public static class TranslatorManager
    {
        public static string GetSentenceValue(string key, SentenceTypeDataContract type, string defaultValue)
        {
            return defaultValue;
        }
    }
}

namespace Fenlalio.Translator.Sentences
{
    public static class MarketplaceSentences
    {
        public static class ExternalIntegrationMessages
        {
            public const string UserCodeCannotBeNullOrEmpty = "Marketplace.ExternalIntegrationMessages.UserCodeCannotBeNullOrEmpty";
            public const string UserCodeCannotBeNullOrEmpty_DefaultValue = "The user code cannot be null or empty.";
            public const string CompanyCodeCannotBeNullOrEmpty = "Marketplace.ExternalIntegrationMessages.CompanyCodeCannotBeNullOrEmpty";
            public const string CompanyCodeCannotBeNullOrEmpty_DefaultValue = "The company code cannot be null or empty.";
            public const string UserDoesNotHaveAdvancedPermissions = "Marketplace.ExternalIntegrationMessages.UserDoesNotHaveAdvancedPermissions";
            public const string UserDoesNotHaveAdvancedPermissions_DefaultValue = "The user does not have advanced permissions to access procedures of other companies.";
        }
    }
}
