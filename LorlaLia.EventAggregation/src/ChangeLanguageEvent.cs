/*
 * Prism event whose payload is an ILanguage instance delivered to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Languages;

namespace LorlaLia.EventAggregation
{
    public class ChangeLanguageEvent : CompositePresentationEvent<ILanguage>
    {
    }
}
