/*
 * Gives entities attribute-driven validation and the types that carry its results. Validate asks
 * DataAnnotations for every failing attribute and turns each result into a BrokenRule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Vellaza.Solrenex.Validation
{
    /// <summary>
    /// Base of every entity. Validate checks the validation attributes on all public properties of
    /// the runtime type, inherited ones included, and keeps every rule that fails in BrokenRules.
    /// </summary>
    public abstract class ValidationBase
    {
        public BrokenRulesCollection BrokenRules { get; private set; } = new BrokenRulesCollection();

        public bool Validate()
        {
            var results = new List<ValidationResult>();
            // Passing true checks every property attribute, not only Required. Without it, rules
            // such as the NotEqualTo checks would be skipped.
            bool valid = Validator.TryValidateObject(this, new ValidationContext(this, null, null), results, true);
            // A new collection is made on every call, so the rules reflect only the latest run. A
            // reference taken from BrokenRules earlier keeps the old results.
            BrokenRules = new BrokenRulesCollection();
            foreach (ValidationResult result in results)
            {
                // A result that names no member is stored with an empty property name rather than
                // null.
                BrokenRules.Add(new BrokenRule(result.MemberNames.FirstOrDefault() ?? string.Empty, result.ErrorMessage));
            }
            return valid;
        }

        protected abstract string GetValidationMessage(string key);
    }

    public class ValidationCollectionBase<T> : Collection<T> where T : ValidationBase
    {
        public ValidationCollectionBase()
        {
        }

        public ValidationCollectionBase(IList<T> initialList) : base(initialList)
        {
        }
    }

    public class InvalidSaveOperationException : Exception
    {
        public InvalidSaveOperationException(string message) : base(message)
        {
        }
    }

    public class BrokenRule
    {
        public string PropertyName { get; }
        public string Message { get; }

        public BrokenRule(string propertyName, string message)
        {
            PropertyName = propertyName;
            Message = message;
        }
    }

    public class BrokenRulesCollection : Collection<BrokenRule>
    {
    }
}
