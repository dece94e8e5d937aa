/*
 * Holds a job's required date, notes, code, reference, quote number and invoice number. Each
 * setter marks the shared save state dirty only when the value changes.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
	public class JobDetails : IJobDetails 
	{
		public JobDetails(ISaveState saveState)
		{
			this.saveState = saveState;
			// The required date starts at the local current time, including the time of day, and
			// is set directly so construction does not dirty the save state.
			dateRequired = DateTime.Now;
		}
		public DateTime DateRequired
		{
			get { return dateRequired; }
			set
			{
				// DateTime equality compares ticks, so setting it to DateTime.Now again almost
				// always counts as a change and marks the job dirty.
				if(dateRequired == value) return;
				dateRequired = value;
				saveState.MakeDirty();
			}
		}

		public string Notes
		{
			get { return notes; }
			set
			{
				if (notes == value) return;
				notes = value;
				saveState.MakeDirty();
			}
		}

		public string Code
		{
			get { return code; }
			set
			{
				if (code == value) return;
				code = value;
				saveState.MakeDirty();
			}
		}

		public string Reference
		{
			get { return reference; }
			set
			{
				if (reference == value) return;
				reference = value;
				saveState.MakeDirty();
			}
		}

		public string QuoteNumber
		{
			get { return quoteNumber; }
			set
			{
				if (quoteNumber == value) return;
				quoteNumber = value;
				saveState.MakeDirty();
			}
		}

		public string InvoiceNumber
		{
			get { return invoiceNumber; }
			set
			{
				if (invoiceNumber == value) return;
				invoiceNumber = value;
				saveState.MakeDirty();
			}
		}
		
		private readonly ISaveState saveState;
		private DateTime dateRequired;
		private string notes;
		private string code;
		private string invoiceNumber;
		private string quoteNumber;
		private string reference;
	}
}
