/*
 * Holds the view-model for a dialog that edits a sheet sub-size. Width, MaxQuantity and Length
 * write straight into the passed ISheetSize, so the caller's object is changed in place. Each
 * setter then raises change notifications and asks the OK command to re-check whether it can run.
 * ValidateWidth and ValidateLength compare the edited size with the parent sheet. OK and Cancel
 * close the dialog through the base class.
 */
using System;
using LorlaLia.Dialog;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials
{
    public class MaterialSubSizeInputViewModel : DialogViewModelBase
    {
        readonly ISheetSize _parentSheetSize;
        readonly ISheetSize _value;
        
        public MaterialSubSizeInputViewModel(ISheetSize sheetSize, ISheetSize value)
        {
            _parentSheetSize = sheetSize;
            _value = value;
            // CanSelect is passed as the enable check, and the property setters call
            // RaiseCanExecuteChanged so bound buttons ask again.
            SelectCommand = new DelegateCommand<object>(OnSelect, CanSelect);
            CancelCommand = new DelegateCommand<object>(OnCancel, CanCancel);
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        private bool CanSelect(object arg)
        {
            // Value returns the object from the constructor, so OK is disabled only when that
            // argument was null.
            return this.Value != null;
        }

        private bool CanCancel(object arg)
        {
            return true;
        }

        private void OnSelect(object obj)
        {
          base.DialogOk();
        }

        private void OnCancel(object obj)
        {
          base.DialogCancel();
        }

        public double Width
        {
            get { return this._value.Width; }
            set
            {
                // A change counts only if it differs by more than double.Epsilon, so writing back
                // the same width sends no notifications.
                if (Math.Abs(value - _value.Width) > double.Epsilon)
                {
                    _value.SetWidth(value);
                    // The notification names come from resource strings, so bindings must use
                    // those same names.
                    OnPropertyChanged(Resources.Width);
                    OnPropertyChanged(Resources.Size);
                    this.SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public int MaxQuantity
        {
            get { return this._value.Quantity; }
            set
            {
                if (value != _value.Quantity)
                {
                    _value.SetQuantity(value);
                    OnPropertyChanged("MaxQuantity");
                    OnPropertyChanged(Resources.Size);
                    OnPropertyChanged("UnlimitedQuantity");
                    this.SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool UnlimitedQuantity
        {
            // A quantity of -1 means unlimited.
            get { return this.MaxQuantity == -1; }
            set
            {
                // The assigned value is ignored and the setting flips: unlimited becomes 1, and
                // any other quantity becomes -1.
                if (this.MaxQuantity == -1)
                {
                    this.MaxQuantity = 1; 
                }
                else
                {
                    this.MaxQuantity = -1;
                }
            }
        }

        public double Length
        {
            get { return this._value.Length; }
            set
            {
                if (Math.Abs(value- _value.Length)>double.Epsilon)
                {
                    _value.SetLength(value);
                    OnPropertyChanged(Resources.Length);
                    OnPropertyChanged(Resources.Size);
                    this.SelectCommand.RaiseCanExecuteChanged();
                }
            }
        }

        

        public bool ValidateWidth(out String errorMessage)
        {
            errorMessage = "";
            // A width equal to the parent's passes; for example, 2500 against a parent of 2000
            // fails and sets the message.
            if (Width > this._parentSheetSize.Width)
            {
              errorMessage = Resources.PleaseEnterAValueLessThanMainMaterialWidth;
                return false;
            }

            return true;
        }

        private ISheetSize ParentSheetSize
        {
            get { return _parentSheetSize; }
        }

        public ISheetSize Value
        {
            get { return _value; }
        }

        public bool ValidateLength(out String errorMessage)
        {
            errorMessage = "";
            // Same rule as ValidateWidth: equal passes, longer fails.
            if (Length > this._parentSheetSize.Length)
            {
              errorMessage = Resources.PleaseEnterAValueLessThanMainMaterialLength;
                return false;
            }

            return true;
        }
    }
}
