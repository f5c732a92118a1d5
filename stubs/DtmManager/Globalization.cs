// Stand-in for the DTM framework's globalization (namespace MmSoftware.DtmManager.Globalization):
// resource tokens and their translation through registered ResX translators.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace MmSoftware.DtmManager.Globalization
{
    /// <summary>A text to show: a resource key to translate (T) or a constant text (C).</summary>
    public class ResourceToken
    {
        public ResourceToken(string prefix, string key, bool isConstant = false)
        {
            Prefix = prefix;
            Key = key;
            IsConstant = isConstant;
        }

        public string Prefix { get; }
        public string Key { get; }
        public bool IsConstant { get; }

        public static ResourceToken T(string key) => new ResourceToken("", key);

        public static ResourceToken C(string text) => new ResourceToken("", text, true);
    }

    /// <summary>Translates keys through the static ResourceManager of a generated resource class.</summary>
    public class ResXResourceTranslator
    {
        private readonly ResourceManager _resourceManager;

        public ResXResourceTranslator(string prefix, Type resourceType)
        {
            Prefix = prefix;
            var property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            _resourceManager = (ResourceManager)property.GetValue(null);
        }

        public string Prefix { get; }

        /// <summary>The text of the key in the culture, or null where the resources lack it.</summary>
        public string Translate(string key, CultureInfo culture)
        {
            return _resourceManager.GetString(key, culture);
        }
    }

    /// <summary>Translates tokens through the translators registered with the DTM.</summary>
    public class ResourceProvider
    {
        private readonly List<ResXResourceTranslator> _translators = new List<ResXResourceTranslator>();
        private readonly Func<CultureInfo> _culture;

        public ResourceProvider(Func<CultureInfo> culture)
        {
            _culture = culture;
        }

        public void AddTranslator(ResXResourceTranslator translator)
        {
            _translators.Add(translator);
        }

        public string TranslateToken(ResourceToken token)
        {
            if (token == null) return string.Empty;
            if (token.IsConstant) return token.Key;
            foreach (var translator in _translators)
            {
                if (translator.Prefix != token.Prefix) continue;
                var text = translator.Translate(token.Key, _culture());
                if (text != null) return text;
            }
            return token.Key;
        }
    }
}
