/*
 * Stores a job's client contact data and tracks edits through an injected save state. Seven string
 * properties use guarded setters: when the value changes they store it and call MakeDirty, and
 * when it is the same they do nothing. SelectedCustomerUid is the exception; it is a plain
 * auto-property and never affects the save state.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobClientDetails : IJobClientDetails
    {
        #region Members

        private string _address;
        private string _cell;
        private string _email;
        private string _fax;
        private string _name;
        private string _phone;
        /// <summary>
        /// Shared with the other job parts; this class only ever marks it dirty.
        /// </summary>
        private readonly ISaveState _saveState;
        private string _vatNumber;

        #endregion Members

        /// <summary>
        /// Fields start as null; the client default-data class or a caller fills them.
        /// </summary>
        public JobClientDetails(ISaveState saveState)
        {
            _saveState = saveState;
        }
        public string Address
        {
            get { return _address; }
            set
            {
                // An equal value, including null over null, returns early, so reapplying identical
                // data leaves a clean job clean.
                if (_address == value)
                    return;

                // The value is stored before MakeDirty, so a listener sees the updated field.
                _address = value;
                _saveState.MakeDirty();
            }
        }

        public string Cell
        {
            get { return _cell; }
            set
            {
                if (_cell == value)
                    return;

                _cell = value;
                _saveState.MakeDirty();
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                if (_email == value)
                    return;

                _email = value;
                _saveState.MakeDirty();
            }
        }

        public string Fax
        {
            get { return _fax; }
            set
            {
                if (_fax == value)
                    return;

                _fax = value;
                _saveState.MakeDirty();
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;

                _name = value;
                _saveState.MakeDirty();
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                if (_phone == value)
                    return;

                _phone = value;
                _saveState.MakeDirty();
            }
        }

        public string VatNumber
        {
            get { return _vatNumber; }
            set
            {
                // VAT number is stored as text exactly as given, with no format check.
                if (_vatNumber == value)
                    return;

                _vatNumber = value;
                _saveState.MakeDirty();
            }
        }

        /// <summary>
        /// Unlike the properties above, writing here never calls MakeDirty, so changing the
        /// selected customer alone does not make the job need saving.
        /// </summary>
        public string SelectedCustomerUid { get; set; }
    }
}
