/*
 * Wraps an EmptyModel in DataModelBaseValidator and exposes it as one property that notifies only
 * when the value really changes. A new wrapper calls InitNovo and then Init, while wrapping an
 * existing model calls only Init.
 */
using Syvelin.Model;
using System.CodeDom;
using System.ComponentModel.DataAnnotations;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class EmptyModelDataModel : DataModelBaseValidator<EmptyModel>
	{
		public EmptyModel EmptyModel 
		{ 
			get
			{
				return Instance;
			}
			set
			{
				if (Instance == value)
				{
					return;
				}

				Instance = value;
				OnPropertyChanged("EmptyModel"); 
			}
		}

		public EmptyModelDataModel() : base(new EmptyModel())
		{
			InitNovo();
			Init();
		}

		public EmptyModelDataModel(EmptyModel emptymodel) : base(emptymodel)
		{
			Init();
		}
		
	}
}
