/*
 * Prism event that carries a single string payload to its subscribers.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class DisplayNormalMessageBox :
        CompositePresentationEvent<String>
    {
    }
}
