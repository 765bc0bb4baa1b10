using System;
using System.Globalization;

namespace Vellaza.Solrenex.Validation
{
    /// <summary>
    /// The rules the entities put on their properties; Validate runs them beside the
    /// DataAnnotations attributes, with Message as the broken rule's text.
    /// </summary>
    public abstract class RuleAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        public string Message
        {
            get { return ErrorMessage; }
            set { ErrorMessage = value; }
        }
    }

    /// <summary>Fails on null or an empty string.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotNullOrEmptyAttribute : RuleAttribute
    {
        public override bool IsValid(object value)
        {
            return !string.IsNullOrEmpty(value as string ?? value?.ToString());
        }
    }

    /// <summary>Fails when the value equals mValue; numbers are compared as numbers.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotEqualToAttribute : RuleAttribute
    {
        public string mValue { get; set; }

        public override bool IsValid(object value)
        {
            if (value is IConvertible && !(value is string) && !(value is bool)
                && decimal.TryParse(mValue, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal number))
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != number;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) != mValue;
        }
    }

    /// <summary>Fails when the number is zero or less.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotLessEqualToZeroAttribute : RuleAttribute
    {
        public override bool IsValid(object value)
        {
            return value != null && Convert.ToDecimal(value, CultureInfo.InvariantCulture) > 0;
        }
    }
}
