/*
 * Holds a job's schedule and reference fields: required date, notes, code, reference, quote and
 * invoice numbers. Each setter skips equal values and otherwise stores the value and marks the
 * injected save state dirty, so only real edits count as unsaved changes.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDetails : IJobDetails
    {
        #region Members

        /// <summary>
        /// Injected and shared; this class never cleans it.
        /// </summary>
        private readonly ISaveState _saveState;
        private DateTime _dateRequired;
        private string _notes;
        private string _code;
        private string _reference;
        private string _quoteNumber;
        private string _invoiceNumber;

        #endregion Members

        public JobDetails(ISaveState saveState)
        {
            _saveState = saveState;
            // Set directly on the field, so the initial date, the local time at construction, does
            // not mark the job dirty.
            _dateRequired = DateTime.Now;
        }

        #region Properties

        public DateTime DateRequired
        {
            get { return _dateRequired; }
            set
            {
                // DateTime == compares ticks only and ignores Kind, so the same instant labeled
                // local or UTC with equal ticks is treated as unchanged.
                if (_dateRequired == value)
                    return;

                _dateRequired = value;
                _saveState.MakeDirty();
            }
        }

        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes == value)
                    return;

                _notes = value;
                _saveState.MakeDirty();
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                // Code is usually written by the default-data class from the code generator; an
                // equal code leaves the save state as it was.
                if (_code == value)
                    return;

                _code = value;
                _saveState.MakeDirty();
            }
        }

        public string Reference
        {
            get { return _reference; }
            set
            {
                if (_reference == value)
                    return;

                _reference = value;
                _saveState.MakeDirty();
            }
        }

        public string QuoteNumber
        {
            get { return _quoteNumber; }
            set
            {
                if (_quoteNumber == value)
                    return;

                _quoteNumber = value;
                _saveState.MakeDirty();
            }
        }

        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set
            {
                // Strings compare by value, so resetting to an equal empty string on a fresh job
                // does not dirty it.
                if (_invoiceNumber == value)
                    return;

                _invoiceNumber = value;
                _saveState.MakeDirty();
            }
        }

        #endregion Properties

    }
}
