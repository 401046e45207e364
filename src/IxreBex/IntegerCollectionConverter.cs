using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace IxreBex {
    /// <summary>
    /// String converter offering an exclusive list of standard values.
    /// </summary>
    public class IntegerCollectionConverter : StringConverter {
        /// <summary>
        /// The values a subclass offers; GetStandardValues lists them (none while null).
        /// </summary>
        protected ArrayList values;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerCollectionConverter"/> class.
        /// </summary>
        public IntegerCollectionConverter() { }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>
        /// The converter returns true because you can pick the set of values from a list.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        /// <summary>
        /// If this method returns true, you cannot type your own value into the combo box of choices 
        /// for this type on the properties window.  You can only pick values from the list.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            // With exclusive set to true, a property grid offers only the listed values and allows
            // no typed input.
            return true;
        }

        /// <summary>
        /// Determines whether this instance can convert from.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // ConvertFrom passes the value to StringConverter, so only what it converts is reported.
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts from.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Gets the standard values.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            return new StandardValuesCollection(values);
        }
    }
}
