/*
 * Base view model that raises PropertyChanged and reports per-property validation through
 * INotifyDataErrorInfo. GetErrors calls the Validate delegate and stores its result in Errors.
 * HasErrors reads those stored results, and RefreshValidationErrors re-raises PropertyChanged for
 * each stored name so bindings query again.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Avalonia.Data;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public bool ShowValidationErrors = true;

        /// <summary>
        /// If any data is invalid, this will be true.
        /// </summary>
        public bool HasErrors
        {
            // Reflects only properties that have already been queried through GetErrors; a stored
            // null counts as valid.
            get => Errors.Any(p => p.Value != null);
        }

        public Dictionary<string, DataValidationException> Errors { get; set; }
            = new Dictionary<string, DataValidationException>();

        public System.Func<string, DataValidationException> Validate { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Called from a setter with no argument, CallerMemberName supplies that property's name.
        /// </summary>
        public void FirePropertyChanged([CallerMemberName] string aPropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aPropertyName));
        }

        public void RefreshValidationErrors()
        {
            // loop through everything that has been validated & fire notifications to update the GUI
            foreach (string propertyName in Errors.Keys.ToList())
            {
                this.FirePropertyChanged(propertyName);
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (Validate != null)
            {
                var error = Validate(propertyName);
                // Null is stored too, so a property that became valid keeps its key and HasErrors
                // ignores it.
                Errors[propertyName] = error;
                if (ShowValidationErrors)
                {
                    // A valid property yields an array holding a single null; when
                    // ShowValidationErrors is false, the error is still recorded but null is
                    // returned.
                    return new[] {error?.Message};
                }
            }
            return null;
        }
    }
}
