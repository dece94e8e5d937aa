/*
 * Prism event whose payload is an OptionsTab value chosen by the publisher.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastructure;

namespace LorlaLia.EventAggregation
{
    public class ShowOptionsViewEvent : CompositePresentationEvent<OptionsTab>
    {
    }
}
