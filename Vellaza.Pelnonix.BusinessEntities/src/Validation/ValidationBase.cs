using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Pelnonix.Validation
{
    /// <summary>
    /// Base of every entity. Validate checks the validation attributes on all public properties of
    /// the runtime type, inherited ones included, and collects every rule that fails.
    /// </summary>
    public abstract class ValidationBase
    {
        public bool Validate()
        {
            return Validator.TryValidateObject(this, new ValidationContext(this, null, null), new List<ValidationResult>(), true);
        }

        protected abstract string GetValidationMessage(string key);
    }

    /// <summary>
    /// A Collection over a List; the (IList) constructor wraps the given list.
    /// </summary>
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
}
