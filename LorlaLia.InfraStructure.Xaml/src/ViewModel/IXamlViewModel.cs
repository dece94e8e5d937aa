namespace LorlaLia.InfraStructure.Xaml.ViewModel
{
    /// <summary>
    /// A view model that a XAML window binds to; <see cref="ViewModelBase"/> implements it.
    /// </summary>
    public interface IXamlViewModel
    {
    }
}
