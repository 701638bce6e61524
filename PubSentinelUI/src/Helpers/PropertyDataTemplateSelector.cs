/*
 * Chooses which WPF DataTemplate shows a property row by mapping the item's OptionTypes value to
 * one of seven template properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace PubSentinelUI.Helpers {
    public class PropertyDataTemplateSelector : DataTemplateSelector {
        public DataTemplate StringDataTemplate {
            get;
            set;
        }

        public DataTemplate BooleanDataTemplate {
            get;
            set;
        }

        public DataTemplate EnumDataTemplate {
            get;
            set;
        }

        public DataTemplate IntDataTemplate {
            get;
            set;
        }

        public DataTemplate FloatDataTemplate {
            get;
            set;
        }

        public DataTemplate FileDataTemplate {
            get;
            set;
        }

        public DataTemplate FolderDataTemplate {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var propertyInfo = item as IDependencyPropertyInfo;
            // Items that are not IDependencyPropertyInfo get no template from this selector.
            if (propertyInfo == null)
                return null;

            // A template property left unset returns null. Any type without its own case, STRING
            // included, falls to StringDataTemplate. The choice follows PropertyType, not the
            // wrapper class, so a plain wrapper whose option is ENUM still gets EnumDataTemplate.
            switch (propertyInfo.PropertyType) {
                case OptionTypes.BOOL:
                    return BooleanDataTemplate;
                case OptionTypes.ENUM:
                    return EnumDataTemplate;
                case OptionTypes.INT:
                    return IntDataTemplate;
                case OptionTypes.FLOAT:
                    return FloatDataTemplate;
                case OptionTypes.FILE:
                    return FileDataTemplate;
                case OptionTypes.FOLDER:
                    return FolderDataTemplate;
                default:
                    return StringDataTemplate;
            }
        }
    }
}
