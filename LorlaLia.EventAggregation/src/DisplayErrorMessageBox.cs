/*
 * Prism event type whose payload is a pair of strings.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class DisplayErrorMessageBox : CompositePresentationEvent<Tuple<String, String>>
    {
    }
}
