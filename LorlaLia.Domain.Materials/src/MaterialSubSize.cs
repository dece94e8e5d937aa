/*
 * Describes a length-by-width size with a maximum quantity and raises PropertyChanged for
 * data-bound views. The numbers are stored as doubles and an int. The text forms have no storage
 * and are converted on every read by the injected converter. For that reason, each numeric setter
 * also announces the matching text property. Setters ignore unchanged values, so assigning the
 * current value raises no events.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using System.ComponentModel;

namespace LorlaLia.Domain.Materials
{
    public class MaterialSubSize : INotifyPropertyChanged, IMaterialSubSize
    {
        #region Data Members
        /// <summary>
        /// Used on every read of LengthString and WidthString. It is never null-checked, so a null
        /// converter fails on the first read.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        #endregion Data Members

        #region Public Methods
        #region Constructors
        public MaterialSubSize(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }
        /// <summary>
        /// Values pass through the setters. Because fields start at zero, passing zero leaves that
        /// field untouched and raises nothing.
        /// </summary>
        public MaterialSubSize(double length, double width, int maxQty, IConvertMeasurementToText convertMeasurementToText)
            : this(convertMeasurementToText)
        {
            Length = length;
            Width = width;
            MaxQuantity = maxQty;
        }
        #endregion Constructors
        #endregion Public Methods

        #region Implementation of IMaterialSubSize

        #region Properties
        public string LengthString
        {
            get
            {
                return _convertMeasurementToText.ConvertBaseMeasureToString(Length);
            }
        }

        public string WidthString
        {
            get
            {
                return _convertMeasurementToText.ConvertBaseMeasureToString(Width);
            }
        }

        private double _length;
        public double Length
        {
            get
            {
                return _length;
            }
            set
            {
                // Any difference larger than double.Epsilon counts, so this is effectively an
                // exact-inequality check: 2.0 to 2.0000001 raises both events. A NaN value never
                // passes the test and is never stored.
                if (Math.Abs(_length - value) > double.Epsilon)
                {
                    _length = value;
                    OnPropertyChanged("Length");
                    // LengthString has no field of its own, so it is announced here to make
                    // bindings re-read the converted text.
                    OnPropertyChanged("LengthString");
                }
            }
        }

        private double _width;
        public double Width
        {
            get 
            { 
                return _width; 
            }
            set 
            {
                if (Math.Abs(_width - value) > double.Epsilon)
                {
                    _width = value;
                    OnPropertyChanged("Width");
                    OnPropertyChanged("WidthString");
                }
            }
        }

        private int _maxQuantity;
        public int MaxQuantity
        {
            get 
            { 
                return _maxQuantity; 
            }
            set 
            {
                if (_maxQuantity != value)
                {
                    _maxQuantity = value; 
                    OnPropertyChanged("MaxQuantity");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check keeps a subscriber that
            // unsubscribes between the check and the call from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Properties

        #endregion Implementation of IMaterialSubSize
    }

}
