/*
 * Holds a job's client contact details. Each string setter stores the value and marks the shared
 * save state dirty only on a real change.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
	public class JobClientDetails : IJobClientDetails, IClientDetails 
	{
		public JobClientDetails(ISaveState saveState)
		{
			this.saveState = saveState;
		}

		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				// Returning early on equal values stops repeated or identical assignments from
				// flagging the job unsaved.
				if (address == value) return;
				address = value;
				saveState.MakeDirty();
			}
		}

		public string Cell
		{
			get
			{
				return cell;
			}
			set
			{
				if (cell == value) return;
				cell = value;
				saveState.MakeDirty();
			}
		}

		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				if (email == value) return;
				email = value;
				saveState.MakeDirty();
			}
		}

		public string Fax
		{
			get
			{
				return fax;
			}
			set
			{
				if (fax == value) return;
				fax = value;
				saveState.MakeDirty();
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (name == value) return;
				name = value;
				saveState.MakeDirty();
			}
		}

		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				if (phone == value) return;
				phone = value;
				saveState.MakeDirty();
			}
		}

		public string VatNumber
		{
			get
			{
				return vatNumber;
			}
			set
			{
				if (vatNumber == value) return;
				vatNumber = value;
				saveState.MakeDirty();
			}
		}

		/// <summary>
		/// Unlike the other fields, this is an auto-property with no save-state call, so changing
		/// it never marks the job dirty.
		/// </summary>
		public string SelectedCustomerUid { get; set; }

		private string address;
		private string cell;
		private string email;
		private string fax;
		private string name;
		private string phone;
		private string vatNumber;
		private readonly ISaveState saveState;
		
	}
}
