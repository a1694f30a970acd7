/*
 * Validates a whole DataGrid row edit. The rule receives the row's BindingGroup, asks its
 * MovimentoTCAgregadoDataModel item for errors and joins them into one comma-separated message.
 * When the item is valid or is another type, it clears leftover error marks from the row's
 * bindings instead.
 */
using Syvelin.Business.Transferencias.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
namespace Syvelin.Desktop.View.Validations {
    class DataGridMovimentoTCAgregadoDataModelValidationRule : ValidationRule {
        public override ValidationResult
            Validate(object value, System.Globalization.CultureInfo cultureInfo) {

            var bindingGroup = value as BindingGroup;
            // Only the first item in the group is checked, and an item of another type counts as
            // valid.
            var dataModel = bindingGroup.Items[0] as MovimentoTCAgregadoDataModel;
            if (dataModel == null) {
                ClearValidatonErros(value as BindingGroup);
                return ValidationResult.ValidResult;

            }
            List<string> errors = dataModel.GetErrors(null);
            if (errors.Count > 0) {
                return new ValidationResult(false,
                        String.Join(",", errors));
            } else {
                ClearValidatonErros(value as BindingGroup);
                return ValidationResult.ValidResult;
            }


        }

        private void ClearValidatonErros(BindingGroup group) {
            // ClearInvalid drops the error state each binding carries, so old error marks
            // disappear.
            foreach (BindingExpression bindingExpression in group.BindingExpressions) {
                System.Windows.Controls.Validation.ClearInvalid(bindingExpression);
            }
        }
    }

}
