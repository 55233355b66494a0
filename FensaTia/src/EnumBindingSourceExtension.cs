/*
 * A XAML markup extension that supplies every value of an enum type as a binding source. The
 * EnumType setter checks the type as soon as it is set, unwrapping Nullable<T> so a nullable enum
 * is accepted. ProvideValue unwraps it the same way and returns the array from Enum.GetValues.
 */
using System;
using System.Windows.Markup;

namespace FensaTia {
    /// <summary>
    /// Enum の Collection を Binding するためのクラス
    /// </summary>
    public class EnumBindingSourceExtension : MarkupExtension {
        private Type _enumType;

        public EnumBindingSourceExtension() {
        }
        public EnumBindingSourceExtension(Type enumType) {
            EnumType = enumType;
        }

        public Type EnumType {
            get {
                return _enumType;
            }
            set {
                if (value != _enumType) {
                    if (null != value) {
                        Type enumType = Nullable.GetUnderlyingType(value) ?? value;

                        if (!enumType.IsEnum) {
                            throw new ArgumentException("Type must be for an Enum.");
                        }
                    }

                    _enumType = value;
                }
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            if (null == EnumType) {
                // With no type set, the binding gets an empty array instead of an error.
                return new object[0];
            }
            Type enumType = Nullable.GetUnderlyingType(EnumType) ?? EnumType;
            return Enum.GetValues(enumType);
        }
    }
}
