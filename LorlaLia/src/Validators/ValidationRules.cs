/*
 * WPF validation rules for the job forms. The first three check the raw entered value: not empty,
 * a number above zero, and text that parses as an amount once the current culture's currency
 * symbol is removed. The piece length and width rules run after the binding has written the value,
 * and they pass the piece's own check and message back to the form.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Forms.ViewModels;
using LorlaLia.Properties;
using LorlaLiaDL.Interfaces;

namespace LorlaLia.Validators
{
    public class NotEmptyString : ValidationRule
    {
        private string _errorMessage;

        public NotEmptyString()
        {
            ErrorMessage = Resources.PleaseEnterAValue;
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = true;

            // Null and empty text fail; whitespace such as a single space passes.
            if (value == null) isValid = false;
            if (value != null && value.ToString() == "") isValid = false;
            if ((string)value == String.Empty) isValid = false;

            return new ValidationResult(isValid, ErrorMessage);
        }
    }

    public class NotGreaterThanZeroNumber : ValidationRule
    {
        private string _errorMessage;

        public NotGreaterThanZeroNumber()
        {
            ErrorMessage = Resources.PleaseEnterAValueGreaterThanZero;
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = true;

            if (isValid)
            {
                try
                {
                    double num = Convert.ToDouble(value);
                    if (num <= 0)
                    {
                        isValid = false;
                    }
                }
                catch
                {
                    isValid = false;
                }
            }


            return new ValidationResult(isValid, ErrorMessage);
        }
    }

    public class NotValidCurrency : ValidationRule
    {
        private string _errorMessage;

        public NotValidCurrency()
        {
            ErrorMessage = Resources.PleaseEnterAValue;
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = true;

            // Each check runs only if the previous one passed, so ToString is never called on
            // null.
            if (isValid) isValid = (value != null);
            if (isValid) isValid = (value.ToString() != string.Empty);

            if (isValid)
            {
                try
                {
                    CultureInfo numberFormat = CultureInfo.CurrentCulture;
                    string tmp = value.ToString();
                    // Where the currency symbol is $, "$1,250.50" becomes "1,250.50", which
                    // NumberStyles.Any accepts. The parsed number is discarded, so only whether it
                    // parses decides the result, and negative amounts pass.
                    tmp = tmp.Replace(numberFormat.NumberFormat.CurrencySymbol, string.Empty);
                    Double dX = Double.Parse(tmp, NumberStyles.Any);
                }
                catch
                {
                    isValid = false;
                }
            }
            return new ValidationResult(isValid, ErrorMessage);
        }
    }

    /// <summary>
    /// Validator to validate the length of the piece
    /// </summary>
    public class PieceLengthValidator : ValidationRule
    {
        public PieceLengthValidator()
        {
            // With UpdatedValue the rule runs after the source is updated, and WPF passes the
            // BindingExpression instead of the entered value. ValidatesOnTargetUpdated also runs
            // the rule when the control is filled from the source, so loaded data is checked too.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        /// <summary>
        /// Validates the piece length
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingExpression binding = value as BindingExpression;
            if (binding == null)
                return new ValidationResult(true, string.Empty);

            // The data item may be the piece itself or a PieceViewModel wrapping it; the view
            // model's piece takes precedence.
            IPiece piece = binding.DataItem as IPiece;
            PieceViewModel vmP = binding.DataItem as PieceViewModel;

            if (vmP != null)
                piece = vmP.Piece;

            // Anything other than a binding to a piece counts as valid.
            if (piece == null) return new ValidationResult(true, string.Empty);

            string errorMessage;
            // Length is checked as the piece's height, matching the report, which prints height
            // under Length.
            bool result = piece.ValidateHeight(out errorMessage);
            return new ValidationResult(result, errorMessage);
        }
    }

    /// <summary>
    /// Validator to validate the width of the piece
    /// </summary>
    public class PieceWidthValidator : ValidationRule
    {
        public PieceWidthValidator()
        {
            // Same setup as PieceLengthValidator, so the value arrives as the BindingExpression
            // once the source is updated.
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        /// <summary>
        /// Validates the piece's width
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingExpression binding = value as BindingExpression;
            if (binding == null)
                return new ValidationResult(true, string.Empty);

            IPiece piece = binding.DataItem as IPiece;
            PieceViewModel vmP = binding.DataItem as PieceViewModel;

            if (vmP != null)
                piece = vmP.Piece;

            if (piece == null) return new ValidationResult(true, string.Empty);

            string errorMessage;
            bool result = piece.ValidateWidth(out errorMessage);
            return new ValidationResult(result, errorMessage);

        }
    }
}
