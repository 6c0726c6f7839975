// Stand-in for WPFLocalizeExtension.Extensions.LocExtension (package not served): the {lex:Loc Key} markup
// extension, bound to LocalizeDictionary.Instance.Culture so the text follows a language change, and the
// static GetLocalizedValue that code calls.
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]
[assembly: XmlnsPrefix("http://wpflocalizeextension.codeplex.com", "lex")]

namespace WPFLocalizeExtension.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    public class LocExtension : MarkupExtension
    {
        public LocExtension()
        {
        }

        public LocExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        /// <summary>
        /// The localized value of the key in the current <see cref="LocalizeDictionary.Culture"/>, or
        /// default(T) when the key has no resource.
        /// </summary>
        public static T GetLocalizedValue<T>(string key)
        {
            object value = LocalizeDictionary.Instance.GetLocalizedObject(key, LocalizeDictionary.Instance.Culture);
            return value is T typed ? typed : default;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Binding binding = new Binding(nameof(LocalizeDictionary.Culture))
            {
                Source = LocalizeDictionary.Instance,
                Mode = BindingMode.OneWay,
                Converter = new KeyToValueConverter(Key)
            };

            // A plain CLR property cannot hold a binding: it gets the value of the moment.
            if (serviceProvider?.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget target
                && target.TargetProperty != null
                && target.TargetProperty is not DependencyProperty
                && target.TargetObject is not Setter)
                return LocalizeDictionary.Instance.GetLocalizedObject(Key, LocalizeDictionary.Instance.Culture);

            return binding.ProvideValue(serviceProvider);
        }

        private sealed class KeyToValueConverter : IValueConverter
        {
            private readonly string _key;

            public KeyToValueConverter(string key)
            {
                _key = key;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                object localized = LocalizeDictionary.Instance.GetLocalizedObject(_key, value as CultureInfo);
                if (localized == null)
                    return "Key: " + _key;
                return targetType == typeof(string) ? localized.ToString() : localized;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }
    }
}
