/*
 * Prism event whose payload is an ITheme instance passed to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Themes;

namespace LorlaLia.EventAggregation
{
    public class ChangeThemeEvent : CompositePresentationEvent<ITheme>
    {
    }
}
