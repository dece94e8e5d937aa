/*
 * Reads the value a binding points at by walking its dotted path one property at a time with
 * reflection, starting from a given data item.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Reflection;

namespace LorlaLia.Validators
{
    public class InputValidators
    {
        public static T GetValue<T>(BindingExpression expression, object dataItem)
        {
            if(expression == null || dataItem == null) return default(T);

            var path = expression.ParentBinding.Path.Path;

            // A path such as "Material.Name" becomes ["Material", "Name"], and each name is read
            // from the result of the step before it.
            var values = path.Split('.');

            object value = dataItem;
            Type type = null;

            for (int i = 0; i < values.Length; i++)
            {
                type = value.GetType();
                PropertyInfo field = type.GetProperty(values[i]);

                // An unknown property name, or a null value partway along the path, ends the walk
                // with null.
                if (field == null)
                {
                    value = null;
                    break;
                }

                value = field.GetValue(value, null);
                if (value == null) break;
            }

            return value == null ? default(T) : (T) value;
        }
    }
}
