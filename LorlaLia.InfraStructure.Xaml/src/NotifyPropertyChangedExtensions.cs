using System;
using System.Linq.Expressions;

namespace LorlaLia.InfraStructure.Xaml
{
    public static class NotifyPropertyChangedExtensions
    {
        /// <summary>
        /// Raises PropertyChanged on <paramref name="viewModel"/> for the property that
        /// <paramref name="property"/> reads, as in <c>this.OnThePropertyChanged(x => x.Name)</c>.
        /// </summary>
        public static void OnThePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> property)
            where T : NotifyPropertyChanged
        {
            viewModel.OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }
}
