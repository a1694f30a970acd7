using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using Syvelin.Model;

namespace Syvelin.Business
{
    /// <summary>
    /// Base of the editing DataModels: wraps one entity (Instance) and validates it by the data
    /// annotations of the entity and of the DataModel's own properties, for IDataErrorInfo.
    /// </summary>
    public class DataModelBaseValidator<T> : DataModelBase, IDataErrorInfo where T : class
    {
        public T Instance { get; set; }

        public DataModelBaseValidator(T instance)
        {
            Instance = instance;
        }

        /// <summary>
        /// Starts a new record: date fields still at DateTime's default get today's date.
        /// </summary>
        protected void InitNovo()
        {
            if (Instance == null)
                return;

            foreach (PropertyInfo p in Instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.PropertyType == typeof(DateTime) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 &&
                    (DateTime)p.GetValue(Instance, null) == default(DateTime))
                {
                    p.SetValue(Instance, DateTime.Today, null);
                }
            }
        }

        /// <summary>
        /// Common setup of both construction paths; the DataModels override it.
        /// </summary>
        internal virtual void Init()
        {
        }

        /// <summary>
        /// True when the shared context holds unsaved changes of the entity (added, modified or
        /// deleted).
        /// </summary>
        public virtual bool TemDadosAlterados
        {
            get
            {
                var entry = SyvelinDb.Instance.ChangeTracker.Entries()
                    .FirstOrDefault(e => ReferenceEquals(e.Entity, Instance));
                return entry != null && entry.State != EntityState.Unchanged && entry.State != EntityState.Detached;
            }
        }

        /// <summary>
        /// Validation messages of the whole record (null or empty propertyName) or of one
        /// property; the rules come from the data annotations of the entity and of this DataModel.
        /// </summary>
        public virtual List<string> GetErrors(string propertyName = null)
        {
            var results = new List<ValidationResult>();

            if (string.IsNullOrEmpty(propertyName))
            {
                if (Instance != null)
                    Validator.TryValidateObject(Instance, new ValidationContext(Instance, null, null), results, true);
                Validator.TryValidateObject(this, new ValidationContext(this, null, null), results, true);
            }
            else
            {
                if (Instance != null)
                    ValidaPropriedade(Instance, propertyName, results);
                ValidaPropriedade(this, propertyName, results);
            }

            return results.Select(r => r.ErrorMessage).Distinct().ToList();
        }

        private static void ValidaPropriedade(object objecto, string propertyName, List<ValidationResult> results)
        {
            // Only properties that carry validation attributes are read.
            PropertyDescriptor descritor = TypeDescriptor.GetProperties(objecto).Find(propertyName, false);
            if (descritor == null || !descritor.Attributes.OfType<ValidationAttribute>().Any())
                return;

            var context = new ValidationContext(objecto, null, null) { MemberName = propertyName };
            Validator.TryValidateProperty(descritor.GetValue(objecto), context, results);
        }

        public bool HasErrors
        {
            get { return GetErrors().Count > 0; }
        }

        #region IDataErrorInfo

        public virtual string Error
        {
            get { return string.Join(Environment.NewLine, GetErrors()); }
        }

        public virtual string this[string propertyName]
        {
            get { return string.Join(Environment.NewLine, GetErrors(propertyName)); }
        }

        #endregion
    }
}
