/*
 * Exposes a LoginAudit record, held as the base class's Instance, through forwarding properties.
 * Each property writes straight into that record and raises a notification under its own name only
 * when the value differs. A new wrapper starts with a fresh LoginAudit and runs InitNovo, then
 * Init. Wrapping an existing record runs Init alone.
 */
using Syvelin.Model;
using System;
using System.CodeDom;
using System.ComponentModel.DataAnnotations;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class LoginAuditDataModel : DataModelBaseValidator<LoginAudit>
	{
		public LoginAudit LoginAudit 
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
				OnPropertyChanged("LoginAudit"); 
			}
		}

		public LoginAuditDataModel() : base(new LoginAudit())
		{
			InitNovo();
			Init();
		}

		public LoginAuditDataModel(LoginAudit loginaudit) : base(loginaudit)
		{
			Init();
		}
		
		public int IdLoginAudit
		{
			get
			{
				return LoginAudit.IdLoginAudit;
			}
			set
			{
				if (LoginAudit.IdLoginAudit == value)
				{
					return;
				}
				
				LoginAudit.IdLoginAudit = value;
				OnPropertyChanged("IdLoginAudit"); 
			}
		}
		
		public string Login
		{
			get
			{
				return LoginAudit.Login;
			}
			set
			{
				if (LoginAudit.Login == value)
				{
					return;
				}
				
				LoginAudit.Login = value;
				OnPropertyChanged("Login"); 
			}
		}
		
		/// <summary>
		/// Lifted nullable comparison treats null to null as unchanged, while null to any date
		/// notifies. Two DateTime values with equal ticks count as equal even when their Kind
		/// differs, so such a change is neither stored nor reported.
		/// </summary>
		public DateTime? DataLogin
		{
			get
			{
				return LoginAudit.DataLogin;
			}
			set
			{
				if (LoginAudit.DataLogin == value)
				{
					return;
				}
				
				LoginAudit.DataLogin = value;
				OnPropertyChanged("DataLogin"); 
			}
		}
		
		public string VersaoFrontEnd
		{
			get
			{
				return LoginAudit.VersaoFrontEnd;
			}
			set
			{
				if (LoginAudit.VersaoFrontEnd == value)
				{
					return;
				}
				
				LoginAudit.VersaoFrontEnd = value;
				OnPropertyChanged("VersaoFrontEnd"); 
			}
		}
		
	}
}
