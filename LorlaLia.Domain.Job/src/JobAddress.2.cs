/*
 * Holds a job's delivery address as seven string fields and reports real changes to a shared save
 * state. Every setter follows the same pattern: compare with the stored value, return if equal,
 * otherwise store and call MakeDirty. Reading never affects the save state.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobAddress : IJobAddress
    {
        #region Members

        private string _address1;
        private string _address2;
        private string _areaName;
        private string _areaCode;
        private string _gpsCoord;
        private string _province;
        private string _country;
        /// <summary>
        /// Owned outside this class and injected; the address only ever calls MakeDirty on it,
        /// never MakeClean.
        /// </summary>
        private readonly ISaveState _saveState;

        #endregion Members

        /// <summary>
        /// All address fields start as null until set, for example by the delivery default-data
        /// class.
        /// </summary>
        public JobAddress(ISaveState saveState)
        {

            _saveState = saveState;
        }


        public string Address1
        {
            get { return _address1; }
            set
            {
                // String == compares by value and treats two nulls as equal, so assigning the same
                // text or null again does not mark the job dirty.
                if (_address1 == value)
                    return;

                // The field is stored before MakeDirty runs, so anything reacting to the dirty
                // signal already sees the new value.
                _address1 = value;
                _saveState.MakeDirty();
            }
        }

        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 == value)
                    return;

                _address2 = value;
                _saveState.MakeDirty();
            }
        }

        public string AreaName
        {
            get { return _areaName; }
            set
            {
                if (_areaName == value)
                    return;

                _areaName = value;
                _saveState.MakeDirty();
            }
        }

        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                if (_areaCode == value)
                    return;

                _areaCode = value;
                _saveState.MakeDirty();
            }
        }

        public string GPSCoord
        {
            get { return _gpsCoord; }
            set
            {
                // The coordinate is kept as free text with no parsing or format check.
                if (_gpsCoord == value)
                    return;

                _gpsCoord = value;
                _saveState.MakeDirty();
            }
        }

        public string Province
        {
            get { return _province; }
            set
            {
                if (_province == value)
                    return;

                _province = value;
                _saveState.MakeDirty();
            }
        }

        public string Country
        {
            get { return _country; }
            set
            {
                if (_country == value)
                    return;

                _country = value;
                _saveState.MakeDirty();
            }
        }
    }
}
