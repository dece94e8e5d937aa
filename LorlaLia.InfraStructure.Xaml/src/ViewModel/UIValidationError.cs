namespace LorlaLia.InfraStructure.Xaml.ViewModel
{
    /// <summary>
    /// A binding error that the window reports to its view model: the bound item, the binding
    /// path and the message shown to the user.
    /// </summary>
    public class UIValidationError
    {
        public UIValidationError(string dataItemName, string propertyName, string errorMessage)
        {
            DataItemName = dataItemName;
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
        }

        public string DataItemName { get; private set; }

        public string PropertyName { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
