/*
 * Holds a delivery address as seven strings. Each setter marks the save state passed to the
 * constructor as dirty, but only when the value actually changes.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
	public class JobAddress : IJobAddress, IAddress  
	{
		public JobAddress(ISaveState saveState)
		{
			this.saveState = saveState;
		}

		public string Address1
		{
			get
			{
				return address1;
			}
			set
			{
				// String comparison is by value, so assigning the same text, or null over null,
				// returns early and leaves the save state untouched. The same check guards every
				// setter in this class.
				if (address1 == value) return;
				address1 = value;
				saveState.MakeDirty();
			}
		}

		public string Address2
		{
			get
			{
				return address2;
			}
			set
			{
				if (address2 == value) return;
				address2 = value;
				saveState.MakeDirty();
			}
		}

		public string AreaName
		{
			get
			{
				return areaName;
			}
			set
			{
				if (areaName == value) return;
				areaName = value;
				saveState.MakeDirty();
			}
		}

		public string AreaCode
		{
			get
			{
				return areaCode;
			}
			set
			{
				if (areaCode == value) return;
				areaCode = value;
				saveState.MakeDirty();
			}
		}

		public string GPSCoord
		{
			get
			{
				return gpsCoord;
			}
			set
			{
				if (gpsCoord == value) return;
				gpsCoord = value;
				saveState.MakeDirty();
			}
		}

		public string Province
		{
			get
			{
				return province;
			}
			set
			{
				if (province == value) return;
				province = value;
				saveState.MakeDirty();
			}
		}

		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				if (country == value) return;
				country = value;
				saveState.MakeDirty();
			}
		}

		private string address1;
		private string address2;
		private string areaName;
		private string areaCode;
		private string gpsCoord;
		private string province;
		private string country;


		/// <summary>
		/// This one save state is shared by all seven fields, so a real edit to any of them flags
		/// the job as unsaved.
		/// </summary>
		private readonly ISaveState saveState;

	}
}
