using System;
using System.Globalization;
using System.Windows.Data;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Shows a movement's beneficiary as the search row the beneficiary lists hold (rows are equal
    /// by Id), and turns a chosen search row back into the beneficiary it stands for.
    /// </summary>
    public class BeneficiarioPesquisaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var beneficiario = value as Beneficiario;
            return beneficiario == null ? null : BeneficiarioPesquisaDataModel.Obter(beneficiario);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var pesquisa = value as BeneficiarioPesquisaDataModel;
            return pesquisa == null ? null : BeneficiarioDataAccess.Obter(pesquisa.Id);
        }
    }
}
